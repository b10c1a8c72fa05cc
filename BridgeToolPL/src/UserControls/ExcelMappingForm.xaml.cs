/*
 * Lets a user map cells or column layouts of an uploaded Excel sheet to reporting elements for a
 * chosen form and provider, then save, reload or delete those mappings through ExcelMappingBAL.
 * Control runs from form selection, which lists only providers whose data source is EXCEL-REPORT,
 * to provider selection, which loads the context and primary-element lists on a BackgroundWorker,
 * then to file upload and sheet selection, which fill either the cell grid or the column grid
 * depending on the active tab. On the cell tab, selected grid cells become CellPos row and column
 * pairs, and FillList copies the shared input fields into one ExcelElement per cell before saving;
 * the column tab saves a single ExcelElementCol. Long lists are shown 1000 items at a time, with
 * lastRan and lastPrimRan marking the end of the visible page, and MyRibbonWindow.canMoveAway is
 * cleared when an element is added, so a later form change asks for confirmation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using System.Windows.Media;
using BridgeTool.BAL;
using BridgeTool.BO;


namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for ExcelMappingForm.xaml
    /// </summary>
    public partial class ExcelMappingForm : UserControl
    {
        #region DeclaredVariable

        /// <summary>
        /// One message list shared by every handler: each report clears it, adds one ErrorDispObj
        /// tagged "error" or "info", and passes the same list to MyRibbonWindow.setErr.
        /// </summary>
        List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        /// <summary>
        /// Full path of the workbook picked in btnUpload_Click; cmbxSheetName_SelectionChanged
        /// reads it again to load sheet data, so it must be set before a sheet can be chosen.
        /// </summary>
        string Filepath = "";
        /// <summary>
        /// Index of the last form change the user accepted in cmbxForm_SelectionChanged; a
        /// cancelled change puts the combo box back to this index.
        /// </summary>
        Int32 formSelIdx = -1;
        bool handleFormSelection = true;
        /// <summary>
        /// Number of context items up to the end of the page shown in cmbxContext, i.e. the
        /// exclusive end index of the visible 1000-item range of _lCtxs. With 2500 contexts it
        /// reads 1000, 2000 and then 2500 as the user pages forward.
        /// </summary>
        int lastRan = 0;
        /// <summary>
        /// Exclusive end index of the visible page of _lPrimEle in cmbxPrimary, kept the same way
        /// as lastRan.
        /// </summary>
        int lastPrimRan = 0;
        /// <summary>
        /// Full context list for the selected form and provider. The background worker fills it,
        /// and the completion handler and the paging buttons slice it into pages.
        /// </summary>
        List<BridgeTool.BAL.ContextListBO> _lCtxs = null;
        /// <summary>
        /// Assigned the same list object as _lCtxs in bgw_filCtx_DoWork, so both fields refer to
        /// one list and not to copies; _lPrimEleCol is set the same way from _lPrimEle.
        /// </summary>
        List<BridgeTool.BAL.ContextListBO> _lCtxsCol = null;
        List<string> _lPrimEle = null;
        List<string> _lPrimEleCol = null;
        /// <summary>
        /// Names returned by ExcelMappingBAL.NotAdded after a cell save; a non-empty list is shown
        /// to the user in an ErrorMessageBox.
        /// </summary>
        List<string> NotAdded = new List<string>();
        public static string UserAccessLevel = "Admin|BA";
 #endregion

        /// <summary>
        /// Loads the multiplier, unit and form lists into their combo boxes. Administrators get
        /// every form from ProviderBAL, and other users get only the forms loginBO returns for
        /// them.
        /// </summary>
        public ExcelMappingForm()
        {
            try
            {   
                   InitializeComponent();
                    ProviderBAL provBAL = new ProviderBAL();
                    cmbxScale.ItemsSource= provBAL.GetMultipliers();


                    ExcelMappingBAL colBAL = new ExcelMappingBAL();
                    cmbxUnit.ItemsSource = colBAL.GetUnitList();


                    if (BridgeTool.BO.loginBO.IsAdmin())
                    {
                        
                        cmbxForm.ItemsSource = provBAL.GetForms();
                    }
                    else
                    {
                      
                        cmbxForm.ItemsSource = BridgeTool.BO.loginBO.GetFormsForBA();
                    }
                    // A successful load clears any message left in the ribbon window by an earlier
                    // screen.
                    MyRibbonWindow.setErr(null);
               
          
            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
             // Set after the try/catch, so a newly opened form counts as having no pending changes
             // even when loading the lists failed.
             MyRibbonWindow.canMoveAway = true;
        }

        /// <summary>
        /// Lets the user pick a workbook, stores its path and lists its sheet names in
        /// cmbxSheetName. Choosing a sheet there is what loads the grid data.
        /// </summary>
        private void btnUpload_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog open = new Microsoft.Win32.OpenFileDialog();
            open.ShowDialog();

            ExcelMappingBAL colBAL = new ExcelMappingBAL();


            // A cancelled dialog leaves FileName empty, so nothing changes and the earlier path
            // and sheet list stay in place.
            if (open.FileName != "")
            {
                Filepath = open.FileName;

                List<string> lSheetname = colBAL.GetSheetNames(Filepath);

          
                 // The source is cleared before the new list is assigned, so the combo box drops
                 // the previous workbook's sheets and any selection made among them.
                 cmbxSheetName.ItemsSource = null;

                cmbxSheetName.ItemsSource = lSheetname;

                txtPath.Text = open.FileName;

                lblMsg.Content = "";
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("SheetName Added Successfully", "info"));

                label1.Visibility = System.Windows.Visibility.Visible;
                cmbxSheetName.Visibility = System.Windows.Visibility.Visible;

                MyRibbonWindow.setErr(errMessage);
            }
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        { 


        }

        /// <summary>
        /// Handles a change of form. When unsaved additions exist it asks for confirmation, and
        /// after a confirmed change it reloads the provider combo box with the form's EXCEL-REPORT
        /// providers.
        /// </summary>
        private void cmbxForm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmbxForm.SelectedIndex < 0) return;
                // handleFormSelection is false only while the selection is being reset below. This stops the reset
                // from running this handler again and showing the confirmation a second time.
                if (!handleFormSelection) return;
                // canMoveAway is false only after AddSelectedContext or AddSelectedPrimary has
                // added an element, so the prompt appears only when the current mapping holds
                // unsaved input.
                if (!MyRibbonWindow.canMoveAway)
                {  if( MessageBox.Show("Some changes are uncommited.Confirm change provider?",
                "Confirm change provider",MessageBoxButton.YesNo ,MessageBoxImage.Question)==MessageBoxResult.No)
                   {
                       handleFormSelection = false;
                       // formSelIdx holds the last form choice the user confirmed, so cancelling
                       // restores that form. It is -1 before any choice, which clears the
                       // selection.
                       cmbxForm.SelectedIndex = formSelIdx;  
                       handleFormSelection = true;
                       return;
                   }
                }
                formSelIdx = cmbxForm.SelectedIndex;

                ProviderBAL provBAL = new ProviderBAL();
                List<ProviderBO> lProviders = provBAL.GetProviderLists(cmbxForm.SelectedValue.ToString());
                // Filters the list in place. After a RemoveAt the later items shift down one
                // place, so i is stepped back to test the item that moved into slot i; for EXCEL,
                // X, X, EXCEL both X entries go and two providers remain.
                for (int i = 0; i < lProviders.Count; i++)
                {
                    if (lProviders[i].DataSource != "EXCEL-REPORT")
                    { lProviders.RemoveAt(i); i--; }
                }
                if (lProviders == null)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(provBAL.errorStr, "error"));
                    MyRibbonWindow.setErr(errMessage);
                }
                else
                {   cmbxProvNames.ItemsSource = lProviders;
                    // No provider is preselected, so the provider handler, and with it the loading
                    // of contexts, runs only when the user picks one.
                    cmbxProvNames.SelectedIndex = -1;
                    spCbxVendors.Visibility = System.Windows.Visibility.Hidden;
                    MyRibbonWindow.setErr(null);
                }
            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            MyRibbonWindow.canMoveAway = true;
        }

        /// <summary>
        /// Shows the upload controls and starts a BackgroundWorker that loads the contexts and
        /// primary elements of the chosen form and provider. The selection values are copied into a
        /// Hashtable first, because the worker should not read controls from its own thread.
        /// </summary>
        private void cmbxProvNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmbxProvNames.SelectedIndex < 0) return;

                txtPath.Visibility = System.Windows.Visibility.Visible;
                btnUpload.Visibility = System.Windows.Visibility.Visible;

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bgw_filCtx_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_filCtx_RunWorkerCompleted);
                Hashtable ht = new Hashtable();
                ht.Add("formName", cmbxForm.SelectedValue.ToString());
                ht.Add("provName", (cmbxProvNames.SelectedItem as BridgeTool.BAL.ProviderBO).Name);
                // The vendor name is always empty here; DoWork reads it, but the BAL calls there
                // are passed an empty string anyway.
                ht.Add("vendorName", "");
                bw.RunWorkerAsync(ht);

            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            MyRibbonWindow.canMoveAway = true;
        }

        /// <summary>
        /// Runs on a worker thread: loads contexts and element tags into shared fields and reports
        /// success as an empty Result or failure as "error" followed by the exception text. It
        /// touches no controls; bgw_filCtx_RunWorkerCompleted binds the fields afterwards.
        /// </summary>
        void bgw_filCtx_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Hashtable ht = e.Argument as Hashtable;
                string formname = ht["formName"].ToString();
                string provName = ht["provName"].ToString();
                string vendorName = ht["vendorName"].ToString();
               ExcelMappingBAL provBAL = new ExcelMappingBAL();
               _lCtxs = provBAL.GetExcelContexts(provName, formname,"");
               _lPrimEle = provBAL.GetExcelElementTags(provName, formname, "");
               _lCtxsCol = _lCtxs;
               _lPrimEleCol = _lPrimEle;
                e.Result = "";
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so RunWorkerCompleted always gets a string Result
                // and tells failure apart by the "error" text.
                e.Result = "error" + ex.Message;
            }
        }
        /// <summary>
        /// Raised by the BackgroundWorker on the UI thread once loading ends. On an error result
        /// the lists are left unbound; otherwise primary elements and contexts are bound, first
        /// pages only when a list has more than 1000 entries. Both branches then stop the loading
        /// indicator.
        /// </summary>
        void bgw_filCtx_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result.ToString().Contains("error"))
            {
            }
            else
            {
                if (_lPrimEle != null)
                {
                    // Only the first 1000 elements are bound, so the combo box never holds more
                    // than one page; btnNext_Click and btnPrev_Click move through the rest.
                    if (_lPrimEle.Count > 1000)
                    {
                        spPage.Visibility = System.Windows.Visibility.Visible;
                        // A newly loaded provider always starts from the first page.
                        cmbxPrimary.ItemsSource = _lPrimEle.GetRange(0, 1000);
                        lastPrimRan = 1000;
                        pgNo.Content = 1;
                        // Total pages is the count divided by the page size, rounded up: 2500
                        // elements give 2.5, shown as 3. The context list below writes the same
                        // pgNo and totPg labels.
                        totPg.Content =  Math.Ceiling( _lPrimEle.Count / 1000D).ToString();
                    }
                    else
                    {
                        spPage.Visibility = System.Windows.Visibility.Visible;
                        cmbxPrimary.ItemsSource = _lPrimEle;
                        lastPrimRan = _lPrimEle.Count;
                       
                    }
                }

                if (_lCtxs != null)
                {
                    // Group and sort descriptions remain on the Items view from the previous
                    // provider, so they are cleared before being added again; otherwise every
                    // provider change would stack one more grouping.
                    cmbxContext.Items.GroupDescriptions.Clear();
                    cmbxContext.Items.SortDescriptions.Clear();
                    cmbxContext.Items.GroupDescriptions.Add(new PropertyGroupDescription("DimensionVal"));
                    // The paged branch groups contexts by dimension without sorting them; only the
                    // single-page branch also sorts by dimension and then by domain value.
                    if (_lCtxs.Count > 1000)
                    {
                        spContext.Visibility = System.Windows.Visibility.Visible;
                        cmbxContext.ItemsSource = _lCtxs.GetRange(0, 1000);
                        lastRan = 1000;
                        pgNo.Content = 1;
                        totPg.Content = Math.Ceiling( _lCtxs.Count / 1000D).ToString();
                    }
                    else
                    {
                        cmbxContext.ItemsSource = _lCtxs;
                        lastRan = _lCtxs.Count;
                        spContext.Visibility = System.Windows.Visibility.Visible;
                        cmbxContext.Items.SortDescriptions.Add(new SortDescription("DimensionVal", ListSortDirection.Ascending));
                        cmbxContext.Items.SortDescriptions.Add(new SortDescription("DomainValue", ListSortDirection.Ascending));
                    }
                }
            }
            MyRibbonWindow.setLoading(0, "");
            // Forces a collection once the previous provider's large lists have been replaced.
            GC.Collect();
        }

        /// <summary>
        /// Opens the panel for picking a primary element with nothing selected, so an Add press
        /// does nothing until the user chooses an item.
        /// </summary>
        private void btnAssign_Click(object sender, RoutedEventArgs e)
        {
            stkPnlAddPrimary.Visibility = System.Windows.Visibility.Visible;
            cmbxPrimary.SelectedIndex = -1;
           
        }

        private void btnadd_Click(object sender, RoutedEventArgs e)
        {
            stkPnlAddContext.Visibility = System.Windows.Visibility.Visible;
            cmbxContext.SelectedIndex = -1;
        }

        /// <summary>
        /// Removes selected dimension-domain entries one at a time. Each removal changes
        /// SelectedItems, so the loop keeps taking the first selected item until none are left
        /// rather than iterating a collection that is changing.
        /// </summary>
        private void btnremove_Click(object sender, RoutedEventArgs e)
        {
            while (lstDimDom.SelectedItems.Count > 0)
            {
                lstDimDom.Items.Remove(lstDimDom.SelectedItems[0]);
            }
        }

        /// <summary>
        /// Saves the cell mapping: validates, turns each selected grid cell into an ExcelElement
        /// with the shared inputs, builds a DataSet through the BAL and saves it in "Cell" mode for
        /// the form, provider and sheet. On success it reports elements the BAL did not add and
        /// clears the inputs.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When validation fails, ValidateProvider has already put the reason in lblMsg,
                // and the else branch below shows that text as the error.
                if (ValidateProvider() )
                {
                    ExcelMappingBAL ibx = new ExcelMappingBAL();
                    DataSet ds = new DataSet();
                    List<CellPos> lCell = GetCellList();
                    List<ExcelElement> lEE = FillList(lCell);
                    // FillList returns null only if building its list itself failed; in that case
                    // the save ends without any message.
                    if (lEE == null)
                    {
                        return;
                    }
                    ds = ibx.GetdsExMap(lEE);
                    string txtProv = (cmbxProvNames.SelectedValue as ProviderBO).Name;
                    string sheetName = cmbxSheetName.SelectedValue.ToString();

                    bool b = ibx.SaveExcelMapping (ds,cmbxForm.SelectedValue.ToString(), txtProv,sheetName,"Cell");
                    if (!b)
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj(ibx.errorStr, "error"));
                        MyRibbonWindow.setErr(errMessage);
                    }
                    else
                    {
                         // NotAdded is read only after a successful save, and the entries are
                         // joined one per line into the message box text.
                         NotAdded = ibx.NotAdded;
                         if (NotAdded.Count > 0)
                         {   ErrorMessageBox excelnotadded = new ErrorMessageBox();
                             excelnotadded.excelFile = "NotAdded";
                             excelnotadded.txtMessage.Text = "";
                             excelnotadded.txtMessage.Text += "\n Elements Not Added:-\n";
                             excelnotadded.txtMessage.Text += string.Join("\n", NotAdded.ToArray());
                             excelnotadded.Show();
                         }
                        // Inputs are cleared after a successful save; the grid selection and the
                        // loaded sheet stay, so the next cells can be mapped straight away.
                        ClearData();
                        lblMsg.Content = "";
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Mapping saved successfully", "info"));
                        MyRibbonWindow.setErr(errMessage);
                    }
                }
                else
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(lblMsg.Content.ToString(), "error"));
                    MyRibbonWindow.setErr(errMessage);
                }
            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// Loads the saved column layout for the selected form, provider and sheet into the
        /// column-tab text boxes, clearing them first so a sheet with no saved layout shows empty
        /// fields.
        /// </summary>
        private void setColList()
        {
            try
            {
                ClearColData();
                ExcelMappingBAL ibx = new ExcelMappingBAL();
                string txtProv = (cmbxProvNames.SelectedValue as ProviderBO).Name;
                string sheetName = cmbxSheetName.SelectedValue.ToString();
                List<ExcelElementCol> lEE = ibx.GetExcelMappingCol(cmbxForm.SelectedValue.ToString(), txtProv, sheetName, "Column");
                // Each entry overwrites the same text boxes, so when the BAL returns more than one
                // entry the last one is what the user sees.
                foreach (ExcelElementCol EE in lEE)
                {
                    txtCols.Text = EE.cols;
                    txtHeaderRw.Text = EE.headerrow;
                    txtStartRw.Text = EE.startrow;
                    txtSym.Text = EE.endsymbol;
                    txtSysCol.Text = EE.endsymcol;
                }

            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// Reloads the saved cell mapping of the selected grid cells into the input fields. It
        /// clears the fields first, so anything typed but not saved is lost whenever this runs.
        /// </summary>
        private void SetList()
        {
            try
            {

                ClearData();
                ExcelMappingBAL ibx = new ExcelMappingBAL();
                List<CellPos> lCell = GetCellList();
                string txtProv = (cmbxProvNames.SelectedValue as ProviderBO).Name;
                string sheetName = cmbxSheetName.SelectedValue.ToString();
                List<ExcelElement> lEE = ibx.GetExcelMapping(cmbxForm.SelectedValue.ToString(), txtProv, sheetName, lCell,true,"Cell");
            

                // Every entry writes the same primary-element, scale, unit and date fields, so
                // with several cells selected the last entry's values stay visible;
                // dimension-domain pairs are merged instead.
                foreach (ExcelElement EE in lEE)
                {
                        txtPrimaryElement.Text = EE.PrimEle.ToString();
                        cmbxScale.Text = EE.Muliplier.ToString();
                        cmbxUnit.Text = EE.Unit.ToString();
                        String[] FromDate;
                        String[] ToDate;

                        // Saved dates are stored as year:month:day joined by colons, the format
                        // FillList writes, and are split back into the three text boxes; an empty
                        // stored date leaves the boxes cleared.
                        if (EE.FromDate.ToString() != "")
                        {
                            string fromDate = EE.FromDate.ToString();
                            FromDate = null;
                            FromDate = fromDate.Split(':');
                            txtFroyr.Text = FromDate[0].ToString();
                            txtFromMth.Text = FromDate[1].ToString();
                            txtFromDys.Text = FromDate[2].ToString();
                        }
                        if (EE.Todate.ToString() != "")
                        {
                            string ToDates = EE.Todate.ToString();
                            ToDate = null;
                            ToDate = ToDates.Split(':');
                            txtToyr.Text = ToDate[0].ToString();
                            txtToMth.Text = ToDate[1].ToString();
                            txtTodys.Text = ToDate[2].ToString();
                        }
                        // A pair is added only if its Dimension-Domain text is not in the list box
                        // yet, so cells sharing a pair show it once.
                        foreach (DimensionDomain DM in EE.Dimdom)
                        {
                            Boolean found = false;
                            foreach (var t1 in lstDimDom.Items)
                            {
                                if (DM.Dimension + "-" + DM.Domain == t1.ToString())
                                {
                                    found = true;
                                }
                            }
                            if (!found)
                            {
                                lstDimDom.Items.Add(DM.Dimension + "-" + DM.Domain);
                            }
                        }
                    }
                
            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                // The error shown is the current lblMsg text and not the exception message; the
                // exception itself goes to ErrorLog.
                errMessage.Add(new ErrorDispObj(lblMsg.Content.ToString(), "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

       
        /// <summary>
        /// Turns each selected grid cell into a CellPos holding a 1-based row number and the column
        /// header text, the keys the BAL uses to find a cell mapping. An empty selection gives an
        /// empty list.
        /// </summary>
        private List<CellPos> GetCellList()
        {
            List<CellPos> lCell = null;
        
            try
            {
                lCell = new List<CellPos>();
                if (dgList.SelectedCells.Count > 0)
                {
                   
                    foreach (DataGridCellInfo cell in dgList.SelectedCells)
                    {

                        dgList.Items.IndexOf(cell);
                        CellPos cp = new CellPos();
                   
                        // The cell's content element is looked up so that its parent DataGridCell
                        // can be reached; the row is then found from that cell.
                        FrameworkElement c = cell.Column.GetCellContent(cell.Item);
                        DataGridCell g = (DataGridCell)c.Parent;

                        // RowDataItem is a non-public property of the toolkit DataGridCell, read
                        // by reflection to get the row's data item. If the property cannot be
                        // read, the exception is caught below and the cells collected so far are
                        // returned.
                        PropertyInfo d = g.GetType().GetProperty("RowDataItem", BindingFlags.Instance | BindingFlags.NonPublic);

                        Microsoft.Windows.Controls.DataGrid dataGrid = GetDataGridFromChild(g);
                        // The row's index in the grid items plus one gives a 1-based row number,
                        // matching the row headers set in dgList_LoadingRow: the third data row is
                        // stored as "3".
                        cp.Rowno = Convert.ToString(dataGrid.Items.IndexOf(d.GetValue(g, null)) + 1);
                        // The column is identified by its header text, i.e. the sheet's column
                        // name as bound from the DataTable, not by a numeric position.
                        cp.Colno = cell.Column.Header.ToString();
                   
                        lCell.Add(cp);
                    }
                }
                return lCell;
            }
            catch (Exception)
            {
                return lCell;
            }
        }
        /// <summary>
        /// Climbs the visual tree one parent at a time until the parent is a
        /// Microsoft.Windows.Controls.DataGrid and returns that grid; reaching the tree root first
        /// throws NullReferenceException.
        /// </summary>
        public static Microsoft.Windows.Controls.DataGrid GetDataGridFromChild(DependencyObject dataGridPart)
        { 
            //  Walk the visual tree to get the parent(DataGrid)    
            // of this control 
            if (VisualTreeHelper.GetParent(dataGridPart) == null)
            { 
                // If our visual tree hierarchy did not lead us  
                // to a DataGrid, then inform the user with 
                // an exception 
                throw new NullReferenceException("Control is null.");
            }
           
            // Determine whether we've reached a DataGrid control 
            if (VisualTreeHelper.GetParent(dataGridPart) is Microsoft.Windows.Controls.DataGrid)
            { 
                // Return the DataGrid 
                return (Microsoft.Windows.Controls.DataGrid)VisualTreeHelper.GetParent(dataGridPart); 
            }
            else 
            { 
                // Keep getting the parent of the control until 
                // we arrive to the DataGrid 
                return GetDataGridFromChild(VisualTreeHelper.GetParent(dataGridPart)); 
            }
        }

        /// <summary>
        /// Builds one ExcelElement per selected cell, each carrying that cell's row and column plus
        /// the same primary element, dimension-domain pairs, multiplier, dates and unit from the
        /// shared inputs. Selecting four cells therefore saves four mappings with the same element
        /// data.
        /// </summary>
        private List<ExcelElement> FillList(List<CellPos> Cells)
        {
            List<ExcelElement> lEE = null;
            try
            {
                lEE = new List<ExcelElement>();

                foreach (CellPos p in Cells)
                {
                    ExcelElement EE = new ExcelElement();

                    List<DimensionDomain> ldm = new List<DimensionDomain>();

                    // The list box entries are the "Dimension-Domain" strings written by
                    // AddSelectedContext and SetList, so splitting on '-' gives the dimension in
                    // part 0 and the domain in part 1.
                    foreach (var item in lstDimDom.Items)
                    {

                        string entry = "";
                        string[] dmn = null;
                        DimensionDomain dimDom = new DimensionDomain();
                        entry = (string)item;
                        dmn = entry.Split('-');
                        dimDom.Dimension = dmn[0].ToString();
                        dimDom.Domain = dmn[1].ToString();
                        ldm.Add(dimDom);
                    }

                    EE.Dimdom = ldm;

                    EE.PrimEle = txtPrimaryElement.Text;
                    EE.Colno = p.Colno;
                    EE.Rowno = p.Rowno;
                    // An unselected combo box is saved as an empty string rather than null; the
                    // unit below is handled the same way.
                    if (cmbxScale.SelectedIndex > -1)
                    EE.Muliplier = cmbxScale.SelectedValue.ToString();
                    else
                    EE.Muliplier = "";

                    // A date is stored only when year, month and day are all filled in, as the
                    // three values joined by colons; any blank part saves an empty date.
                    if (txtFroyr.Text != "" && txtFromMth.Text != "" && txtFromDys.Text != "")
                    {
                        EE.FromDate = txtFroyr.Text + ":" + txtFromMth.Text + ":" + txtFromDys.Text;
                    }
                    else
                    {
                        EE.FromDate = "";
                    }
                    if (txtToyr.Text != "" && txtToMth.Text != "" && txtTodys.Text != "")
                    {
                        EE.Todate = txtToyr.Text + ":" + txtToMth.Text + ":" + txtTodys.Text;
                    }
                    else
                    {
                        EE.Todate = "";
                    }
                    if (cmbxUnit.SelectedIndex > -1)
                        EE.Unit = cmbxUnit.SelectedValue.ToString();
                    else
                        EE.Unit = "";
                    lEE.Add(EE);
                }

                return lEE;
            }
            catch (Exception)
            {
                return lEE;
            }
        }

        private void dtSelectedDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Loads the chosen sheet into the grid of the active tab: tab 0 shows it in the cell grid,
        /// any other tab in the column grid, which also loads the saved column layout for that
        /// sheet.
        /// </summary>
        private void cmbxSheetName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbxSheetName.SelectedIndex < 0) return;
            ExcelMappingBAL colBAL = new ExcelMappingBAL();
            DataSet ds = new DataSet();
            // Reads the sheet from the workbook path stored by btnUpload_Click.
            ds = colBAL.GetExcelFileData(Filepath, cmbxSheetName.SelectedValue.ToString());
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (tbCtrl.SelectedIndex == 0)
                    {
                        dgList.ItemsSource = ds.Tables[0].DefaultView;
                        groupBox1.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {   
                        dgColList.ItemsSource = ds.Tables[0].DefaultView;
                        groupBox2.Visibility = System.Windows.Visibility.Visible;
                        // setColList reads the selected sheet name, so it runs only after the
                        // sheet is chosen and the column grid is bound.
                        setColList();
                    }
                }
            }
            else
            {
                dgList.ItemsSource = null;
            }
        }

        /// <summary>
        /// Checks that the cell-mapping inputs can be saved and leaves the failure reason in
        /// lblMsg, which btnSave_Click shows. The checks run in order and the first failure wins.
        /// </summary>
        private Boolean ValidateProvider()
        {
            if (cmbxSheetName.SelectedIndex < 0)
            {
                lblMsg.Content = "Please select sheet name for mapping.";
                return false;
            }
            // Saving is blocked when no grid cell is selected (the grid selects cells, not rows).
            if (dgList.SelectedCells.Count == 0)
            {
                lblMsg.Content = "Please select atleast one grid cell for mapping.";
                return false;
            }

            // All four inputs must be empty for the mapping to be refused; one primary element,
            // one pair, one scale or one unit is enough to pass.
            if (txtPrimaryElement.Text == "" && lstDimDom.Items.Count < 1 && cmbxScale.SelectedIndex < 1 && cmbxUnit.SelectedIndex <1)
            {
                lblMsg.Content = "Please enter atleast one element for mapping.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the column-layout inputs in order and stops at the first empty field, leaving its
        /// message in lblMsg for btnSaveCol_Click to show.
        /// </summary>
        private Boolean ValidateExcelMapping()
        {
            if (cmbxSheetName.SelectedIndex < 0)
            {
                lblMsg.Content = "Please select sheet name for mapping.";
                return false;
            }

            if (txtStartRw.Text == "")
            {
                lblMsg.Content = "Please enter start row for excel sheet.";
                return false;
            }
            if (txtHeaderRw.Text == "")
            {
                lblMsg.Content = "Please enter header row for excel sheet.";
                return false;
            }
            if (txtSym.Text == "")
            {
                lblMsg.Content = "Please enter end symbol for excel sheet data.";
                return false;
            }
            if (txtSysCol.Text == "")
            {
                lblMsg.Content = "Please enter end symbol column for excel sheet data.";
                return false;
            }
            if (txtCols.Text == "")
            {
                lblMsg.Content = "Please enter end symbol column for excel sheet data.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows the previous 1000 contexts. Nothing happens on the first page, where lastRan is
        /// 1000 or less.
        /// </summary>
        private void btnPrevCon_Click(object sender, RoutedEventArgs e)
        {
            if (lastRan <= 1000) return;
            
            cmbxContext.ItemsSource = null;
            // On the last page lastRan equals the list count and the page may be short. Dropping
            // the remainder gives the start of that page, and the page before it is shown: with
            // 2500 items, 2500 - 500 = 2000, so items 1000 to 1999 are shown.
            if (lastRan == _lCtxs.Count)
            {
                lastRan = lastRan - (lastRan % 1000);
                cmbxContext.ItemsSource =_lCtxs.GetRange(lastRan - 1000, 1000);
            }
            else
            {
                // On a full page, lastRan first goes back by one page and the 1000 items ending
                // there are shown: from 2000 it becomes 1000 and items 0 to 999 are shown.
                lastRan = lastRan - 1000;
                cmbxContext.ItemsSource = _lCtxs.GetRange(lastRan - 1000, 1000);
            }
         
            // The page number comes from the end index rounded up, so lastRan 1000 is page 1 and
            // lastRan 2500 is page 3.
            pgNo.Content = Math.Ceiling(lastRan / 1000D).ToString();
        }

        /// <summary>
        /// Shows the next 1000 contexts, or the shorter remainder on the last page, and moves
        /// lastRan to the new page's end. With 2500 items, going forward from 2000 shows items 2000
        /// to 2499 and sets lastRan to 2500.
        /// </summary>
        private void btnConNext_Click(object sender, RoutedEventArgs e)
        {
            if (lastRan >= _lCtxs.Count) return;
            cmbxContext.ItemsSource = null;
            if (lastRan + 1000 > _lCtxs.Count)
            {
                cmbxContext.ItemsSource = _lCtxs.GetRange(lastRan, _lCtxs.Count - lastRan);
                lastRan = _lCtxs.Count;
            }
            else
            {
                cmbxContext.ItemsSource = _lCtxs.GetRange(lastRan, 1000);
                lastRan = lastRan + 1000;
            }
            pgNo.Content = Math.Ceiling(lastRan / 1000D).ToString();
        
        }

       
        /// <summary>
        /// Double-clicking a context adds it at once, the same as pressing Add in the context
        /// panel.
        /// </summary>
        private void cmbxContext_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                AddSelectedContext();

            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        private void cmbxPrimary_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                AddSelectedPrimary();
            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// The Add and close buttons of the primary panel share this handler and are told apart by
        /// their Content text; any text other than "Add" closes the panel.
        /// </summary>
        private void btnPrimary_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string buttonText = (sender as System.Windows.Controls.Button).Content.ToString();
                if (buttonText == "Add")
                {
                    AddSelectedPrimary();
                }
                else
                {
                    stkPnlAddPrimary.Visibility = System.Windows.Visibility.Hidden;
                    MyRibbonWindow.setErr(null);
                }
            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        private void btnContext_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string buttonText = (sender as System.Windows.Controls.Button).Content.ToString();
                if (buttonText == "Add")
                {
                    AddSelectedContext();
                }
                else
                {
                    stkPnlAddContext.Visibility = System.Windows.Visibility.Hidden;
                    MyRibbonWindow.setErr(null);
                }
            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        private void btnContextClose_Click(object sender, RoutedEventArgs e)
        {
            stkPnlAddContext.Visibility = System.Windows.Visibility.Hidden;
            MyRibbonWindow.setErr(null);
        }

        private void btnPrimClose_Click(object sender, RoutedEventArgs e)
        {
            stkPnlAddPrimary.Visibility = System.Windows.Visibility.Hidden;
            MyRibbonWindow.setErr(null);
        }

        /// <summary>
        /// Adds the selected context to the list box as "DimensionVal-DomainValue". A pair already
        /// listed is refused with a message, so every entry stays unique.
        /// </summary>
        private void AddSelectedContext()
        {
            if (cmbxContext.SelectedIndex > -1)
            {
                string domainValue = (cmbxContext.SelectedValue as BridgeTool.BAL.ContextListBO).DomainValue;
                string dimensionVal = (cmbxContext.SelectedValue as BridgeTool.BAL.ContextListBO).DimensionVal;
                foreach (var item in lstDimDom.Items)
                {
                    if (dimensionVal + "-" + domainValue == item.ToString())
                    {
                        MessageBox.Show("Selected dimension-domain combination already exists in listbox");
                        return;
                    }

                }
                lstDimDom.Items.Add(dimensionVal + "-" + domainValue);
                MyRibbonWindow.setErr(null);
                // Marks the screen as changed, which makes cmbxForm_SelectionChanged ask before
                // switching forms.
                MyRibbonWindow.canMoveAway = false;
            }
            else
                MyRibbonWindow.setErr(null);
        }

        /// <summary>
        /// Copies the selected primary element into txtPrimaryElement, replacing any earlier one,
        /// since a mapping holds only one primary element. It then closes the panel and marks the
        /// screen as changed.
        /// </summary>
        private void AddSelectedPrimary()
        {
            if (cmbxPrimary.SelectedIndex > -1)
            {
                txtPrimaryElement.Text = cmbxPrimary.SelectedValue.ToString();
                stkPnlAddPrimary.Visibility = System.Windows.Visibility.Hidden;
                MyRibbonWindow.setErr(null);
                MyRibbonWindow.canMoveAway = false;
            }
            else
                MyRibbonWindow.setErr(null);
        }

        /// <summary>
        /// Pages the primary element list backwards using the same end-index steps as
        /// btnPrevCon_Click, but on lastPrimRan and _lPrimEle.
        /// </summary>
        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            if (lastPrimRan <= 1000) return;

            cmbxPrimary.ItemsSource = null;
            if (lastPrimRan == _lPrimEle.Count)
            {
                lastPrimRan = lastPrimRan - (lastPrimRan % 1000);
                cmbxPrimary.ItemsSource = _lPrimEle.GetRange(lastPrimRan - 1000, 1000);
            }
            else
            {
                lastPrimRan = lastPrimRan - 1000;
                cmbxPrimary.ItemsSource = _lPrimEle.GetRange(lastPrimRan - 1000, 1000);
            }

            pgNo.Content = Math.Ceiling(lastPrimRan / 1000D).ToString();
        }

        /// <summary>
        /// Pages the primary element list forwards, showing the short remainder on the last page
        /// the same way as btnConNext_Click.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (lastPrimRan == _lPrimEle.Count) return;
            cmbxPrimary.ItemsSource = null;
            if (lastPrimRan + 1000 > _lPrimEle.Count)
            {
                cmbxPrimary.ItemsSource = _lPrimEle.GetRange(lastPrimRan, _lPrimEle.Count - lastPrimRan);
                lastPrimRan = _lPrimEle.Count;
            }
            else
            {
                cmbxPrimary.ItemsSource = _lPrimEle.GetRange(lastPrimRan, 1000);
                lastPrimRan = lastPrimRan + 1000;
            }
            pgNo.Content = Math.Ceiling(lastPrimRan / 1000D).ToString();
        }

        /// <summary>
        /// Row headers are numbered from 1 so that they match the row numbers GetCellList stores
        /// for a mapping.
        /// </summary>
        private void dgList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearData();
        }

        /// <summary>
        /// Resets the cell-mapping inputs (element, pairs, unit, scale and both dates); the grid,
        /// its selection and the column-tab fields are left alone.
        /// </summary>
        private void ClearData()
        {
            txtPrimaryElement.Text = "";
            lstDimDom.Items.Clear();
            cmbxUnit.SelectedIndex = -1;
            cmbxScale.SelectedIndex = -1;
            dtSelectedDate.Text = "";
            dtToDate.Text = "";
            txtFroyr.Text = "";
            txtFromMth.Text = "";
            txtFromDys.Text = "";
            txtToyr.Text = "";
            txtToMth.Text = "";
            txtTodys.Text = "";
          
        }

        /// <summary>
        /// Context menu item that loads the saved mapping of the selected cells into the inputs.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            SetList();
        }

        /// <summary>
        /// Loads the selected cells' mapping for review, asks for confirmation, then deletes the
        /// mapping of each selected cell by row and column in "Cell" mode.
        /// </summary>
        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            SetList();
            ExcelMappingBAL ibx = new ExcelMappingBAL();
            List<CellPos> lCell = GetCellList();
            string txtProv = (cmbxProvNames.SelectedValue as ProviderBO).Name;
            if (MessageBox.Show("This cell mapping will be deleted permanently ", "Confirm cell mapping Delete", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.Cancel)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Delete cell mapping has been cancelled", "info"));
                MyRibbonWindow.setErr(errMessage);
                return;
            }
            foreach (CellPos p in lCell)
            {
                // The first delete that fails ends the loop, so later cells keep their mappings
                // and the inputs are not cleared.
                if (!ibx.DeleteExcelMapping(cmbxForm.SelectedValue.ToString(), txtProv, cmbxSheetName.SelectedValue.ToString(), p.Rowno, p.Colno, "RowCol", "Cell")) return;
            }
            ClearData();
        }

        /// <summary>
        /// Every mouse-up on a bound grid reloads the inputs from the saved mapping of the current
        /// selection, which replaces any unsaved input.
        /// </summary>
        private void dgList_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (dgList.ItemsSource != null)
            {
                SetList();
            }
        }   

        /// <summary>
        /// Saves the column layout of the sheet: validates the fields, gets a text-provider value
        /// for the provider, sheet and form from SaveTextProvider, and saves one ExcelElementCol in
        /// "Column" mode.
        /// </summary>
        private void btnSaveCol_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ValidateExcelMapping())
                {
                    ExcelMappingBAL ibx = new ExcelMappingBAL();
                    DataSet ds = new DataSet();
                    string txtProv = (cmbxProvNames.SelectedValue as ProviderBO).Name;
                    string sheetName = cmbxSheetName.SelectedValue.ToString();

                    string TextProv = ibx.SaveTextProvider(txtProv, sheetName, cmbxForm.SelectedValue.ToString());
                    // An empty text-provider value ends the save without a message; otherwise it
                    // is stored with the layout.
                    if (TextProv == "")
                    {
                        return;
                    }
                    List<ExcelElementCol> lEE = GetColData(TextProv);
                    if (lEE == null)
                    {
                        return;
                    }
                    ds = ibx.GetdsExMapCol(lEE);
                    bool b = ibx.SaveExcelMapping(ds, cmbxForm.SelectedValue.ToString(), txtProv, sheetName, "Column");
                    if (!b)
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj(ibx.errorStr, "error"));
                        MyRibbonWindow.setErr(errMessage);
                    }
                    else
                    {
                        lblMsg.Content = "";
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Mapping saved successfully", "info"));
                        MyRibbonWindow.setErr(errMessage);
                    }
                }
                else
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(lblMsg.Content.ToString(), "error"));
                    MyRibbonWindow.setErr(errMessage);
                }
            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// Wraps the column-tab inputs in a one-element list, the shape GetdsExMapCol takes.
        /// Column, end-symbol-column, header-row and start-row values are trimmed, while the end
        /// symbol is kept exactly as typed.
        /// </summary>
        private List<ExcelElementCol> GetColData(string TextProv)
        {
            List<ExcelElementCol> lEE = null;
            try
            {
                lEE = new List<ExcelElementCol>();

                    ExcelElementCol EE = new ExcelElementCol();
                    EE.cols = txtCols.Text.Trim();
                    EE.endsymbol = txtSym.Text;
                    EE.endsymcol = txtSysCol.Text.Trim();
                    EE.headerrow = txtHeaderRw.Text.Trim();
                    EE.startrow = txtStartRw.Text.Trim();
                    EE.textProvider = TextProv;
                    lEE.Add(EE);
             
                return lEE;
            }
            catch (Exception)
            {
                return lEE;
            }
        }

        private void btnClearCol_Click(object sender, RoutedEventArgs e)
        {
            ClearColData();
        }

        /// <summary>
        /// Empties the five column-layout boxes; setColList calls it before loading and
        /// btnDelete_Click after a successful delete.
        /// </summary>
        private void ClearColData()
        {
            txtHeaderRw.Text = "";
            txtStartRw.Text = "";
            txtSym.Text = "";
            txtSysCol.Text = "";
            txtCols.Text = "";
        }


        /// <summary>
        /// Shows the group box of the newly active tab when a sheet is selected; the grids are not
        /// reloaded here.
        /// </summary>
        private void tbCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbxSheetName.SelectedIndex > 0)
            {
                if (tbCtrl.SelectedIndex == 0)
                {
                    groupBox1.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    groupBox2.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        private void dgColList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        /// <summary>
        /// Reloads the saved column layout each time the bound column grid gets a mouse-up,
        /// replacing any unsaved edits in those boxes.
        /// </summary>
        private void dgColList_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (dgColList.ItemsSource != null)
            {
                setColList();
            }
        }

        /// <summary>
        /// Deletes the whole column layout for the selected form, provider and sheet after
        /// confirmation; row, column and mode are passed empty because a column layout is not kept
        /// per cell.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ExcelMappingBAL ibx = new ExcelMappingBAL();
                string txtProv = (cmbxProvNames.SelectedValue as ProviderBO).Name;
                if (MessageBox.Show("This excel mapping will be deleted permanently ", "Confirm excel mapping Delete", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.Cancel)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Delete excel mapping has been cancelled", "info"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
                // The boxes are cleared only when the BAL reports success; a failed delete leaves
                // them as they were.
                if (!ibx.DeleteExcelMapping(cmbxForm.SelectedValue.ToString(), txtProv, cmbxSheetName.SelectedValue.ToString(), "", "", "", "Column")) return;
                ClearColData();
            }
            catch (Exception ex)
            {
                BO.ErrorLog objErr = new BO.ErrorLog();
                objErr.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }
        /// <summary>
        /// Last search text used for the context list and the primary list; a change of text resets
        /// the matching current index.
        /// </summary>
        string searchText1 = "";
        string searchText2 = "";
        /// <summary>
        /// Index of the last search hit in the visible page of each list. Searching only covers the
        /// items on that page, not the whole loaded list.
        /// </summary>
        int currIdx1 = 0;
        int currIdx2 = 0;

        /// <summary>
        /// Finds the next context after the last hit whose domain or dimension value contains the
        /// search text, ignoring case, then selects it and scrolls it into view.
        /// </summary>
        private void btnNext1_Click(object sender, RoutedEventArgs e)
        {
            if (SearchBox1.Text == "") return;
            if (searchText1 != SearchBox1.Text)
            {
                // Setting -1 makes the scan start at index 0 when the text is new.
                currIdx1 = -1; searchText1 = SearchBox1.Text;
            }
            for (int i = currIdx1 + 1; i < cmbxContext.Items.Count; i++)
            {
                var item = cmbxContext.Items[i] as ContextListBO;
                if ((item.DomainValue.ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0)
                    || (item.DimensionVal.ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    currIdx1 = i;
                    cmbxContext.SelectedIndex = currIdx1;
                    cmbxContext.ScrollIntoView(item);
                    cmbxContext.UpdateLayout();
                    return;
                }
            }
            // With no later match the previous hit is selected again before the message is shown.
            if (currIdx1 >= 0) { cmbxContext.SelectedIndex = currIdx1; cmbxContext.UpdateLayout(); }
            MessageBox.Show("No Item Found below");
        }

        /// <summary>
        /// Searches upward from the last hit for a context whose domain or dimension value contains
        /// the text, ignoring case.
        /// </summary>
        private void btnPrev1_Click(object sender, RoutedEventArgs e)
        {
            if (SearchBox1.Text == "") return;
            if (searchText1 != SearchBox1.Text)
            {
                // Setting 1 makes the upward scan for new text begin at index 0, so only the first
                // item is checked.
                currIdx1 = 1; searchText1 = SearchBox1.Text;
            }
            for (int i = currIdx1 - 1; i >= 0; i--)
            {
                var item = cmbxContext.Items[i] as ContextListBO;
                if ((item.DomainValue.ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0)
                   || (item.DimensionVal.ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    currIdx1 = i;
                    cmbxContext.SelectedIndex = currIdx1; cmbxContext.ScrollIntoView(item);
                    cmbxContext.UpdateLayout();
                    return;
                }
            }
            if (currIdx1 >= 0) { cmbxContext.SelectedIndex = currIdx1; cmbxContext.UpdateLayout(); }
            MessageBox.Show("No Item Found above");
        }

        /// <summary>
        /// Finds the next primary element on the visible page that contains SearchBox2's text,
        /// ignoring case, keeping its own text and index apart from the context search.
        /// </summary>
        private void btnNext11_Click(object sender, RoutedEventArgs e)
        {
            if (SearchBox2.Text == "") return;
            if (searchText2 != SearchBox2.Text)
            {
                currIdx2 = -1; searchText2 = SearchBox2.Text;
            }
            for (int i = currIdx2 + 1; i < cmbxPrimary.Items.Count; i++)
            {
                var item = cmbxPrimary.Items[i] as string;
                if (item.ToString().IndexOf(searchText2, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    currIdx2 = i; cmbxPrimary.SelectedIndex = currIdx2; cmbxPrimary.ScrollIntoView(item);
                    cmbxPrimary.UpdateLayout();
                    return;
                }
            }
            if (currIdx2 >= 0) { cmbxPrimary.SelectedIndex = currIdx2; cmbxPrimary.UpdateLayout(); }
            MessageBox.Show("No Item Found below");
        }

        /// <summary>
        /// Searches upward through the visible primary elements; for new text the index is set to 1
        /// so the scan checks only item 0.
        /// </summary>
        private void btnPrev11_Click(object sender, RoutedEventArgs e)
        {
            if (SearchBox2.Text == "") return;
            if (searchText2 != SearchBox2.Text)
            {
                currIdx2 = 1; searchText2 = SearchBox2.Text;
            }
            for (int i = currIdx2 - 1; i >= 0; i--)
            {
                var item = cmbxPrimary.Items[i] as string;
                if (item.ToString().IndexOf(searchText2, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    currIdx2 = i;
                    cmbxPrimary.SelectedIndex = currIdx2;
                    cmbxPrimary.ScrollIntoView(item);
                    cmbxPrimary.UpdateLayout();
                    return;
                }
            }
            if (currIdx2 >= 0) { cmbxPrimary.SelectedIndex = currIdx2; cmbxPrimary.UpdateLayout(); }
            MessageBox.Show("No Item Found above");
        }
    }
}
