/*
 * WPF screen that maps the column headers of a provider's sample file, or vendor tags from the
 * staging database, onto taxonomy primary elements and dimensions for a chosen form, then saves
 * those mappings through ColMapBAL. Choosing a form fills the provider list, and choosing a
 * provider, Excel sheet or vendor loads two DataSets: one bound to the primary-element grid and
 * one copied into _dsDgDims for the dimension grid. A BackgroundWorker then fills _hstHyperCubes
 * and _hstMappedDims, which FilterDimensionDataGrid, AddDimension and the save check use to limit
 * dimensions to hypercubes that fit the mapped ones. Edits set MyRibbonWindow.canMoveAway to
 * false, and the selection handlers use that flag to ask before discarding changes. Saving merges
 * both DataSets, drops unmapped rows, rejects duplicate tags, warns on ambiguous hypercubes,
 * writes to the database and reloads everything.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;

using System.Collections;
using System.Xml;
using System.Xml.Linq;
using System.ComponentModel;
using System.Data;

using BridgeTool.BO;
using BridgeTool.BAL;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for ColMap.xaml
    /// </summary>
    public partial class ColMap : UserControl
    {
        public static string UserAccessLevel = "Admin|BA";

        /// <summary>
        /// Shared message list handed to MyRibbonWindow.setErr; each handler clears it before
        /// adding, so only the latest problem or notice is shown, except the duplicate-tag check,
        /// which collects several.
        /// </summary>
        List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        /// <summary>
        /// Key is a primary element TagName, value is its List&lt;HyperCubeBO&gt; from TaxonomyBAL.
        /// The value can be null or empty when the taxonomy returns no hypercubes, and
        /// FilterDimensionDataGrid handles each of those cases differently.
        /// </summary>
        Hashtable _hstHyperCubes = null;
        /// <summary>
        /// Key is a primary element TagName, value is the List&lt;string&gt; of dimension TagNames
        /// currently mapped or defaulted for it. An entry exists only when that element has at
        /// least one hypercube, and AddDimension edits these lists in place.
        /// </summary>
        Hashtable _hstMappedDims = null;
        /// <summary>
        /// Mirrors the "enable filter" checkbox; when true, the dimension grid shows a filtered
        /// copy and edits are written back into _dsDgDims, otherwise _dsDgDims is simply the bound
        /// DataSet.
        /// </summary>
        bool _filTxmy = true;
        
        /// <summary>
        /// Sorted copy of the uploaded headers, kept apart from the list bound to lsUplDim so
        /// chkShowOnVal_Click can remove used headers from the bound list and later restore the
        /// full set.
        /// </summary>
        List<string> _orCols = null;
        
        /// <summary>
        /// Full, unfiltered dimension DataSet. The save merges from it rather than from the grid,
        /// because the grid may hold only a filtered subset.
        /// </summary>
        DataSet _dsDgDims = null;
        /// <summary>
        /// TagName of the primary element picked in cmbxPrimEl; AddDimension and
        /// FilterDimensionDataGrid use it to find their entries in both hashtables.
        /// </summary>
        string _selPrimEl = null;
        /// <summary>
        /// These three carry the edited row's TagName, XMLTag and isDefault from
        /// dgDims_RowEditEnding to Storyboard_Completed, which runs after the deferral storyboard
        /// ends.
        /// </summary>
        string currTag = "";
        string currVal = "";
        string isLabelDefault = "";

        /// <summary>
        /// Last accepted index of each selector and a flag that suppresses its handler while a
        /// refused change is rolled back.
        /// </summary>
        int provSelIdx = -1;
        bool handleProviderSelection = true;
        int formSelIdx = -1;
        bool handleFormSelection = true;

        /// <summary>
        /// Last accepted vendor index, restored when the user refuses to drop uncommitted edits.
        /// </summary>
        int vendorSelIndex = -1;

        /// <summary>
        /// Path of the last uploaded file; cmbxSheet_SelectionChanged converts the chosen sheet of
        /// this file.
        /// </summary>
        string _filePath = "";
        /// <summary>
        /// Text provider name of the chosen Excel report sheet; for EXCEL-REPORT providers the save
        /// writes under this name instead of the provider's own.
        /// </summary>
        string _TextProv = "";

        public ColMap()
        {
            try
            {
                // Admins get every form from ProviderBAL, others only the forms loginBO returns
                // for that user; any failure is logged and shown rather than thrown out of the
                // constructor.
                InitializeComponent();

                ///Set the default visibility is false for excel sheets selecion an browse file option
                spExcelSheet.Visibility = Visibility.Collapsed;
                //Set Forms data to cmbxForm
                ProviderBAL provider = new ProviderBAL();
                if (loginBO.IsAdmin())
                {    
                    cmbxForm.ItemsSource = provider.GetForms();
                }
                else
                {
                    cmbxForm.ItemsSource = loginBO.GetFormsForBA();
                }
                MyRibbonWindow.setErr(null);

            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }

            // A freshly built screen has nothing unsaved, so leaving it must not prompt.
            MyRibbonWindow.canMoveAway = true;
        }
        #region EVENT-METHODS : Control Events

        /// <summary>
        /// Loads the providers for the chosen form, leaves out the Excel text providers, and hides
        /// every provider-specific panel until a provider is chosen.
        /// </summary>
        private void cmbxForm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Index -1 comes from clearing the list programmatically, and nothing should load
                // then.
                if (cmbxForm.SelectedIndex < 0)
                    return;
                if (!handleFormSelection)
                    return;

                // canMoveAway is false after any grid edit, mapping or undo that has not been
                // saved.
                if (!MyRibbonWindow.canMoveAway)
                {
                    if (MessageBox.Show("Some changes are uncommited.Confirm change provider?", "Confirm change provider", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        // handleFormSelection is cleared while the previous selection is restored. The
                        // SelectionChanged raised by that reset then returns early instead of
                        // prompting again.
                        handleFormSelection = false;
                        cmbxForm.SelectedIndex = formSelIdx;
                        handleFormSelection = true;
                        return;
                    }
                }

                formSelIdx = cmbxForm.SelectedIndex;

                ProviderBAL pro = new ProviderBAL();
                // Both lists are fetched before the null check; only a null provider list counts
                // as a failure, and a null text-provider list just means nothing is filtered out.
                List<ProviderBO> lstProv = pro.GetProviderLists(cmbxForm.SelectedValue.ToString());

                ExcelMappingBAL ob = new ExcelMappingBAL();
                List<string> TxtProviderList = ob.GetExcelTextProvider(cmbxForm.SelectedValue.ToString());


                if (lstProv == null)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(pro.errorStr, "error"));
                    MyRibbonWindow.setErr(errMessage);
                }
                else
                {
                    if (TxtProviderList != null)
                    {
                        foreach (string s in TxtProviderList)
                        {
                            // Removes every provider whose Name equals a text provider, since
                            // those are reached through their Excel report sheet. The i-- after
                            // RemoveAt re-checks the index the next item moved into; for example,
                            // with [P1, T, T] and s = T, both T entries are removed.
                            for (int i = 0; i < lstProv.Count; i++)
                            {

                                    if (lstProv[i].Name == s)
                                    {
                                        lstProv.RemoveAt(i);
                                        i--;
                                    }

                            }
                        }
                    }
                    // Resetting the provider selection to -1 makes its handler return early, so
                    // the old provider's data stays bound until a new one is picked.
                    cmbxProvNames.ItemsSource = lstProv;
                    cmbxProvNames.SelectedIndex = -1;

                    spExcelSheet.Visibility = Visibility.Collapsed;
                    spBaseDims.Visibility = Visibility.Collapsed;
                    btnUploadFile.Visibility = Visibility.Collapsed;
                    spUploadDims.Visibility = Visibility.Collapsed;

                    spCbxVendors.Visibility = Visibility.Collapsed;
                    spCbxsheets.Visibility = Visibility.Collapsed;
                    MyRibbonWindow.setErr(null);
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }

            MyRibbonWindow.canMoveAway = true;
        }

        /// <summary>
        /// Rebuilds the screen for the chosen provider in three ways by DataSource: DB shows a
        /// read-only view plus a vendor selector, EXCEL-REPORT shows a sheet selector, and every
        /// other source loads the editable primary elements and dimensions straight away.
        /// </summary>
        private void cmbxProvNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmbxProvNames.SelectedIndex < 0)
                    return;
                if (!handleProviderSelection)
                    return;
                if (!MyRibbonWindow.canMoveAway)
                {
                    if (MessageBox.Show("Some changes are uncommited.Confirm change provider?", "Confirm change provider", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        // Same re-entry guard as the form selector. The vendor selector also uses
                        // handleProviderSelection.
                        handleProviderSelection = false;
                        cmbxProvNames.SelectedIndex = provSelIdx;
                        handleProviderSelection = true;
                        return;
                    }
                }

                provSelIdx = cmbxProvNames.SelectedIndex;

                // The "map from provider" list offers the same providers as the main list, and its
                // selection is cleared so a copy from the previously chosen source can't be
                // applied by mistake.
                cmbxProvNamesMap.SelectedIndex = -1;
                cmbxProvNamesMap.ItemsSource = cmbxProvNames.ItemsSource;

                ColMapBAL obj = new ColMapBAL();

                DataSet primElementsData = null;
                DataSet dimensionsData = null;

                // Editable defaults are set first, and the DB and EXCEL-REPORT branches then hide
                // or lock what they don't allow.
                spBaseDims.Visibility = Visibility.Visible;
                tbCtrl.SelectedIndex = 0;

                spUploadDims.Visibility = Visibility.Collapsed;
                spCbxsheets.Visibility = Visibility.Collapsed;

                //Set the default mapping as true for every providers unless it is DB.
                btnUploadFile.Visibility = Visibility.Visible;
                btnSaveDim.Visibility = Visibility.Visible;
                btnSavePrimEl.Visibility = Visibility.Visible;
                btnMapProv.Visibility = Visibility.Visible;
                btnMap.Visibility = Visibility.Visible;
                dgDims.IsReadOnly = false;
                dgPrimEl.IsReadOnly = false;
                spDimSave.Visibility = Visibility.Visible;

                dgDimDefault.Visibility = Visibility.Visible;
                dgDimXml.Visibility = Visibility.Visible;
                dgPElXmlTag.Visibility = Visibility.Visible;

                tbCtrl.Visibility = Visibility.Visible;
                tabDimension.Visibility = Visibility.Visible;

                // DB providers get their data only once a vendor is picked in
                // cmbxVendors_SelectionChanged; here only the vendor list is loaded.
                if ((cmbxProvNames.SelectedValue as ProviderBO).DataSource == "DB")
                {
                    //Set visibility as hidden as DB have pre-configured taxonomies which cannot be edited.
                    spBaseDims.Visibility = Visibility.Collapsed;
                    btnUploadFile.Visibility = Visibility.Collapsed;
                    btnSaveDim.Visibility = Visibility.Collapsed;
                    btnSavePrimEl.Visibility = Visibility.Collapsed;
                    btnMapProv.Visibility = Visibility.Collapsed;
                    btnMap.Visibility = Visibility.Collapsed;
                    dgDims.IsReadOnly = true;
                    dgPrimEl.IsReadOnly = true;
                    spDimSave.Visibility = Visibility.Visible;

                    dgDimDefault.Visibility = Visibility.Collapsed;
                    dgDimXml.Visibility = Visibility.Collapsed;
                    dgPElXmlTag.Visibility = Visibility.Collapsed;

                    tbCtrl.Visibility = Visibility.Collapsed;

                    StagDbBAL sbal = new StagDbBAL((cmbxForm.SelectedItem).ToString(), (cmbxProvNames.SelectedValue as ProviderBO).Name);
                    List<string> lstvendors = sbal.GetVendorList();
                    cmbxVendors.SelectedIndex = -1;
                    cmbxVendors.ItemsSource = lstvendors;
                    spCbxVendors.Visibility = Visibility.Visible;

                }
                else if ((cmbxProvNames.SelectedValue as ProviderBO).DataSource == "EXCEL-REPORT")
                {
                    // EXCEL-REPORT providers load their data in cmbxProvSheets_SelectionChanged,
                    // so this branch only offers the provider's sheet names and locks editing.
                    ExcelMappingBAL emap = new ExcelMappingBAL();
                    cmbxProvSheets.ItemsSource = null;
                    List<string> listSheet = emap.GetProviderSheetName(cmbxForm.SelectedValue.ToString(), (cmbxProvNames.SelectedValue as ProviderBO).Name);
                    cmbxProvSheets.ItemsSource = listSheet;

                    spBaseDims.Visibility = Visibility.Collapsed;
                    btnUploadFile.Visibility = Visibility.Collapsed;
                    btnSaveDim.Visibility = Visibility.Collapsed;
                    btnSavePrimEl.Visibility = Visibility.Collapsed;
                    btnMapProv.Visibility = Visibility.Collapsed;
                    btnMap.Visibility = Visibility.Collapsed;
                    dgDims.IsReadOnly = true;
                    dgPrimEl.IsReadOnly = true;
                    spDimSave.Visibility = Visibility.Visible;

                    dgDimDefault.Visibility = Visibility.Collapsed;
                    dgDimXml.Visibility = Visibility.Collapsed;
                    dgPElXmlTag.Visibility = Visibility.Collapsed;

                    tbCtrl.Visibility = Visibility.Collapsed;
                    spCbxsheets.Visibility = Visibility.Visible;

                    spCbxVendors.Visibility = Visibility.Collapsed;

                }
                else
                {
                    // The empty third argument asks for primary elements without a vendor; the
                    // vendor handler passes the chosen vendor here instead.
                    primElementsData = obj.GetPrimaryElementsForProvider((cmbxProvNames.SelectedValue as ProviderBO).Name, cmbxForm.SelectedValue.ToString(), "");
                    dimensionsData = obj.GetDimensionsForProvider((cmbxProvNames.SelectedValue as ProviderBO).Name, cmbxForm.SelectedValue.ToString());

                    spCbxsheets.Visibility = Visibility.Collapsed;
                    spCbxVendors.Visibility = Visibility.Collapsed;
                }

                // Only the third branch has filled the two DataSets, so the binding below is
                // skipped for DB and EXCEL-REPORT.
                if ((cmbxProvNames.SelectedValue as ProviderBO).DataSource != "DB" && (cmbxProvNames.SelectedValue as ProviderBO).DataSource != "EXCEL-REPORT")
                {

                    if (primElementsData == null || dimensionsData == null)
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Error retriving elements : " + obj.errorStr, "error"));
                        MyRibbonWindow.setErr(errMessage);
                    }
                    else
                    {
                        dgPrimEl.DataContext = null;
                        dgPrimEl.DataContext = primElementsData;
                        // Sort descriptions are added without clearing, so repeated loads stack
                        // another "Label" entry onto the grid's items.
                        dgPrimEl.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

                        // Only primary elements that already have an XMLTag appear in cmbxPrimEl,
                        // and only those get hypercubes computed in the background.
                        DataView dv = new DataView(primElementsData.Tables["Element"], "XMLTag<>''", "", DataViewRowState.CurrentRows);
                        dv.Sort = "Label";
                        cmbxPrimEl.SelectedIndex = -1;
                        cmbxPrimEl.ItemsSource = null;
                        cmbxPrimEl.ItemsSource = dv;

                        // _dsDgDims must be set before the worker starts, because
                        // SetHyperCubeAndMappedDimensions reads it on the worker thread to find
                        // mapped dimensions.
                        _dsDgDims = dimensionsData.Copy();

                        // The worker takes the primary-element view and the form name in one
                        // Hashtable, since RunWorkerAsync accepts a single argument.
                        Hashtable dict = new Hashtable();
                        dict.Add("primEls", dv);
                        dict.Add("formName", cmbxForm.SelectedValue.ToString());

                        BackgroundWorker _bgw_Txn = new BackgroundWorker();
                        _bgw_Txn.DoWork += new DoWorkEventHandler(_bgw_Txn_DoWork);
                        _bgw_Txn.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgw_Txn_RunWorkerCompleted);
                        _bgw_Txn.RunWorkerAsync(dict);

                        // The grid is bound to the original DataSet while _dsDgDims holds a
                        // separate copy; FilterDimensionDataGrid reconciles the two.
                        dgDims.DataContext = null;
                        dgDims.DataContext = dimensionsData;

                        dgDims.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

                        MyRibbonWindow.setErr(null);
                        // The loading indicator is set after RunWorkerAsync, which is still
                        // ordered correctly because RunWorkerCompleted is posted to the UI thread
                        // and can't run until this handler returns.
                        MyRibbonWindow.setLoading(1, "please wait, reading taxonomy...");
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }

            MyRibbonWindow.canMoveAway = true;
        }

        /// <summary>
        /// Runs on the UI thread once the worker ends; it shows a worker failure and always clears
        /// the loading indicator.
        /// </summary>
        private void _bgw_Txn_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // The worker sets Result to "completed" or to "error" followed by the exception
            // message, so the substring test tells the two apart.
            if (e.Result.ToString().Contains("error"))
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(e.Result.ToString(), "error"));
                MyRibbonWindow.setErr(errMessage);
            }

            MyRibbonWindow.setLoading(0, "");
        }

        /// <summary>
        /// Background part of loading: rebuilds both hypercube hashtables for every primary element
        /// in the passed view. Exceptions are caught here and passed on as a Result string rather
        /// than through e.Error.
        /// </summary>
        private void _bgw_Txn_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Hashtable dict = e.Argument as Hashtable;

                DataView dv = dict["primEls"] as DataView;
                string formName = dict["formName"] as string;


                // New hashtables replace the old ones before they are filled, so elements from a
                // previous provider don't remain.
                _hstHyperCubes = new Hashtable();
                _hstMappedDims = new Hashtable();

                foreach (DataRowView drv in dv)
                {
                    SetHyperCubeAndMappedDimensions(drv["TagName"].ToString(), formName);
                }

                e.Result = "completed";
            }
            catch (Exception exc)
            {
                // The "error" prefix is what _bgw_Txn_RunWorkerCompleted looks for.
                e.Result = "error" + exc.Message;
            }
        }


        /// <summary>
        /// Hides the dimension grid and its save controls when the dimensions tab opens, until a
        /// primary element is chosen there.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from the combo boxes and grids inside the tabs; only
            // events raised by a TabControl itself are handled.
            if ((e.OriginalSource as TabControl) == null)
                return;
            if (tbCtrl.SelectedIndex == 1) //Switch to tabDimensions
            {
                //Set the visibility of dimensions tab.
                dgDims.Visibility = Visibility.Hidden;
                spDimSave.Visibility = Visibility.Hidden;
                btnSaveDim.Visibility = Visibility.Hidden;
                cmbxPrimEl.SelectedIndex = -1;
            }
            GC.Collect();
        }

        /// <summary>
        /// Selecting a primary element records its TagName, shows the dimension grid and, with
        /// filtering on, shows only the dimensions allowed by hypercubes that fit what is already
        /// mapped.
        /// </summary>
        private void cmbxPrimEl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbxPrimEl.SelectedIndex < 0)
                return;
            _selPrimEl = (cmbxPrimEl.SelectedValue as DataRowView).Row["TagName"].ToString();

            dgDims.Visibility = Visibility.Visible;
            spDimSave.Visibility = Visibility.Visible;
            btnSaveDim.Visibility = Visibility.Visible;
            // DB dimensions are shown read-only, so the save button stays hidden for them.
            if ((cmbxProvNames.SelectedItem as ProviderBO).DataSource == "DB")
            {
                btnSaveDim.Visibility = Visibility.Collapsed;
            }

            // Re-reads the filter checkbox into _filTxmy and refilters or unfilters before the
            // check below, so with filtering on FilterDimensionDataGrid runs twice.
            chkbxEnabFil_Click(sender, e);

            if (_filTxmy)
            {
                FilterDimensionDataGrid();
            }
            else
            {
                _dsDgDims = dgDims.DataContext as DataSet;
            }
            // Stops this SelectionChanged from bubbling to TabControl_SelectionChanged.
            e.Handled = true;
        }

        /// <summary>
        /// Shared by btnSavePrimEl and btnSaveDim. It validates and writes both primary elements
        /// and dimensions, reloads them from the database, then shows a message that depends on
        /// which button was pressed.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // A save while the selected row is still in edit mode is ignored, so a half-entered
            // value is never merged.
            if (tbCtrl.SelectedIndex == 0)
            {
                if (dgPrimEl.SelectedItem != null && dgPrimEl.SelectedItem is DataRowView && (dgPrimEl.SelectedItem as DataRowView).IsEdit)
                    return;
            }
            else if (tbCtrl.SelectedIndex == 1)
            {
                if (dgDims.SelectedItem != null && dgDims.SelectedItem is DataRowView && (dgDims.SelectedItem as DataRowView).IsEdit)
                    return;
            }

            if (MessageBox.Show("This activity will reset mapped values (domain members) and filters for unmapped headers.\nDo you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                return;

            // The primary elements come from the grid, but the dimensions come from _dsDgDims, the
            // full set, since the dimension grid may show a filtered subset.
            DataSet taxDataSet = dgPrimEl.DataContext as DataSet;
            DataSet dimDataSet = _dsDgDims;

            DataSet mergedDataset = new DataSet();
            mergedDataset.Merge(taxDataSet);
            mergedDataset.Merge(dimDataSet);
            ColMapBAL obj = new ColMapBAL();

            //Remove where no map is found for dimensions (not valid for both primary el and dim)
            DataRow[] drsEmpty = mergedDataset.Tables["Element"].Select("(XMLTag='' AND IsPrimaryElement='1') OR  (XMLTag='' AND IsPrimaryElement='0' AND (isDefault<>'1' Or isDefault is null) )");

            // Rows dropped here: primary elements with no XMLTag, and dimensions with no XMLTag
            // that are not defaults. A dimension with an empty XMLTag and isDefault 1 stays.
            foreach (DataRow dw in drsEmpty)
            {
                mergedDataset.Tables["Element"].Rows.Remove(dw);
            }

            // With filtering on, dimension rows are kept only when some primary element's mapped
            // list names them; for example, a dimension with a tag that no entry in _hstMappedDims
            // lists is removed before saving.
            if (_filTxmy)
            {
                List<string> lstUnmappedDims = new List<string>();
                bool isUnMapped = false;
                foreach (DataRow d in mergedDataset.Tables["Element"].Rows)
                {

                    DataRow dRow = d;
                    if (dRow["isPrimaryElement"].ToString() == "1")
                    {
                        continue;
                    }

                    // A dimension is unmapped until some primary element's list contains its
                    // TagName.
                    isUnMapped = true;
                    foreach (var k in _hstMappedDims.Keys)
                    {
                        string strK = (string)k;
                        if ((_hstMappedDims[strK] as List<string>).Contains(dRow["TagName"].ToString()))
                        {
                            isUnMapped = false;
                            break;
                        }
                    }

                    if (isUnMapped)
                        lstUnmappedDims.Add(dRow["TagName"].ToString());
                }

                if (lstUnmappedDims.Count > 0)
                {
                    // Rows are removed by index with i-- so the row that moves into slot i is
                    // still checked.
                    for (int i = 0; i < mergedDataset.Tables["Element"].Rows.Count; i++)
                    {
                        if (lstUnmappedDims.Contains(mergedDataset.Tables["Element"].Rows[i]["TagName"].ToString()))
                        {
                            mergedDataset.Tables["Element"].Rows.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
            //Remove the temp columns in the dataset
            if (mergedDataset.Tables["Element"].Columns.IndexOf("PrevVal") >= 0)
                mergedDataset.Tables["Element"].Columns.Remove("PrevVal");
            // PrevVal and PrevVal1 hold the values swapped by btnUndoMap_Click and are removed
            // here before saving.
            if (mergedDataset.Tables["Element"].Columns.IndexOf("PrevVal1") >= 0)
                mergedDataset.Tables["Element"].Columns.Remove("PrevVal1");

            errMessage.Clear();
            #region Check for duplicate xmlTags
            // Compares every later row with each row that has an XMLTag. A pair is skipped only
            // when both rows are primary elements, so two primary elements may share a tag, while
            // a dimension may not share one with anything; for example, dimension and primary both
            // tagged AMT give an error.
            bool valid = true;
            for (int i = 0; i < mergedDataset.Tables["Element"].Rows.Count; i++)
            {
                DataRow dRow = mergedDataset.Tables["Element"].Rows[i];
                if (dRow["XmlTag"].ToString() != "")
                {
                    for (int j = i + 1; j < mergedDataset.Tables["Element"].Rows.Count; j++)
                    {
                        DataRow dRow1 = mergedDataset.Tables["Element"].Rows[j];
                        if (dRow["isPrimaryElement"].ToString() != "1" || dRow1["isPrimaryElement"].ToString() != "1")
                        {
                            if (dRow["XmlTag"].ToString() == dRow1["XmlTag"].ToString())
                            {
                                errMessage.Add(new ErrorDispObj("Cannot have duplicate XMLTAG " + dRow["XmlTag"].ToString() + " for labels " + dRow["Label"].ToString() + " and " + dRow1["Label"].ToString(), "error"));
                                valid = false;
                                // The break ends only the inner loop, so each row reports at most
                                // one clash while every row is still checked and all messages are
                                // shown together.
                                break;
                            }
                        }
                    }
                }
            }
            if (!valid)
            {
                MyRibbonWindow.setErr(errMessage);
                return;
            }
            #endregion

            #region Check for improper mapping as per taxonomy
            // For each primary element with mapped dimensions, counts the hypercubes that hold
            // every mapped dimension. When a second one is found, the element is ambiguous, its
            // name is added to msg1, and the user is asked to confirm.
            string msg1 = "";
            bool msgBool = false;
            bool isRestrict = false;
            bool isValid = false;
            bool canMap = false;
            foreach (var k in _hstMappedDims.Keys)
            {
                string strK = (string)k;
                msgBool = false;
                List<string> dims = _hstMappedDims[strK] as List<string>;

                // Elements with no mapped dimensions are skipped; _hstHyperCubes has an entry for
                // every key in _hstMappedDims because both are filled in
                // SetHyperCubeAndMappedDimensions.
                if (dims.Count == 0)
                    continue;

                List<HyperCubeBO> hyps = _hstHyperCubes[strK] as List<HyperCubeBO>;
                
                // Example: mapped {A} with hypercubes {A,B} and {A,C} matches both, so the element
                // is listed; mapped {A,B} matches only the first.
                foreach (HyperCubeBO hy in hyps)
                {
                    canMap = true;
                    foreach (string d in dims)
                    {
                        isValid = false;
                        foreach (ContextListBO cx in hy.dimensions)
                        {
                            if (cx.DimensionTag == d)
                            {
                                isValid = true;
                                break;
                            }
                        }

                        if (!isValid)
                        {
                            canMap = false;
                            break;
                        }
                    }

                    if (canMap)
                    {
                        // msgBool records the first matching hypercube, and the second match sets
                        // isRestrict and stops checking this element.
                        if (msgBool)
                        {
                            isRestrict = true;
                            msg1 = msg1 + strK + " , ";
                            break;
                        }
                        else
                            msgBool = true;
                    }
                }
            }

            if (isRestrict)
            {
                // Drops the trailing two characters of the last " , " separator; for example "PE1
                // , PE2 , " becomes "PE1 , PE2 ".
                msg1 = msg1.Substring(0, msg1.Length - 2);
                if (MessageBox.Show("The mapped columns for primary elements " + msg1 + " may not result in valid item in the template. Are you sure you want to save?", "Confirm Save", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Save column mappings canceled", "info"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
            }
            #endregion

            string vendor = "";
            // The vendor panel is visible only for DB providers, so the vendor is sent only in
            // that case and is otherwise empty.
            if (spCbxVendors.Visibility == Visibility.Visible)
            {
                vendor = cmbxVendors.SelectedItem.ToString();
            }
            
            string textProvider = "";
            // EXCEL-REPORT mappings are stored under the text provider taken from the chosen
            // sheet, and every other source under its own provider name.
            if ((cmbxProvNames.SelectedValue as ProviderBO).DataSource == "EXCEL-REPORT")
            {
                textProvider = _TextProv;
            }
            else
                textProvider = (cmbxProvNames.SelectedValue as ProviderBO).Name;
            //Update the DB.
            if (!obj.SetBaseFieldsForProvider(textProvider, mergedDataset, cmbxForm.SelectedValue.ToString(), vendor))
            {
                // On failure the edited data stays bound, canMoveAway is still set to true below,
                // and ColMapBAL.errorStr explains the cause.
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Error saving dimensions : " + obj.errorStr, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            else
            {
                // After a successful write, everything is reloaded from the database and both
                // hashtables are rebuilt on the UI thread, so the grids show stored values rather
                // than the merged copy.
                cmbxProvNamesMap.SelectedIndex = -1;
                cmbxProvNamesMap.ItemsSource = cmbxProvNames.ItemsSource;

                //refresh the dataset from the DB.
                mergedDataset = obj.GetPrimaryElementsForProvider(textProvider, cmbxForm.SelectedValue.ToString(), vendor);
                dgPrimEl.DataContext = null;
                dgPrimEl.DataContext = mergedDataset;
                dgPrimEl.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

                // This view also lists only primary elements with an XMLTag, but it reads their
                // original row values, and here it isn't sorted by Label.
                DataView dv = new DataView(mergedDataset.Tables["Element"], "XMLTag <> ''", "", DataViewRowState.OriginalRows);
                cmbxPrimEl.SelectedIndex = -1;
                cmbxPrimEl.ItemsSource = null;
                cmbxPrimEl.ItemsSource = dv;

                dimDataSet = obj.GetDimensionsForProvider(textProvider, cmbxForm.SelectedValue.ToString());
                dgDims.DataContext = null;
                dgDims.DataContext = dimDataSet;
                _dsDgDims = dimDataSet.Copy();

                dgDims.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

                // The lookups here run on the UI thread, unlike the initial load, which uses a
                // BackgroundWorker.
                _hstHyperCubes = new Hashtable();
                _hstMappedDims = new Hashtable();

                foreach (DataRowView drv in dv)
                {
                    SetHyperCubeAndMappedDimensions(drv["TagName"].ToString(), cmbxForm.SelectedItem.ToString());
                }

                // The sender's Name tells which tab's save was pressed; btnSaveDim also selects
                // the first primary element so the dimension grid is filled again.
                string btnName = (sender as Button).Name;

                if (btnName == "btnSavePrimEl")
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Saved primary elements for the provider " + textProvider, "info"));
                    MyRibbonWindow.setErr(errMessage);
                }
                else if (btnName == "btnSaveDim")
                {
                    // Setting the index raises cmbxPrimEl_SelectionChanged, which already filters;
                    // the block below then filters once more.
                    cmbxPrimEl.SelectedIndex = 0;

                    if (_filTxmy)
                    {
                        FilterDimensionDataGrid();
                    }
                    else
                    {
                        _dsDgDims = dgDims.DataContext as DataSet;
                    }

                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Saved dimensions for the provider " + textProvider, "info"));
                    MyRibbonWindow.setErr(errMessage);
                }

            }

            // The data now matches the database, so switching provider or form no longer prompts.
            MyRibbonWindow.canMoveAway = true;

            GC.Collect();
        }

        /// <summary>
        /// Starting an edit in either grid marks the screen as holding uncommitted changes.
        /// </summary>
        private void dgDims_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            MyRibbonWindow.canMoveAway = false;
        }

        private void dgPrimEl_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            MyRibbonWindow.canMoveAway = false;
        }

        /// <summary>
        /// Delete clears the current row's XMLTag; Escape clears the selection. Both apply only
        /// when a row is selected.
        /// </summary>
        private void dg_KeyUp(object sender, KeyEventArgs e)
        {
            DataGrid dg = sender as DataGrid;

            if (dg.SelectedIndex >= 0)
            {
                if (e.Key.ToString() == "Delete")
                {
                    // CurrentItem, not SelectedItem, is cleared; on the dimensions tab the
                    // dimension is also removed from the selected primary element's mapped list
                    // and the grid is refiltered.
                    DataRowView drv = dg.CurrentItem as DataRowView;
                    drv["XMLTag"] = "";


                    if (tbCtrl.SelectedIndex == 1)
                    {
                        AddDimension(drv["TagName"].ToString(), false);

                        if (_filTxmy)
                        {
                            FilterDimensionDataGrid();
                        }
                        else
                        {
                            _dsDgDims = dgDims.DataContext as DataSet;
                        }
                    }

                    // Set even on the primary-element tab, because the cleared tag is an unsaved
                    // change.
                    MyRibbonWindow.canMoveAway = false;
                }
                else if (e.Key.ToString() == "Escape")
                {
                    dg.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Validates a finished dimension-row edit and either cancels it with an error or starts
        /// the sbDefer storyboard, whose Completed event updates the mapping once this event has
        /// returned.
        /// </summary>
        private void dgDims_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            DataRowView drv = e.Row.Item as DataRowView;
            currTag = drv["TagName"].ToString();
            currVal = drv["XMLTag"].ToString();
            isLabelDefault = drv["isDefault"].ToString();

            errMessage.Clear();
            // A label marked default can't also carry a mapped XMLTag; cancelling keeps the row in
            // edit mode.
            if (currVal != "" && isLabelDefault == "1")
            {
                errMessage.Add(new ErrorDispObj("Cannot map value for the label, which is also set as default.", "error"));
                MyRibbonWindow.setErr(errMessage);
                e.Cancel = true;
                return;
            }
            else if (currTag.StartsWith(" "))
            {
                errMessage.Add(new ErrorDispObj("XMLTag cannot start with a space character. Press Esc to cancel editing", "error"));
                MyRibbonWindow.setErr(errMessage);
                e.Cancel = true;
                return;
            }
            else
            {
                (this.Resources["sbDefer"] as Storyboard).Begin();
                return;
            }
        }

        /// <summary>
        /// Runs when sbDefer finishes: a dimension with an XMLTag or marked default is added to the
        /// selected element's mapped list, otherwise it is removed, and then the grid is
        /// refiltered.
        /// </summary>
        private void Storyboard_Completed(object sender, EventArgs e)
        {
            if (currVal != "" || isLabelDefault == "1")
                AddDimension(currTag, true);
            else
                AddDimension(currTag, false);

            if (_filTxmy)
                FilterDimensionDataGrid();
            else
                _dsDgDims = dgDims.DataContext as DataSet;
        }

        /// <summary>
        /// The default checkbox in a dimension row writes isDefault as 1 or 0 and adds or removes
        /// that dimension from the mapped list, because a default counts as mapped.
        /// </summary>
        private void dgDimCheckBox_Click(object sender, RoutedEventArgs e)
        {
            DataRowView drv = dgDims.SelectedItem as DataRowView;
            if (drv != null)
            {
                // Uses the grid's selected row, so nothing is written to a row when the click did
                // not also select it.
                bool chkd = (sender as CheckBox).IsChecked.Value;
                drv.Row["isDefault"] = chkd ? 1 : 0;
                AddDimension(drv.Row["TagName"].ToString(), chkd);

                if (_filTxmy)
                {
                    FilterDimensionDataGrid();
                }
                else
                {
                    _dsDgDims = dgDims.DataContext as DataSet;
                }
            }
            MyRibbonWindow.canMoveAway = false;
        }

        #endregion

        #region BUSINESS-METHODS : Internal Methods

        /// <summary>
        /// Stores the hypercubes for one primary element and, when there are any, the list of
        /// dimensions from _dsDgDims that have an XMLTag or are defaults and appear in any of those
        /// hypercubes. With no hypercubes, _hstMappedDims gets no entry.
        /// </summary>
        private void SetHyperCubeAndMappedDimensions(string primElement, string formName)
        {
            TaxonomyBAL taxObj = new TaxonomyBAL();
            List<HyperCubeBO> hyps = taxObj.GetHyperCubes(primElement, false, formName);
            // Stored even when null or empty, so FilterDimensionDataGrid can tell "no hypercubes"
            // apart from "not looked up".
            _hstHyperCubes[primElement] = hyps;

            if (hyps == null || hyps.Count == 0)
                return;

            // ldims is the distinct union of dimension tags across all hypercubes; for example
            // {A,B} and {A,C} give [A,B,C].
            List<string> mappedDims = new List<string>();
            List<string> ldims = new List<string>();
            foreach (HyperCubeBO hy in hyps)
            {
                foreach (ContextListBO cx in hy.dimensions)
                {
                    if (!ldims.Contains(cx.DimensionTag))
                    {
                        ldims.Add(cx.DimensionTag);
                    }
                }
            }

            foreach (DataRow rw in _dsDgDims.Tables["Element"].Rows)
            {
                if (rw["XMLTag"].ToString() != "" || rw["isDefault"].ToString() == "1")
                {
                    if (ldims.Contains(rw["TagName"].ToString()))
                    {
                        mappedDims.Add(rw["TagName"].ToString());
                    }
                }
            }

            // Hashtable returns null for a missing key, so a new key is added and an existing one
            // replaced.
            if (_hstMappedDims[primElement] == null)
                _hstMappedDims.Add(primElement, mappedDims);
            else
                _hstMappedDims[primElement] = mappedDims;
        }

        /// <summary>
        /// Adds or removes one dimension in the selected primary element's mapped list, without
        /// duplicates. Nothing happens when that element has no list, meaning it had no hypercubes.
        /// </summary>
        private void AddDimension(string dimensionName, bool toAdd)
        {
            if (_hstMappedDims[_selPrimEl] != null)
            {
                if (!toAdd)
                {
                    if ((_hstMappedDims[_selPrimEl] as List<string>).Contains(dimensionName))
                    {
                        (_hstMappedDims[_selPrimEl] as List<string>).Remove(dimensionName);
                    }
                }
                else
                {
                    if (!(_hstMappedDims[_selPrimEl] as List<string>).Contains(dimensionName))
                    {
                        (_hstMappedDims[_selPrimEl] as List<string>).Add(dimensionName);
                    }
                }
            }
        }

        /// <summary>
        /// Rebinds the dimension grid to the dimensions that suit the selected primary element. For
        /// DB providers, only the mapped dimensions are shown; for other providers, the shown
        /// dimensions are the union of all hypercubes that contain every dimension mapped so far.
        /// </summary>
        private void FilterDimensionDataGrid()
        {
            // hs null means the element was not looked up, or the lookup returned null; hs empty
            // with hsp null means the taxonomy has no hypercube for it.
            List<HyperCubeBO> hs = _hstHyperCubes[_selPrimEl] as List<HyperCubeBO>;
            List<string> hsp = _hstMappedDims[_selPrimEl] as List<string>;
            // In the DB branch the grid stays hidden unless a mapped list exists.
            if ((cmbxProvNames.SelectedItem as ProviderBO).DataSource == "DB")
            {
                dgDims.Visibility = Visibility.Hidden;

                spDimSave.Visibility = Visibility.Visible;
                if (hs == null)
                {
                    return;
                }

                // hs with at least one hypercube but hsp null can't arise from
                // SetHyperCubeAndMappedDimensions, so that case leaves the grid hidden without a
                // message.
                if (hsp == null)
                {
                    if (hs.Count == 0)
                    {
                        spDimSave.Visibility = Visibility.Collapsed;
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("The selected primary element cannot be related to any dimension", "warning"));
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }
                }
                else
                {
                    dgDims.Visibility = Visibility.Visible;
                    // Shows only rows whose TagName is in the mapped list, taken from a copy so
                    // _dsDgDims keeps every row.
                    DataSet dsu = _dsDgDims.Copy();

                    for (int i = 0; i < dsu.Tables["Element"].Rows.Count; i++)
                    {
                        DataRow dr = dsu.Tables["Element"].Rows[i];
                        if (!hsp.Contains(dr["TagName"].ToString()))
                        {
                            dsu.Tables["Element"].Rows.Remove(dr);
                            i--;
                        }
                    }

                    dgDims.Items.SortDescriptions.Clear();
                    dgDims.DataContext = null;
                    dgDims.DataContext = dsu;
                    dgDims.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));
                    MyRibbonWindow.setErr(null);
                }
            }
            else
            {
                // Non-DB path: the grid is shown again only when the element has a mapped list.
                dgDims.Visibility = Visibility.Hidden;

                if (hs == null)
                    return;

                // A non-empty hs with a null hsp leaves the grid hidden without a message here as
                // well.
                if (hsp == null)
                {
                    if (hs.Count == 0)
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("The selected primary element cannot be related to any dimension", "warning"));
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }
                }
                else
                {
                    // indexDelHC2 collects hypercubes that contain every mapped dimension. When
                    // nothing is mapped yet, every hypercube qualifies, so all their dimensions
                    // are offered.
                    dgDims.Visibility = Visibility.Visible;
                    // Start Generating the hypercube dependency each time a context adding is done based on PE selected

                    // Step 1 find all hypercubes having the elements mapped
                    List<int> indexDelHC = new List<int>();
                    List<int> indexDelHC2 = new List<int>();
                    bool del = false;
                    bool indexDel = false;
                    // Example: hypercubes {A,B} and {A,C}, mapped {A}: both qualify and A, B, C
                    // are shown; after B is mapped, only the first qualifies and A, B are shown.
                    for (int i = 0; i < hs.Count; i++)
                    {
                        del = false;
                        foreach (var s in hsp)
                        {
                            indexDel = false;
                            foreach (var cx in hs[i].dimensions)
                            {
                                if (cx.DimensionTag == s)
                                {
                                    indexDel = true;
                                    break;
                                }
                            }

                            if (!indexDel)
                            {
                                del = true;
                                break;
                            }
                        }

                        if (del)
                        {
                            indexDelHC.Add(i);
                        }
                        else
                        {
                            indexDelHC2.Add(i);
                        }
                    }

                    // The same context can be present for two hypercubes even though
                    // both hypercubes are stored as disjoint; collect the dimensions of all matching ones
                    List<string> listHcubes = new List<string>();

                    // Union of dimension tags over the qualifying hypercubes, without repeats.
                    foreach (int ik in indexDelHC2)
                    {
                        foreach (var cx in hs[ik].dimensions)
                        {
                            if (!listHcubes.Contains(cx.DimensionTag))
                            {
                                listHcubes.Add(cx.DimensionTag);
                            }
                        }
                    }

                    // Edits made in the currently shown, possibly filtered, grid are copied back
                    // into _dsDgDims by TagName before that set is filtered again, so they are not
                    // lost when the grid is rebound.
                    DataRow[] drowsFind = null;
                    DataSet ttempDataSet = dgDims.DataContext as DataSet;

                    foreach (DataRow dtemp in ttempDataSet.Tables["Element"].Rows)
                    {
                        // Single quotes are doubled to escape them inside the DataTable.Select
                        // string literal.
                        drowsFind = _dsDgDims.Tables["Element"].Select("TagName='" + dtemp["TagName"].ToString().Replace("'", "''") + "'");
                        drowsFind[0]["XMLTag"] = dtemp["XMLTag"].ToString();
                        drowsFind[0]["isDefault"] = dtemp["isDefault"].ToString();
                    }

                    // Filtering works on a copy so _dsDgDims keeps every dimension for the save
                    // and later filters.
                    DataSet dsu = _dsDgDims.Copy();
                    for (int i = 0; i < dsu.Tables["Element"].Rows.Count; i++)
                    {
                        if (!listHcubes.Contains(dsu.Tables["Element"].Rows[i]["TagName"].ToString()))
                        {
                            dsu.Tables["Element"].Rows.RemoveAt(i);
                            i--;
                        }
                    }
                    try
                    {
                        dgDims.Items.SortDescriptions.Clear();
                        dgDims.DataContext = null;
                        dgDims.DataContext = dsu;
                        dgDims.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));
                        MyRibbonWindow.setErr(null);
                    }
                    catch (Exception exce)
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Unable to filter :" + exce.Message, "warning"));
                        MyRibbonWindow.setErr(errMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a sample file; text and data files are read at once for their header
        /// columns, while Excel files only fill the worksheet list, and their headers are read once
        /// a sheet is chosen.
        /// </summary>
        private void btnUploadFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                string nameOfProv = (cmbxProvNames.SelectedValue as ProviderBO).Name.ToString();
                dlg.Title = "Select sample file for provider " + nameOfProv;
                // Two filter entries: .txt and .dat, or .xls and .xlsx.
                dlg.Filter = "Text file(*.txt) or Data file(*dat)|*.txt;*.dat|Excel file(*.xls) or Excel file(*xlsx)|*.xls;*.xlsx";
                                                
                List<string> lstUpCols = null;
                if (dlg.ShowDialog() == true)
                {
                    string fName = dlg.FileName;
                    _filePath = dlg.FileName;

                    // The extension is the part after the last dot in the full path.
                    string[] parts = fName.Split('.');

                    string excel_temp_text = "";

                    if (parts[parts.Length - 1] == "xls" || parts[parts.Length - 1] == "xlsx")
                    {
                        spExcelSheet.Visibility = Visibility.Visible;

                        ExcelMappingBAL excelBal = new ExcelMappingBAL();
                        txtUploadFileName.Text = dlg.FileName;
                        // Only the worksheet names are read here; cmbxSheet_SelectionChanged later
                        // converts the chosen sheet, using _filePath set above.
                        List<string> Worksheets = excelBal.GetSheetNames(fName);
                        cmbxSheet.ItemsSource = Worksheets;
                        ///Set folder path name and excel sheet dropdown
                        spUploadDims.Visibility = Visibility.Visible;
                        spExcelSheet.Visibility = Visibility.Visible;
                    }
                    else if (parts[parts.Length - 1] == "txt" || parts[parts.Length - 1] == "dat")
                    {
                        spExcelSheet.Visibility = Visibility.Collapsed;
                        excel_temp_text = dlg.FileName;
                        MyRibbonWindow.setErr(null);

                        spUploadDims.Visibility = Visibility.Visible;
                        txtUploadFileName.Text = dlg.FileName;
                        // ReadFile returns null when the first line doesn't match the provider's
                        // separator; the list then stays empty and ReadFile's warning remains on
                        // screen.
                        lstUpCols = ReadFile(excel_temp_text);
                        lsUplDim.ItemsSource = null;

                        if (lstUpCols != null)
                        {
                            lstUpCols.Sort();
                            // _orCols is a separate copy, so removing used headers from the bound
                            // list leaves the full set available.
                            _orCols = new List<string>();
                            _orCols.AddRange(lstUpCols);
                        }
                        lsUplDim.ItemsSource = lstUpCols;
                        if (lstUpCols != null)
                            MyRibbonWindow.setErr(null);
                    }
                    else
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Please select a correct file only", "error"));
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// Returns the distinct header names from the first line of the file, split on '|' unless
        /// the provider's DataSource is CSV, in which case ',' is used. Returns null when the line
        /// has separator-like characters yet doesn't split, and an empty list for an empty file.
        /// </summary>
        private List<string> ReadFile(string fileName)
        {
            List<string> cols = new List<string>();

            // '|' is the default, so any DataSource other than CSV, including TEXT-PIPE, splits on
            // pipes.
            char sep = '|';
            string dataSource = (cmbxProvNames.SelectedItem as ProviderBO).DataSource;
            if (dataSource== "TEXT-PIPE")
                sep = '|';
            else if (dataSource == "CSV")
                sep = ',';

            using (TextReader tr = new StreamReader(fileName))
            {
                string fLine = "";

                // Only the first line is read, since only the headers are needed.
                if ((fLine = tr.ReadLine()) != null)
                {
                    string[] arr = fLine.Split(sep);
                    #region Data validation Only when reading from file

                    // A line with a pipe, comma or space that still gives one field means the
                    // wrong separator; for example "A,B,C" for a pipe provider gives one field and
                    // returns null. A line like "Amount" with none of these passes as a single
                    // column.
                    if (fLine.Contains('|') || fLine.Contains(',') || fLine.Contains(' '))
                    {
                        if (arr.Length == 1)
                        {
                            errMessage.Clear();
                            errMessage.Add(new ErrorDispObj("The sample file is not matching with the provider source-type", "warning"));
                            MyRibbonWindow.setErr(errMessage);
                            return null;
                        }
                    }

                    #endregion

                    List<string> arrList = arr.ToList();
                    
                    // Distinct keeps the first occurrence of each header in file order; callers
                    // sort the list afterwards.
                    arrList = arrList.Distinct().ToList();
                    return arrList;
                }

                tr.Close();
            }
            return cols;
        }
        #endregion

        /// <summary>
        /// Assigns the header selected in lsUplDim as the XMLTag of the selected row. On the
        /// dimensions tab a primary element must be chosen and the row must not be a default, and
        /// the mapped list and filter are then updated; on the primary-element tab only the tag is
        /// set.
        /// </summary>
        private void btnMap_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Every condition is needed, because AddDimension and FilterDimensionDataGrid rely
                // on _selPrimEl, which is set only by choosing in cmbxPrimEl.
                if (dgDims.SelectedIndex >= 0 && lsUplDim.SelectedIndex >= 0 && tbCtrl.SelectedIndex == 1 && cmbxPrimEl.SelectedIndex >= 0)
                {
                    DataRowView drv = dgDims.SelectedItem as DataRowView;

                    if (drv["isDefault"].ToString() == "1")
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Cannot map column header for a label set to default.", "error"));
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }

                    // The tag is written to the row behind the grid; with filtering on, that row
                    // belongs to the filtered copy, and FilterDimensionDataGrid copies it back
                    // into _dsDgDims.
                    drv.Row["XMLTag"] = lsUplDim.SelectedItem.ToString();

                    AddDimension(drv.Row["TagName"].ToString(), true);

                    if (_filTxmy)
                    {
                        FilterDimensionDataGrid();
                    }
                    else
                    {
                        _dsDgDims = dgDims.DataContext as DataSet;
                    }
                    MyRibbonWindow.setErr(null);
                    MyRibbonWindow.canMoveAway = false;
                }
                else if (dgPrimEl.SelectedIndex >= 0 && lsUplDim.SelectedIndex >= 0 && tbCtrl.SelectedIndex == 0)
                {
                    // Primary elements need no hypercube bookkeeping here; their mapping is only
                    // checked at save time.
                    DataRowView drv = dgPrimEl.SelectedItem as DataRowView;

                    drv.Row["XMLTag"] = lsUplDim.SelectedItem.ToString();

                    MyRibbonWindow.setErr(null);
                    MyRibbonWindow.canMoveAway = false;
                }

            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// Double-clicking a header does the same as btnMap_Click, with the same rules for each
        /// tab.
        /// </summary>
        private void lsUplDim_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (dgDims.SelectedIndex >= 0 && lsUplDim.SelectedIndex >= 0 && tbCtrl.SelectedIndex == 1 && cmbxPrimEl.SelectedIndex >= 0)
                {
                    DataRowView drv = dgDims.SelectedItem as DataRowView;

                    if (drv["isDefault"].ToString() == "1")
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Cannot map column header for a label set to default.", "error"));
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }

                    drv.Row["XMLTag"] = lsUplDim.SelectedItem.ToString();

                    AddDimension(drv.Row["TagName"].ToString(), true);

                    if (_filTxmy)
                    {
                        FilterDimensionDataGrid();
                    }
                    else
                    {
                        _dsDgDims = dgDims.DataContext as DataSet;
                    }
                    MyRibbonWindow.setErr(null);
                    MyRibbonWindow.canMoveAway = false;
                }
                else if (dgPrimEl.SelectedIndex >= 0 && lsUplDim.SelectedIndex >= 0 && tbCtrl.SelectedIndex == 0)
                {
                    DataRowView drv = dgPrimEl.SelectedItem as DataRowView;

                    drv.Row["XMLTag"] = lsUplDim.SelectedItem.ToString();

                    MyRibbonWindow.setErr(null);
                    MyRibbonWindow.canMoveAway = false;
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// Fills both grids with the mapping of another provider, through
        /// ColMapBAL.GetBaseFieldsForProvider, then splits the result into primary elements and
        /// dimensions and rebuilds the hypercube data. The Undo button is then labeled "Undo Map".
        /// </summary>
        private void btnMapProv_Click(object sender, RoutedEventArgs e)
        {
            if (cmbxProvNamesMap.SelectedIndex == -1)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("No Map-Provider selected", "info"));
                MyRibbonWindow.setErr(errMessage);
                return;
            }
            // Both selections must exist; the map provider is checked above, but the current
            // provider is assumed to be selected.
            string mapProvider = (cmbxProvNamesMap.SelectedValue as ProviderBO).Name;
            string curProvider = (cmbxProvNames.SelectedValue as ProviderBO).Name;

            #region Get the map dataset

            // The current dimension and primary-element data is merged and sent along with both
            // provider names; a null result means failure, and errorStr then holds the reason.
            DataSet taxDataSet1 = dgDims.DataContext as DataSet;
            DataSet dimDataSet1 = dgPrimEl.DataContext as DataSet;

            DataSet mergedDataset1 = new DataSet();
            mergedDataset1.Merge(taxDataSet1);
            mergedDataset1.Merge(dimDataSet1);
            ColMapBAL colMapBAL = new ColMapBAL();

            mergedDataset1 = colMapBAL.GetBaseFieldsForProvider(curProvider, mapProvider, mergedDataset1, cmbxForm.SelectedValue.ToString());
            // The copy is taken before primary element rows are removed, so dimensionDataset still holds the
            // dimensions.
            DataSet dimensionDataset = mergedDataset1 == null ? null : mergedDataset1.Copy();
            #endregion

            if (mergedDataset1 == null)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Error retriving dimensions : " + colMapBAL.errorStr, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            else
            {
                //Set the primary elements
                for (int i = 0; i < mergedDataset1.Tables["Element"].Rows.Count; i++)
                {
                    // Keeps rows whose isPrimaryElement is not "0" for the primary-element grid,
                    // removing by index with i-- so no row is skipped.
                    if (mergedDataset1.Tables["Element"].Rows[i]["isPrimaryElement"].ToString() == "0")
                    {
                        mergedDataset1.Tables["Element"].Rows.RemoveAt(i);
                        i--;
                    }
                }

                dgPrimEl.DataContext = null;
                dgPrimEl.DataContext = mergedDataset1;

                // Sorting by isPrimaryElement first, then Label; these descriptions are added on
                // top of any already present.
                dgPrimEl.Items.SortDescriptions.Add(new SortDescription("isPrimaryElement", ListSortDirection.Ascending));
                dgPrimEl.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

                //set the dimensions now
                for (int i = 0; i < dimensionDataset.Tables["Element"].Rows.Count; i++)
                {
                    // The dimension copy keeps rows whose isPrimaryElement is not "1".
                    if (dimensionDataset.Tables["Element"].Rows[i]["isPrimaryElement"].ToString() == "1")
                    {
                        dimensionDataset.Tables["Element"].Rows.RemoveAt(i);
                        i--;
                    }
                }
                dgDims.DataContext = null;
                dgDims.DataContext = dimensionDataset;
                _dsDgDims = dimensionDataset.Copy();
                // Unlike the initial load, this view also lists primary elements marked default,
                // so they get hypercube lookups too.
                DataView dv = new DataView(mergedDataset1.Tables["Element"], "XMLTag <> '' OR isDefault = '1'", "", DataViewRowState.CurrentRows);
                cmbxPrimEl.SelectedIndex = -1;
                cmbxPrimEl.ItemsSource = null;
                cmbxPrimEl.ItemsSource = dv;

                // The hashtables are rebuilt synchronously from the copied mapping, after
                // _dsDgDims is set, because SetHyperCubeAndMappedDimensions reads it.
                _hstHyperCubes = new Hashtable();
                _hstMappedDims = new Hashtable();

                foreach (DataRowView drv in dv)
                {
                    SetHyperCubeAndMappedDimensions(drv["TagName"].ToString(), cmbxForm.SelectedItem.ToString());
                }

                dgDims.Items.SortDescriptions.Add(new SortDescription("isPrimaryElement", ListSortDirection.Ascending));
                dgDims.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

                btnUndoMap.Content = "Undo Map";

                MyRibbonWindow.setErr(null);
            }

            GC.Collect();
            // The copied mapping is unsaved, so leaving the screen now prompts.
            MyRibbonWindow.canMoveAway = false;
        }

        /// <summary>
        /// Toggles between the current mapping and the one held in the PrevVal and PrevVal1
        /// columns, then rebuilds the primary-element list and hypercube data. It does nothing
        /// unless both grids' tables have a PrevVal column.
        /// </summary>
        private void btnUndoMap_Click(object sender, RoutedEventArgs e)
        {
            DataSet tempSetEl = dgPrimEl.DataContext as DataSet;
            DataSet tempSetDim = dgDims.DataContext as DataSet;

            if (tempSetEl.Tables["Element"].Columns.IndexOf("PrevVal") >= 0 && tempSetDim.Tables["Element"].Columns.IndexOf("PrevVal") >= 0)
            {
                string s = string.Empty;
                // Primary elements swap XmlTag and PrevVal, so pressing the button twice restores
                // the tag; for example, tag X with PrevVal Y becomes Y with PrevVal X, then X
                // again.
                foreach (DataRow dr in tempSetEl.Tables["Element"].Rows)
                {
                    s = dr["XmlTag"].ToString();
                    dr["XmlTag"] = dr["PrevVal"].ToString();
                    dr["PrevVal"] = s;
                }
                string s1 = string.Empty;
                // Dimensions swap XmlTag with PrevVal, and isDefault is set from PrevVal1.
                foreach (DataRow dr in tempSetDim.Tables["Element"].Rows)
                {
                    s = dr["XmlTag"].ToString();
                    s1 = dr["PrevVal1"].ToString();
                    dr["XmlTag"] = dr["PrevVal"].ToString();
                    dr["isDefault"] = dr["PrevVal1"].ToString();
                    dr["PrevVal"] = s;
                    dr["PrevVal1"] = s1;
                }

                // The label alternates each time, so it always names the next action.
                if (btnUndoMap.Content.ToString() == "Undo Map")
                    btnUndoMap.Content = "Redo Map";
                else
                    btnUndoMap.Content = "Undo Map";

                // _dsDgDims is replaced with a copy of the grid data so saving and filtering use
                // the swapped values.
                _dsDgDims = tempSetDim.Copy();
                // Same view filter as btnMapProv_Click: primary elements with a tag or marked
                // default.
                DataView dv = new DataView(tempSetEl.Tables["Element"], "XMLTag <> '' OR isDefault = '1'", "", DataViewRowState.CurrentRows);
                cmbxPrimEl.SelectedIndex = -1;
                cmbxPrimEl.ItemsSource = null;
                cmbxPrimEl.ItemsSource = dv;

                _hstHyperCubes = new Hashtable();
                _hstMappedDims = new Hashtable();

                foreach (DataRowView drv in dv)
                {
                    SetHyperCubeAndMappedDimensions(drv["TagName"].ToString(), cmbxForm.SelectedItem.ToString());
                }

                dgDims.Items.SortDescriptions.Add(new SortDescription("isPrimaryElement", ListSortDirection.Ascending));
                dgDims.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

                MyRibbonWindow.canMoveAway = false;
            }
        }

        /// <summary>
        /// When checked, hides headers already used as an XMLTag in the active tab's table; when
        /// unchecked, restores every header from _orCols.
        /// </summary>
        private void chkShowOnVal_Click(object sender, RoutedEventArgs e)
        {
            if (chkShowOnVal.IsChecked.Value)
            {
                // ttDele is the very list bound to lsUplDim, so removals change it in place, and
                // the rebind below makes the ListBox show them.
                List<string> ttDele = lsUplDim.ItemsSource as List<string>;
                
                if (ttDele == null)
                    return;
                DataSet tEl = null;

                // tEl stays null when neither tab is selected.
                if (tbCtrl.SelectedIndex == 0)
                {
                    tEl = dgPrimEl.DataContext as DataSet;
                }
                else if (tbCtrl.SelectedIndex == 1)
                {
                    tEl = dgDims.DataContext as DataSet;
                }

                for (int i = 0; i < ttDele.Count; i++)
                {
                    // Quotes in the header are doubled so the Select filter stays a valid string
                    // literal.
                    DataRow[] drs = tEl.Tables["Element"].Select("XMLTag='" + ttDele[i].Replace("'", "''") + "' ");

                    if (drs.Length > 0)
                    {
                        ttDele.RemoveAt(i);
                        i--;
                    }
                }

                lsUplDim.ItemsSource = null;
                lsUplDim.ItemsSource = ttDele;
            }
            else
            {
                // Without an uploaded file there is nothing to restore; a fresh copy is bound so
                // later removals don't touch _orCols.
                if (_orCols == null)
                    return;
                List<string> thor = new List<string>();
                thor.AddRange(_orCols);
                lsUplDim.ItemsSource = null;
                lsUplDim.ItemsSource = thor;
            }
        }

        /// <summary>
        /// Stores the checkbox state in _filTxmy; turning filtering off binds the grid to _dsDgDims
        /// itself, so later edits go straight into the full set.
        /// </summary>
        private void chkbxEnabFil_Click(object sender, RoutedEventArgs e)
        {
            _filTxmy = chkbxEnabFil.IsChecked.Value;
            if (_filTxmy)
            {
                FilterDimensionDataGrid();
            }
            else
            {
                dgDims.DataContext = _dsDgDims;
            }
        }

        /// <summary>
        /// Grids and the header list follow the control's height minus fixed margins, never below
        /// zero.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            dgDims.Height = Math.Max(0, this.ActualHeight-190);
            dgPrimEl.Height = Math.Max(0, this.ActualHeight - 150);
            lsUplDim.Height = Math.Max(0, this.ActualHeight - 160);
        }

        /// <summary>
        /// DB flow: for the chosen vendor it loads the provider's primary elements and dimensions,
        /// starts the hypercube worker, and fills the header list with the vendor's primary-element
        /// tags from the staging database instead of a file.
        /// </summary>
        private void cmbxVendors_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbxVendors.SelectedIndex < 0)
                return;

            // Shares the handleProviderSelection guard with the provider selector while a refused vendor change is
            // reverted.
            if (!handleProviderSelection)
                return;

            if (!MyRibbonWindow.canMoveAway)
            {
                if (MessageBox.Show("Some changes are uncommited.Confirm change vendor?", "Confirm change vendor", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    handleProviderSelection = false;
                    cmbxVendors.SelectedIndex = vendorSelIndex;
                    handleProviderSelection = true;
                    return;
                }
            }

            // Accepted change; the index is kept for rolling back a later refused change.
            vendorSelIndex = cmbxVendors.SelectedIndex;
            

            spBaseDims.Visibility = Visibility.Visible;

            spUploadDims.Visibility = Visibility.Visible;
            spShowFile.Visibility = Visibility.Collapsed;

            btnSaveDim.Visibility = Visibility.Visible;
            btnSavePrimEl.Visibility = Visibility.Visible;
            btnMapProv.Visibility = Visibility.Visible;
            btnMap.Visibility = Visibility.Visible;


            spDimSave.Visibility = Visibility.Visible;

            dgDimDefault.Visibility = Visibility.Visible;
            dgDimXml.Visibility = Visibility.Visible;
            dgPElXmlTag.Visibility = Visibility.Visible;

            tbCtrl.Visibility = Visibility.Visible;
            // The dimensions tab is hidden for vendors, so only primary elements are mapped here.
            tabDimension.Visibility = Visibility.Collapsed;

            ColMapBAL obj = new ColMapBAL();

            DataSet primElementsData = null;
            DataSet dimensionsData = null;

            dgPElLabel.Width = new DataGridLength(490);
            dgDimLabel.Width = new DataGridLength(490);

            // The vendor is passed as the third argument, so only that vendor's primary-element
            // mappings are loaded.
            primElementsData = obj.GetPrimaryElementsForProvider((cmbxProvNames.SelectedValue as ProviderBO).Name, cmbxForm.SelectedValue.ToString(), cmbxVendors.SelectedItem.ToString());
            dimensionsData = obj.GetDimensionsForProvider((cmbxProvNames.SelectedValue as ProviderBO).Name, cmbxForm.SelectedValue.ToString());

            if (primElementsData == null || dimensionsData == null)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Error retriving elements : " + obj.errorStr, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            else
            {
                dgPrimEl.DataContext = null;
                dgPrimEl.DataContext = primElementsData;
                dgPrimEl.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

                // Same loading sequence as the editable branch of cmbxProvNames_SelectionChanged:
                // bind, build the view, copy to _dsDgDims, then start the worker.
                DataView dv = new DataView(primElementsData.Tables["Element"], "XMLTag<>''", "", DataViewRowState.CurrentRows);
                dv.Sort = "Label";
                cmbxPrimEl.SelectedIndex = -1;
                cmbxPrimEl.ItemsSource = null;
                cmbxPrimEl.ItemsSource = dv;

                _dsDgDims = dimensionsData.Copy();

                Hashtable dict = new Hashtable();
                dict.Add("primEls", dv);
                dict.Add("formName", cmbxForm.SelectedValue.ToString());

                BackgroundWorker _bgw_Txn = new BackgroundWorker();
                _bgw_Txn.DoWork += new DoWorkEventHandler(_bgw_Txn_DoWork);
                _bgw_Txn.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgw_Txn_RunWorkerCompleted);
                _bgw_Txn.RunWorkerAsync(dict);

                dgDims.DataContext = null;
                dgDims.DataContext = dimensionsData;

                dgDims.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

                MyRibbonWindow.setErr(null);
                MyRibbonWindow.setLoading(1, "please wait, reading taxonomy...");
            }

            // The staging tags fill lsUplDim even when loading above failed; they are not copied
            // into _orCols, so unchecking "show only unmapped" restores the last file's headers.
            StagDbBAL sdbal = new StagDbBAL((cmbxForm.SelectedItem).ToString(), (cmbxProvNames.SelectedValue as ProviderBO).Name);
            List<string> allTags = sdbal.GetPrimaryElementDetails(cmbxVendors.SelectedItem.ToString(), false);
            allTags.Sort();
            lsUplDim.ItemsSource = allTags;
        }

        /// <summary>
        /// Converts the chosen worksheet of the uploaded Excel file into a temporary text file,
        /// passing the form's taxonomy element names, then reads its first line as the header list,
        /// as for a text upload.
        /// </summary>
        private void cmbxSheet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmbxSheet.SelectedIndex < 0)
                {
                    return;
                }
                // A provider sheet must be chosen first, because that choice sets the provider
                // mapping this upload is used with.
                if (cmbxProvSheets.SelectedIndex < 0)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Please select provider sheet", "error"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }

                string excel_temp_text = "";
                string excel_filepath = _filePath;
                string nameOfProv = (cmbxProvNames.SelectedValue as ProviderBO).Name.ToString();
                List<string> lstUpCols = null;

                //Create temp file name from excel
                ExcelMappingBAL excelBal = new ExcelMappingBAL();

                // The form's schema path is the taxonomy folder joined with its schema file name.
                FolderPath fp = new FolderPath();
                FormDetails fd = new FormDetails();
                string schemaName = fd.GetSchemaFileName(cmbxForm.SelectedValue.ToString());
                string TaxonomyPath = fp.getPath("Taxonomy", cmbxForm.SelectedValue.ToString());
                string FilePath = TaxonomyPath + schemaName;
                string ns = "{http://www.w3.org/2001/XMLSchema}";
                XDocument doc;
                // A null XmlResolver keeps the reader from fetching external resources referenced
                // by the schema.
                XmlReaderSettings xmlSettings = new XmlReaderSettings();
                xmlSettings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(FilePath, xmlSettings))
                {
                    doc = XDocument.Load(xmlReader);
                }

                // Collects the name attribute of every element declaration in the XML Schema
                // namespace, at any depth.
                List<string> taxElements = doc.Descendants(ns + "element").Select(xele => xele.Attribute("name").Value.ToString()).ToList();
                // An empty return value means the conversion failed; otherwise it is the path of
                // the text file to read.
                excel_temp_text = excelBal.ConvertExcelToTempText(excel_filepath, cmbxForm.SelectedValue.ToString(), cmbxSheet.SelectedValue.ToString(), nameOfProv, taxElements);

                if (excel_temp_text == "")
                {
                    lsUplDim.ItemsSource = null;
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Error in uploding the excel file.", "error"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }

                // ReadFile chooses the separator from the provider's DataSource, so the temporary
                // file is split like any other upload for that provider.
                lstUpCols = ReadFile(excel_temp_text);
                lsUplDim.ItemsSource = null;
                if (lstUpCols != null)
                {
                    lstUpCols.Sort();
                    _orCols = new List<string>();
                    _orCols.AddRange(lstUpCols);
                }
                lsUplDim.ItemsSource = lstUpCols;
                if (lstUpCols != null)
                    MyRibbonWindow.setErr(null);
            }
            catch (Exception)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Error in uploding the excel file.", "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// Checks that the chosen provider sheet has a valid mapping, takes its text provider from
        /// the first mapped column, then loads that text provider's primary elements and dimensions
        /// and starts the hypercube worker.
        /// </summary>
        private void cmbxProvSheets_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmbxProvSheets.SelectedIndex < 0)
                {
                    return;
                }

                //Declare variables
                DataSet primElementsData = null;
                DataSet dimensionsData = null;

                
                ColMapBAL obj = new ColMapBAL();
                // An invalid mapping type stops the process before anything is loaded.
                bool validMap = false;
                ExcelMappingBAL emp = new ExcelMappingBAL();
                //Check if mapping is valid or not.
                validMap = emp.GetExMappingType(cmbxForm.SelectedValue.ToString(), (cmbxProvNames.SelectedValue as ProviderBO).Name, cmbxProvSheets.SelectedValue.ToString());

                if(!validMap)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Mapping for this sheet is not valid.", "error"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }


                // A null list means no entry exists for the sheet; the first entry's textProvider
                // names the provider whose mappings are edited.
                List<ExcelElementCol> lstCols = emp.GetExcelMappingCol(cmbxForm.SelectedValue.ToString(), (cmbxProvNames.SelectedValue as ProviderBO).Name, cmbxProvSheets.SelectedValue.ToString(), "Column");
                
                if (lstCols != null)
                {
                    ExcelElementCol exCol = lstCols[0];
                    string nameOfProvCol = exCol.textProvider;
                    // Kept for btnSave_Click, which saves EXCEL-REPORT mappings under this name.
                    _TextProv = exCol.textProvider;
                    

                    //Make all necessary fields visble.
                    btnUploadFile.Visibility = Visibility.Visible;
                    spBaseDims.Visibility = Visibility.Visible;
                    spUploadDims.Visibility = Visibility.Visible;
                    spShowFile.Visibility = Visibility.Visible;
                    btnSaveDim.Visibility = Visibility.Visible;
                    btnSavePrimEl.Visibility = Visibility.Visible;
                    btnMapProv.Visibility = Visibility.Visible;
                    btnMap.Visibility = Visibility.Visible;
                    

                    spDimSave.Visibility = Visibility.Visible;

                    dgDimDefault.Visibility = Visibility.Visible;
                    dgDimXml.Visibility = Visibility.Visible;
                    dgPElXmlTag.Visibility = Visibility.Visible;

                    tbCtrl.Visibility = Visibility.Visible;

                    dgDims.IsReadOnly = false;
                    // No vendor is passed, and dimensions are editable again after the provider
                    // selection locked them.
                    primElementsData = obj.GetPrimaryElementsForProvider(nameOfProvCol, cmbxForm.SelectedValue.ToString(), "");
                    dimensionsData = obj.GetDimensionsForProvider(nameOfProvCol, cmbxForm.SelectedValue.ToString());

                    if (primElementsData == null || dimensionsData == null)
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Error retriving elements : " + obj.errorStr, "error"));
                        MyRibbonWindow.setErr(errMessage);
                    }
                    else
                    {
                        dgPrimEl.DataContext = null;
                        dgPrimEl.DataContext = primElementsData;
                        dgPrimEl.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

                        // Same sequence as the other loads: only tagged primary elements are
                        // listed, and _dsDgDims is set before the worker that reads it starts.
                        DataView dv = new DataView(primElementsData.Tables["Element"], "XMLTag<>''", "", DataViewRowState.CurrentRows);
                        dv.Sort = "Label";
                        cmbxPrimEl.SelectedIndex = -1;
                        cmbxPrimEl.ItemsSource = null;
                        cmbxPrimEl.ItemsSource = dv;

                        _dsDgDims = dimensionsData.Copy();

                        Hashtable dict = new Hashtable();
                        dict.Add("primEls", dv);
                        dict.Add("formName", cmbxForm.SelectedValue.ToString());

                        BackgroundWorker _bgw_Txn = new BackgroundWorker();
                        _bgw_Txn.DoWork += new DoWorkEventHandler(_bgw_Txn_DoWork);
                        _bgw_Txn.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgw_Txn_RunWorkerCompleted);
                        _bgw_Txn.RunWorkerAsync(dict);

                        dgDims.DataContext = null;
                        dgDims.DataContext = dimensionsData;

                        dgDims.Items.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

                        MyRibbonWindow.setErr(null);
                        MyRibbonWindow.setLoading(1, "please wait, reading taxonomy...");
                    }
                    
                }
                else
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Entry is not present for selected sheet", "error"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
            }
            catch (Exception)
            {
                // Any failure in this handler, including the loads, shows one general message, and
                // nothing is logged.
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Error in mapping process", "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }


        /// <summary>
        /// Search state for the dimension grid: the last text searched and the index of the last
        /// match, in the grid's displayed (sorted) order.
        /// </summary>
        string searchText1 = "";
        int currIdx1 = 0;
        /// <summary>
        /// Finds the next dimension row after the last match whose TagName or Label contains the
        /// search text, ignoring case, then selects it and scrolls to it.
        /// </summary>
        private void btnNext1_Click(object sender, RoutedEventArgs e)
        {
            if (SearchBox1.Text == "")
                return;
            // A new search text resets the index to -1 so the scan starts at the first row.
            if (searchText1 != SearchBox1.Text)
            {
                currIdx1 = -1;
                searchText1 = SearchBox1.Text;
            }

            // Example: rows Cash, Cost and Tax with text "c" match index 0, then 1; the next press
            // finds nothing, keeps Cost selected and shows the message.
            for (int i = currIdx1 + 1; i < dgDims.Items.Count; i++)
            {
                var item = dgDims.Items[i] as DataRowView;
                if ((item["TagName"].ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0) || (item["Label"].ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    currIdx1 = i;
                    dgDims.SelectedIndex = currIdx1;
                    dgDims.ScrollIntoView(item);
                    dgDims.UpdateLayout();

                    return;
                }
            }
            // With no further match the last match is reselected before the message.
            if (currIdx1 >= 0)
            {
                dgDims.SelectedIndex = currIdx1;
                dgDims.UpdateLayout();
            }
            MessageBox.Show("No Item Found below");
            
        }
        /// <summary>
        /// Searches backwards from the row before the last match, using the same matching rule as
        /// btnNext1_Click.
        /// </summary>
        private void btnPrev1_Click(object sender, RoutedEventArgs e)
        {

            if (SearchBox1.Text == "")
                return;
            if (searchText1 != SearchBox1.Text)
            {
                currIdx1 = 1;
                searchText1 = SearchBox1.Text;
            }
            for (int i = currIdx1 - 1; i >= 0; i--)
            {


                var item = dgDims.Items[i] as DataRowView;
                if ((item["TagName"].ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0) || (item["Label"].ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    currIdx1 = i;
                    dgDims.SelectedIndex = currIdx1;
                    dgDims.ScrollIntoView(item);
                    dgDims.UpdateLayout();

                    return;
                }
            }
            if (currIdx1 >= 0)
            {
                dgDims.SelectedIndex = currIdx1;
                dgDims.UpdateLayout();
            }
            MessageBox.Show("No Item Found above");
        }

        /// <summary>
        /// Search state for the primary-element grid, kept apart from the dimension search so each
        /// tab remembers its own position.
        /// </summary>
        string searchText = "";
        int currIdx = 0;
        /// <summary>
        /// Same forward search as btnNext1_Click, applied to dgPrimEl.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (SearchBox.Text == "")
                return;
            if (searchText != SearchBox.Text)
            {
                currIdx = -1;
                searchText = SearchBox.Text;
            }

            for (int i = currIdx + 1; i < dgPrimEl.Items.Count; i++)
            {
                var item = dgPrimEl.Items[i] as DataRowView;
                if ((item["TagName"].ToString().IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0) || (item["Label"].ToString().IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0) )
                {
                    currIdx = i;
                    dgPrimEl.SelectedIndex = currIdx;
                    dgPrimEl.ScrollIntoView(item);
                    dgPrimEl.UpdateLayout();

                    return;
                }
            }
            if (currIdx >= 0)
            {
                dgPrimEl.SelectedIndex = currIdx;
                dgPrimEl.UpdateLayout();
            }
            MessageBox.Show("No Item Found below");
        }
        /// <summary>
        /// Same backward search as btnPrev1_Click, applied to dgPrimEl.
        /// </summary>
        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {

            if (SearchBox.Text == "")
                return;
            if (searchText != SearchBox.Text)
            {
                currIdx = 1;
                searchText = SearchBox.Text;
            }
            for (int i = currIdx - 1; i >= 0; i--)
            {


                var item = dgPrimEl.Items[i] as DataRowView;
                if ((item["TagName"].ToString().IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0) || (item["Label"].ToString().IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    currIdx = i;
                    dgPrimEl.SelectedIndex = currIdx;
                    dgPrimEl.ScrollIntoView(item);
                    dgPrimEl.UpdateLayout();

                    return;
                }
            }
            if (currIdx >= 0)
            {
                dgPrimEl.SelectedIndex = currIdx;
                dgPrimEl.UpdateLayout();
            }
            MessageBox.Show("No Item Found above");
        }
    }
}
