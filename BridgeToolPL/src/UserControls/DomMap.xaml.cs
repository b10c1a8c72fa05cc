/*
 * Lets the user map source values onto the rows of an "Element" table, where each row is one label
 * under a Dimension, and then save those mappings. Picking a form loads its providers. Picking a
 * provider, vendor or provider sheet binds a DataSet to dgBaseDims. A sample text file, a
 * converted Excel sheet or a staging-database column is then read on a BackgroundWorker into
 * Hdr/Val pairs shown in lsUplDim. The user adds, edits or deletes values in a row's XMLValue,
 * which holds several values joined by ":::"; _hstDimDefs, _orDomList, lsbxSelIdx and the
 * MyRibbonWindow.canMoveAway unsaved-changes flag are shared across the handlers. Save writes the
 * chosen defaults back, removes helper columns and unmapped or disabled rows from a copy, rejects
 * duplicates, saves, and reloads the grid from the store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Win32;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Linq;
using System.Linq;

using BridgeTool.BO;
using BridgeTool.BAL;


namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for DomMap.xaml
    /// </summary>
    public partial class DomMap : UserControl
    {

        /// <summary>
        /// Message list shared by every handler. Each one clears it, adds one or more ErrorDispObj
        /// entries and hands it to MyRibbonWindow.setErr. Passing null to setErr is how the
        /// handlers clear the display after a successful step.
        /// </summary>
        private List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        /// <summary>
        /// Full path of the Excel file last chosen in btnUploadFile_Click.
        /// cmbxSheet_SelectionChanged reads it when a sheet of that file is picked, so that upload
        /// must come before the sheet choice.
        /// </summary>
        private string _filePath = "";
        /// <summary>
        /// textProvider of the first "Column" mapping entry for the chosen provider sheet. For
        /// EXCEL-REPORT providers it stands in for the provider name when loading and saving
        /// domains, and it names the TEXT-PIPE provider used to read the converted sheet.
        /// </summary>
        private string _TextProv = "";
        /// <summary>
        /// Complete list of values from the last file or database read. lsUplDim may show a
        /// 1000-item page or a filtered copy of it. Paging and unchecking chkShowOnVal rebuild the
        /// display from this list, so it must never be the same instance that gets filtered in
        /// place.
        /// </summary>
        private List<DomList> _orDomList = new List<DomList>();

        public DomMap()
        {
            try
            {
                InitializeComponent();
                GC.Collect();
                ProviderBAL pbal = new ProviderBAL();
                // Role decides which forms appear. Admins get every form from ProviderBAL.
                // Otherwise a user who is not RA gets the BA forms, a user who is not BA gets the
                // RA forms, and a user who is both gets the combined list.
                if (loginBO.IsAdmin())
                {
                    cmbxForm.ItemsSource = pbal.GetForms();
                }
                else if (!loginBO.IsRA())
                {
                    cmbxForm.ItemsSource = loginBO.GetFormsForBA();
                }
                else if (!loginBO.IsBA())
                {
                    cmbxForm.ItemsSource = loginBO.GetFormsForRA();
                }
                else
                {
                    cmbxForm.ItemsSource = loginBO.GetFormsForBAandRA();
                }
                // A clean start clears any message left by the previous screen in the shared
                // ribbon error area.
                MyRibbonWindow.setErr(null);
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            // Runs whether or not loading failed, so the first form or provider choice is never
            // met with the unsaved-changes prompt.
            MyRibbonWindow.canMoveAway = true;
        }

        #region Mapping provider with values
        /// <summary>
        /// Maps each dimension whose name contains "Default-Dimension" to the TagName currently
        /// chosen as its default, so each such dimension has at most one default. It is filled from
        /// rows with isDefault "1" when data loads, changed by the radio buttons, and written back
        /// to isDefault before saving. It stays null until ResetDimDefHashtable first runs.
        /// </summary>
        Hashtable _hstDimDefs = null;
        /// <summary>
        /// Index of the last form the user accepted. It is restored when the user declines to leave
        /// unsaved changes.
        /// </summary>
        int formSelIdx = -1;
        /// <summary>
        /// Set to false only while code puts cmbxForm back to formSelIdx. The SelectionChanged
        /// event raised by that reset then returns at once instead of prompting again.
        /// </summary>
        bool handleFormSelection = true;

        /// <summary>
        /// A new empty table is created even when ds is null, so defaults from a previously loaded
        /// provider never carry over to the next one.
        /// </summary>
        private void ResetDimDefHashtable(DataSet ds)
        {
            _hstDimDefs = new Hashtable();
           
            GC.Collect();

            if (ds == null) return;
            // LIKE with wildcards on both sides matches any Dimension that contains
            // "Default-Dimension" anywhere. The table needs Dimension, isDefault and TagName
            // columns.
            DataRow[] defaultDimensions = ds.Tables["Element"].Select("Dimension like '%Default-Dimension%'");
            foreach (DataRow dr in defaultDimensions)
            {
                // Only rows flagged "1" become defaults. Hashtable.Add throws if two rows of the
                // same dimension both carry "1".
                if (dr["isDefault"].ToString() == "1")
                {
                    _hstDimDefs.Add(dr["Dimension"].ToString(), dr["TagName"].ToString());
                }
            }
            
        }

        
        
        /// <summary>
        /// Acts on the grid's selected row, not on the row that owns the clicked radio button, so
        /// it relies on the click having selected that row. Checking a button makes the row's
        /// TagName the dimension's default and replaces any earlier choice.
        /// </summary>
        private void dgRadioButton_Click(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            DataRowView drvCurrent = dgBaseDims.SelectedItem as DataRowView;
            if (drvCurrent != null)
            {
                // Only a checked button changes the default. Selecting another radio button of the
                // same group replaces the entry rather than removing it, so a dimension never
                // loses its default this way.
                if (rb.IsChecked ==true)
                {
                    if (_hstDimDefs.ContainsKey(drvCurrent["Dimension"].ToString()))
                    {
                        _hstDimDefs[drvCurrent["Dimension"].ToString()] = drvCurrent["TagName"].ToString();
                    }
                    else
                    {
                        _hstDimDefs.Add(drvCurrent["Dimension"].ToString(), drvCurrent["TagName"].ToString());
                    }
                }
                
                // Marks the screen as having unsaved changes whenever a row is selected, even if
                // nothing was changed.
                MyRibbonWindow.canMoveAway = false;
            }
        }

        /// <summary>
        /// Appends the typed value (kept in TempXMLValue by TextBox_TextChanged) to the row's
        /// ":::"-joined XMLValue. For example, "A:::B" plus "C" gives "A:::B:::C", while "B" is
        /// rejected as a duplicate. Input that is blank after trimming is ignored, but the
        /// untrimmed text is what gets stored.
        /// </summary>
        private void AddXmlValue_Click(object sender, RoutedEventArgs e)
        {
            DataRowView drvCurrent = dgBaseDims.SelectedItem as DataRowView;
            if (drvCurrent["TempXMLValue"].ToString().Trim() == "") return;

            // Rows of a default dimension are picked with the radio buttons and never hold mapped
            // values. The same guard appears in every path that writes XMLValue from user input.
            if (drvCurrent["Dimension"].ToString().Contains("Default-Dimension"))
            {
                 errMessage.Clear();
                 errMessage.Add(new ErrorDispObj(
                                    "Cannot map value for header which is set as default-header. Select one of the radio-buttons",
                                    "warning"));
                MyRibbonWindow.setErr(errMessage);
                return;
            }

            // When XMLValue is empty the value is stored alone. This path skips the duplicate
            // check.
            if (drvCurrent["XMLValue"].ToString() == "") drvCurrent["XMLValue"] = drvCurrent["TempXMLValue"].ToString();
            else
            {
                // The pattern ":::" has no regex metacharacters, so Regex.Split cuts at each
                // literal occurrence. The Contains that follows is an exact, case-sensitive match
                // against each piece.
                string[] valuels = System.Text.RegularExpressions.Regex.Split(drvCurrent["XMLValue"].ToString(), ":::");
                if (valuels.Contains(drvCurrent["TempXMLValue"].ToString()))
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       "The new value to be added is already mapped for the selected XBRL-label",
                                       "error"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
                drvCurrent["XMLValue"] = drvCurrent["XMLValue"].ToString() + ":::" +
                                         drvCurrent["TempXMLValue"].ToString();
            }
            MyRibbonWindow.canMoveAway = false;
            // Clears the pending input so the next add starts from empty text.
            drvCurrent["TempXMLValue"] = "";
        }

        /// <summary>
        /// Removes the value at lsbxSelIdx from the split list. The index must line up with the
        /// Regex.Split order of XMLValue. For example, "A:::B:::C" with index 1 becomes "A:::C".
        /// Removing the only value leaves "", because joining an empty list returns an empty
        /// string.
        /// </summary>
        private void DeleteXmlValue_Click(object sender, RoutedEventArgs e)
        {
            DataRowView drvCurrent = dgBaseDims.SelectedItem as DataRowView;
            // Returns quietly when nothing is mapped or no list item has been selected. lsbxSelIdx
            // keeps its value after a removal, so a second click acts on whichever item moved into
            // that position.
            if (drvCurrent["XMLValue"].ToString() == "" || lsbxSelIdx == -1) return;

            List<string> valuels = System.Text.RegularExpressions.Regex.Split(drvCurrent["XMLValue"].ToString(), ":::")
                                                                       .ToList();
            valuels.RemoveAt(lsbxSelIdx);

            drvCurrent["XMLValue"] = string.Join(":::", valuels.ToArray());
            MyRibbonWindow.canMoveAway = false;
        }

        /// <summary>
        /// Position of the selected item in the value list shown in a row's details, or -1 before
        /// any selection. Delete, edit and update all index the split XMLValue with it.
        /// </summary>
        int lsbxSelIdx = -1;
        /// <summary>
        /// Records the index and hides the edit panel, so a pending edit opened for another item is
        /// dropped. The panel is found two StackPanels up at child position 2, the same panel
        /// EditXmlValue_Click toggles. Changing that visual layout breaks these casts.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            lsbxSelIdx = (sender as ListBox).SelectedIndex;
            StackPanel sp = (StackPanel)((StackPanel)((sender as ListBox).Parent as StackPanel).Parent).Children[2];
            sp.Visibility = Visibility.Collapsed;
        }

        private void dgBaseDims_RowDetailsVisibilityChanged(object sender, Microsoft.Windows.Controls.DataGridRowDetailsEventArgs e)
        {
            // The add TextBox is expected at child 1 of child 1 of the details panel. It gets
            // focus so the user can type as soon as the details open.
            StackPanel spDetails = ((StackPanel)e.DetailsElement);
            StackPanel spAdd = (StackPanel)spDetails.Children[1];
            TextBox txtValue = (TextBox)spAdd.Children[1];
            txtValue.Focus();
        }

        /// <summary>
        /// Replaces one mapped value with the edited text; unlike adding, it does not check for
        /// duplicates. For example, "A:::B" with lsbxSelIdx 0 and edit "X" becomes "X:::B". When
        /// there are several values, lsbxSelIdx must be a valid position.
        /// </summary>
        private void UpdateXmlValue_Click(object sender, RoutedEventArgs e)
        {
            DataRowView drvCurrent = dgBaseDims.SelectedItem as DataRowView;
            if (drvCurrent["EditXMLValue"].ToString().Trim() == "") return;

            if (drvCurrent["Dimension"].ToString().Contains("Default-Dimension"))
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   "Cannot map value for header which is set as default-header. Select one of the radio-buttons",
                                   "warning"));
                MyRibbonWindow.setErr(errMessage);
                return;
            }
            
            List<string> valuels = System.Text.RegularExpressions.Regex.Split
                                        (drvCurrent["XMLValue"].ToString(), ":::").ToList();
            // A single value is replaced whole whatever lsbxSelIdx holds. An empty XMLValue also
            // splits into one empty element, so it takes this branch as well.
            if (valuels.Count == 1)
            {
                drvCurrent["XMLValue"] = drvCurrent["EditXMLValue"].ToString();
            }
            else
            {
                valuels[lsbxSelIdx] = drvCurrent["EditXMLValue"].ToString();

                drvCurrent["XMLValue"] = string.Join(":::", valuels.ToArray());
            }

            // The button sits inside the edit panel, so its parent is the panel to collapse once
            // the update is done.
            StackPanel spEdit = (StackPanel)(sender as Button).Parent;
            if (spEdit.Visibility == Visibility.Visible)
            {
                drvCurrent["EditXMLValue"] = "";
                spEdit.Visibility = Visibility.Collapsed;
            }

            MyRibbonWindow.canMoveAway = false;
            // The pending edit text is cleared whether or not the panel was open, so a later
            // Update or Enter with an empty box does nothing.
            drvCurrent["EditXMLValue"] = "";}

        /// <summary>
        /// Toggles the edit panel, found as child 2 of the grandparent panel. Closing it throws
        /// away the pending text. Opening it copies the value to edit into EditXMLValue: the whole
        /// value when there is only one, otherwise the item at lsbxSelIdx.
        /// </summary>
        private void EditXmlValue_Click(object sender, RoutedEventArgs e)
        {
            DataRowView drvCurrent = dgBaseDims.SelectedItem as DataRowView;
            if (drvCurrent["XMLValue"].ToString() == "") return;
            StackPanel spDetails = (StackPanel)(sender as Button).Parent;
            StackPanel spUpdate = ((StackPanel)spDetails.Parent).Children[2] as StackPanel;

            if (spUpdate.Visibility == Visibility.Visible)
            {
                drvCurrent["EditXMLValue"] = "";
                spUpdate.Visibility = Visibility.Collapsed;
            }
            else if (spUpdate.Visibility == Visibility.Collapsed)
            {
                List<string> valuels = System.Text.RegularExpressions.Regex.Split
                                        (drvCurrent["XMLValue"].ToString(), ":::").ToList();
                if (valuels.Count == 1)
                {
                    drvCurrent["EditXMLValue"] = drvCurrent["XMLValue"].ToString();
                    spUpdate.Visibility = Visibility.Visible;
                }
                else
                {
                    // With several values and no list selection, the panel stays closed, because
                    // there is no way to tell which value to edit.
                    if (lsbxSelIdx < 0) return;
                    drvCurrent["EditXMLValue"] = valuels[lsbxSelIdx];
                    spUpdate.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Copies each change of the add box into the selected row's TempXMLValue, which is where
        /// Add and Enter read it from. It needs a selected row, because a null SelectedItem would
        /// make the indexer throw.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            DataRowView drvCurrent = dgBaseDims.SelectedItem as DataRowView;
            drvCurrent["TempXMLValue"] = (sender as TextBox).Text;
        }

        /// <summary>
        /// Same as above for the edit box, which feeds EditXMLValue for Update and Enter.
        /// </summary>
        private void TextBox_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            DataRowView drvCurrent = dgBaseDims.SelectedItem as DataRowView;
            drvCurrent["EditXMLValue"] = (sender as TextBox).Text;
        }

        /// <summary>
        /// Return in the add box does the same as AddXmlValue_Click, including the
        /// default-dimension guard and the exact-match duplicate check. Other keys pass through
        /// untouched.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                DataRowView drvCurrent = dgBaseDims.SelectedItem as DataRowView;
                if (drvCurrent["TempXMLValue"].ToString().Trim() == "") return;

                if (drvCurrent["Dimension"].ToString().Contains("Default-Dimension"))
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       "Cannot map value for header which is set as default-header. Select one of the radio-buttons",
                                       "warning"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
            
                if (drvCurrent["XMLValue"].ToString() == "") drvCurrent["XMLValue"] = drvCurrent["TempXMLValue"].ToString();
                else
                {
                    string[] valuels = System.Text.RegularExpressions.Regex.Split(drvCurrent["XMLValue"].ToString(), ":::");
                    if (valuels.Contains(drvCurrent["TempXMLValue"].ToString()))
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj(
                                           "The new value to be added is already mapped for the selected XBRL-label",
                                           "error"));
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }
                    drvCurrent["XMLValue"] = drvCurrent["XMLValue"].ToString() + ":::" +
                                             drvCurrent["TempXMLValue"].ToString();
                }
                MyRibbonWindow.canMoveAway = false;
                drvCurrent["TempXMLValue"] = "";
                // Marking the key as handled stops Return from reaching handlers further up the
                // element tree, such as the grid. This happens only on success; blank or rejected
                // input leaves the event unhandled.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Return in the edit box does the same as UpdateXmlValue_Click. The edit panel is the
        /// TextBox's own parent here rather than a button's parent.
        /// </summary>
        private void TextBox_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                DataRowView drvCurrent = dgBaseDims.SelectedItem as DataRowView;
                if (drvCurrent["EditXMLValue"].ToString().Trim() == "") return;

                if (drvCurrent["Dimension"].ToString().Contains("Default-Dimension"))
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       "Cannot map value for header which is set as default-header. Select one of the radio-buttons",
                                       "warning"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
            
                List<string> valuels = System.Text.RegularExpressions.Regex.Split
                                                (drvCurrent["XMLValue"].ToString(), ":::").ToList();
                // As in UpdateXmlValue_Click, one value is replaced whole; with several values,
                // the one at lsbxSelIdx is replaced and the list is joined back with ":::".
                if (valuels.Count == 1)
                {
                    drvCurrent["XMLValue"] = drvCurrent["EditXMLValue"].ToString();
                }
                else
                {
                    valuels[lsbxSelIdx] = drvCurrent["EditXMLValue"].ToString();

                    drvCurrent["XMLValue"] = string.Join(":::", valuels.ToArray());
                }

                StackPanel spEdit = (StackPanel)(sender as TextBox).Parent;
                if (spEdit.Visibility == Visibility.Visible)
                {
                    drvCurrent["EditXMLValue"] = "";
                    spEdit.Visibility = Visibility.Collapsed;
                }

                MyRibbonWindow.canMoveAway = false;
                drvCurrent["EditXMLValue"] = "";
                e.Handled = true;
            }
        }

        #endregion

        #region upload
        /// <summary>
        /// For a file-based provider, opens a picker and branches on the text after the last '.'.
        /// Excel files only fill the sheet list; reading them waits for cmbxSheet_SelectionChanged.
        /// .txt and .dat files are read at once on a BackgroundWorker. DB providers do nothing
        /// here, because their values come through cmbxColNames.
        /// </summary>
        private void btnUploadFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ProviderBO prSelected = cmbxProvNames.SelectedValue as ProviderBO;
                // With no provider selected, prSelected is null; the exception that follows is
                // logged and shown by the catch block.
                if (prSelected.DataSource == "DB")
                {

                }
                else
                {
                    OpenFileDialog openFileDialog1 = new OpenFileDialog();

                    string currentSelection = prSelected.Name.ToString();
                    openFileDialog1.Title = "Select sample file for provider " + currentSelection;
                    openFileDialog1.Filter = "Text file(*.txt) or Data file(*dat)|*.txt;*.dat|Excel file(*.xls) or (*.xlsx)|*.xls;*.xlsx";

                    if (openFileDialog1.ShowDialog() == true)
                    {
                        String FileLoc = openFileDialog1.FileName;
                        string[] FileLocArr = FileLoc.Split('.');
                        // The extension check is case-sensitive, so "report.XLSX" falls through to
                        // the error branch. A path with no '.' yields the whole path as the last
                        // piece and ends there too.
                        if (FileLocArr[FileLocArr.Length - 1] == "xls" || FileLocArr[FileLocArr.Length - 1] == "xlsx")
                        {
                            spExcelSheet.Visibility = Visibility.Visible;
                            ExcelMappingBAL oExcelMappingBAL = new ExcelMappingBAL();
                            txtUploadFileName.Text = openFileDialog1.FileName;
                            _filePath = FileLoc;
                            List<string> sheets = oExcelMappingBAL.GetSheetNames(FileLoc);
                            cmbxSheet.ItemsSource = sheets;
                            spUploadDims.Visibility = Visibility.Visible;
                            spExcelSheet.Visibility = Visibility.Visible;
                        }
                        else if (FileLocArr[FileLocArr.Length - 1] == "txt" || FileLocArr[FileLocArr.Length - 1] == "dat")
                        {
                            MyRibbonWindow.setErr(null);

                            spUploadDims.Visibility = Visibility.Visible;
                            txtUploadFileName.Text = openFileDialog1.FileName;
                            // File, provider and form are gathered into a Hashtable on the UI
                            // thread because the worker must not read controls. The completed
                            // handler runs back on the UI thread when the worker is started from
                            // it, as here.
                            BackgroundWorker bgw = new BackgroundWorker();
                            bgw.DoWork += bgw_ReadFile_DoWork;
                            bgw.RunWorkerCompleted += bgw_ReadFile_RunWorkerCompleted;
                            Hashtable hstReadFile = new Hashtable();
                            hstReadFile.Add("file", openFileDialog1.FileName);
                            hstReadFile.Add("provider", cmbxProvNames.SelectedItem as ProviderBO);
                            hstReadFile.Add("formName", cmbxForm.SelectedItem.ToString());
                            bgw.RunWorkerAsync(hstReadFile);
                            // The loading indicator is cleared in bgw_ReadFile_RunWorkerCompleted,
                            // which runs on success and on failure.
                            MyRibbonWindow.setLoading(1, "Reading file, please wait ...");
                        }
                        else
                        {
                            errMessage.Clear();
                            errMessage.Add(new ErrorDispObj(
                                               "Please select a text file only",
                                               "error"));
                            MyRibbonWindow.setErr(errMessage);
                            return;
                        }


                    }
                    else return;
                }
            }
            catch (Exception ex)
            {
            	new  ErrorLog().Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   ex.Message,
                                   "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// The worker returns either a List&lt;DomList&gt; or a string that begins with "error".
        /// The string case is detected with Contains("error"); a List's ToString gives its type
        /// name, which does not contain that word.
        /// </summary>
        private void bgw_ReadFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result.ToString().Contains("error"))
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   e.Result.ToString(),
                                   "error"));
                MyRibbonWindow.setErr(errMessage);
                
            }
            else
            {
                List<DomList> lsDommapv = e.Result as List<DomList>;

                spUploadDims.Visibility = Visibility.Visible;
                lsUplDim.ItemsSource = null;

                // Because of the ||, the block runs for any non-null list, including an empty one.
                if (lsDommapv != null || lsDommapv.Count > 0)
                {
                    lsUplDim.ItemsSource = lsDommapv; //grouping in databinding
                    _orDomList = new List<DomList>();
                    _orDomList.AddRange(lsDommapv);
                    lsUplDim.Items.SortDescriptions.Clear();
                    lsUplDim.Items.GroupDescriptions.Clear();
                    // Lists under 1000 items are sorted by Hdr, then Val, because the Hdr sort is
                    // added before the Val sort. Larger lists keep file order but are still
                    // grouped by Hdr. This path never pages: for example, 2500 items are all shown
                    // as one list.
                    if (lsDommapv.Count < 1000)
                        lsUplDim.Items.SortDescriptions.Add(new SortDescription("Hdr", ListSortDirection.Ascending));
                    lsUplDim.Items.GroupDescriptions.Add(new PropertyGroupDescription("Hdr"));
                    if (lsDommapv.Count < 1000)
                        lsUplDim.Items.SortDescriptions.Add(new SortDescription("Val", ListSortDirection.Ascending));
                }
                // ReadFile may return values and still set error, for instance when
                // ValidateAndFilterHeaders reports a problem. That message is shown after the list
                // is bound.
                if (this.error != "")
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       this.error,
                                       "error"));
                    MyRibbonWindow.setErr(errMessage);
                }
            }

            GC.Collect();
            MyRibbonWindow.setLoading(0, "");
        }

        /// <summary>
        /// Runs on a thread-pool thread. Every exception becomes a result string such as
        /// "errorCould not find file ...", so the completed handler never meets an unhandled worker
        /// error.
        /// </summary>
        private void bgw_ReadFile_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Hashtable hstReadFile = e.Argument as Hashtable;
                string inFile = hstReadFile["file"].ToString();
                ProviderBO pr = hstReadFile["provider"] as ProviderBO;
                string formName = hstReadFile["formName"].ToString();
                List<DomList> lsDommapv = new List<DomList>();

                lsDommapv = ReadFile(inFile, pr, formName);

                e.Result = lsDommapv;
            }
            catch (Exception ex)
            {
                e.Result = "error" + ex.Message;
            }
        }


        #endregion
        #region DB

        /// <summary>
        /// Starts a background read of staging-database values for the chosen vendor and column.
        /// Code sets SelectedIndex to -1 on every provider or vendor change, and that reset is
        /// ignored here.
        /// </summary>
        private void cmbxColNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmbxColNames.SelectedIndex == -1) return;
                BackgroundWorker bgw = new BackgroundWorker();
                bgw.DoWork += bgw_DbCol_DoWork;
                bgw.RunWorkerCompleted += bgw_DbCol_RunWorkerCompleted;
                Hashtable hstReadFile = new Hashtable();
                hstReadFile.Add("formName", cmbxForm.SelectedItem.ToString());
                hstReadFile.Add("provName", (cmbxProvNames.SelectedItem as ProviderBO).Name);
                hstReadFile.Add("vendorName", cmbxVendors.SelectedItem.ToString());
                hstReadFile.Add("colName", cmbxColNames.SelectedItem.ToString());
                bgw.RunWorkerAsync(hstReadFile);
                MyRibbonWindow.setLoading(1, "Reading values from database, please wait");
            }
            catch (Exception ex)
            {
            	new  ErrorLog().Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// Unlike the file path, this one pages large results. More than 1000 values shows the
        /// first 1000 with lastRan 1000, page 1, and a page total of Math.Ceiling(count / 1000.0);
        /// for example, 2500 values gives 3 pages. Exactly 1000 or fewer shows one page, sorted by
        /// Hdr then Val.
        /// </summary>
        private void bgw_DbCol_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result.ToString().Contains("error"))
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   e.Result.ToString(),
                                   "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            else
            {
                List<DomList> lsDommapv = e.Result as List<DomList>;

                // cmbxVendors_SelectionChanged collapses the list. It only becomes visible again
                // once database values have arrived.
                lsUplDim.Visibility = Visibility.Visible;

                _orDomList = new List<DomList>();
                _orDomList.AddRange(lsDommapv);

                lsUplDim.Items.SortDescriptions.Clear();
                lsUplDim.Items.GroupDescriptions.Clear();
                lsUplDim.Items.GroupDescriptions.Add(new PropertyGroupDescription("Hdr"));

                spPage.Visibility = Visibility.Collapsed;

                // The paged branch adds no sort descriptions, so each page keeps database order
                // and is only grouped by Hdr.
                if (_orDomList.Count > 1000)
                {
                    spPage.Visibility = Visibility.Visible;
                    lsUplDim.ItemsSource = lsDommapv.GetRange(0, 1000); //grouping in databinding
                    lastRan = 1000;
                    pgNo.Content = 1;
                    totPg.Content = (Math.Ceiling(_orDomList.Count / 1000.0)).ToString();
                }
                else
                {
                    lsUplDim.Items.SortDescriptions.Add(new SortDescription("Hdr", ListSortDirection.Ascending));
                    lsUplDim.Items.SortDescriptions.Add(new SortDescription("Val", ListSortDirection.Ascending));
                    lsUplDim.ItemsSource = lsDommapv; //grouping in databinding
                }

            }

            GC.Collect();
            MyRibbonWindow.setLoading(0, "");
        }

        /// <summary>
        /// "-All-" is the entry added to the column list in the provider and vendor handlers. It
        /// selects the overload that reads every column for the vendor instead of a single one.
        /// </summary>
        private void bgw_DbCol_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Hashtable hstDbCol = e.Argument as Hashtable;
                string formName = hstDbCol["formName"].ToString();
                string provName = hstDbCol["provName"].ToString();
                string vendorName = hstDbCol["vendorName"].ToString();
                string colName = hstDbCol["colName"].ToString();
                StagDbBAL oStaging = new StagDbBAL(formName, provName);
                List<DomList> lsDommapv = new List<DomList>();
                if (colName == "-All-")
                {
                    lsDommapv = oStaging.GetDomainValues(vendorName);
                }
                else
                {
                    lsDommapv = oStaging.GetDomainValues(vendorName, colName);
                }

                e.Result = lsDommapv;
            }
            catch (Exception ex)
            {
                e.Result = "error" + ex.Message;
            }
        }

        #endregion

        #region mapping
        /// <summary>
        /// Exclusive end index in _orDomList of the page on show. It is 1000 after the first page
        /// and equals the list count on the last page.
        /// </summary>
        int lastRan = 0;
        /// <summary>
        /// Returns on the first page. From a partial last page, lastRan rounds down to the end of
        /// the previous page. For example, with 2500 values, lastRan 2500 becomes 2000 and items
        /// 1000–1999 are shown as page 2. From a full page, for example lastRan 2000, it becomes
        /// 1000 and items 0–999 are shown.
        /// </summary>
        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            if (lastRan == 1000) return;
            lsUplDim.ItemsSource = null;
            if (lastRan == _orDomList.Count)
            {
                lastRan = lastRan - lastRan % 1000;
                lsUplDim.ItemsSource = _orDomList.GetRange(lastRan - 1000, 1000);
            }
            else
            {
                lastRan = lastRan - 1000;
                lsUplDim.ItemsSource = _orDomList.GetRange(lastRan - 1000, 1000);
            }
            pgNo.Content = (Math.Ceiling(lastRan / 1000.0)).ToString();
        }

        /// <summary>
        /// Returns on the last page. The last page takes whatever remains. For example, with 2500
        /// values and lastRan 2000, items 2000–2499 are shown, lastRan becomes 2500 and the page
        /// label reads ceil(2.5) = 3.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (lastRan == _orDomList.Count) return;
            lsUplDim.ItemsSource = null;
            if (lastRan + 1000 > _orDomList.Count)
            {
                lsUplDim.ItemsSource = _orDomList.GetRange(lastRan, _orDomList.Count - lastRan);
                lastRan = _orDomList.Count;
            }
            else
            {
                lsUplDim.ItemsSource = _orDomList.GetRange(lastRan, 1000);
                lastRan = lastRan + 1000;
            }
            pgNo.Content = (Math.Ceiling(lastRan / 1000.0)).ToString();
        }

        /// <summary>
        /// Maps several selected values at once; a single value is mapped by double-click instead.
        /// There is no duplicate check here, and the Hdr of each item is ignored. For example,
        /// XMLValue "A" with B and C selected becomes "A:::B:::C". Any exception is swallowed
        /// without a message.
        /// </summary>
        private void btnMap_Click(object sender, RoutedEventArgs e)
        {
            if (dgBaseDims.SelectedIndex >= 0 && lsUplDim.SelectedItems.Count > 1)
            {
                try
                {
                    DataRowView drvBaseDim = dgBaseDims.SelectedItem as DataRowView;
                    if (drvBaseDim["Dimension"].ToString().Contains("Default-Dimension"))
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj(
                                           "Cannot map value for header which is set as default-header. Select one of the radio-buttons",
                                           "warning"));
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }
                    List<string> selectedVals = new List<string>();
                    
                    foreach (DomList dl in lsUplDim.SelectedItems)
                    {
                        selectedVals.Add(dl.Val);
                    }

                    if (drvBaseDim["XMLValue"].ToString() == "")
                        drvBaseDim["XMLValue"] = string.Join(":::", selectedVals.ToArray());
                    else
                    {
                        drvBaseDim["XMLValue"] = drvBaseDim["XMLValue"].ToString() + ":::" + string.Join(":::", selectedVals.ToArray());
                    }
                    MyRibbonWindow.setErr(null);
                    MyRibbonWindow.canMoveAway = false;
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Maps the single selected value. Unlike btnMap_Click, it rejects a value already present
        /// in the row's split XMLValue. The item's Hdr is not compared with the row's Dimension, so
        /// any value can go to any row.
        /// </summary>
        private void lsUplDim_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (dgBaseDims.SelectedIndex >= 0 && lsUplDim.SelectedIndex >= 0)
            {
                try
                {
                    DataRowView drvBaseDim = dgBaseDims.SelectedItem as DataRowView;
                    if (drvBaseDim["Dimension"].ToString().Contains("Default-Dimension"))
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj(
                                           "Cannot map value for header which is set as default-header. Select one of the radio-buttons",
                                           "warning"));
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }
                    if (drvBaseDim["XMLValue"].ToString() == "")
                        drvBaseDim["XMLValue"] = (lsUplDim.SelectedItem as DomList).Val;
                    else
                    {
                        string[] valuels = System.Text.RegularExpressions.Regex.Split(drvBaseDim["XMLValue"].ToString(), ":::");
                        if (valuels.Contains((lsUplDim.SelectedItem as DomList).Val))
                        {
                            errMessage.Clear();
                            errMessage.Add(new ErrorDispObj(
                                               "The new value to be added is already mapped for the selected XBRL-label",
                                               "error"));
                            MyRibbonWindow.setErr(errMessage);
                            return;
                        }
                        drvBaseDim["XMLValue"] = drvBaseDim["XMLValue"].ToString() + ":::" +
                                                 (lsUplDim.SelectedItem as DomList).Val;
                    }
                    MyRibbonWindow.setErr(null);
                    MyRibbonWindow.canMoveAway = false;
                }
                catch (Exception ex)
                {
                	new  ErrorLog().Save(ex);
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                    MyRibbonWindow.setErr(errMessage);
                }
            }
        }

        /// <summary>
        /// When checked, removes from the displayed list every item whose Val and Hdr exactly match
        /// some row's XMLValue and Dimension. The whole XMLValue is compared: a row with "US" hides
        /// {Country, US}, but a row with "US:::CA" hides neither. When unchecked, the full list is
        /// shown again from a copy of _orDomList.
        /// </summary>
        private void chkShowOnVal_Click(object sender, RoutedEventArgs e)
        {
            if (chkShowOnVal.IsChecked.Value)
            {
                if (lsUplDim.ItemsSource == null) return;
                List<DomList> currDomList = (lsUplDim.ItemsSource as List<DomList>);
                DataSet dsUplDims = dgBaseDims.DataContext as DataSet;
                for (int i = 0; i < currDomList.Count; i++)
                {
                    // Single quotes are doubled so that values containing an apostrophe do not
                    // break the filter expression. A null Val or Hdr is compared as an empty
                    // string.
                    DataRow[] drexist = dsUplDims.Tables["Element"].Select("XMLValue = '" + (currDomList[i].Val ?? "").Replace("'", "''") + "' and Dimension='" + (currDomList[i].Hdr ?? "").Replace("'", "''") + "' ");
                    if (drexist.Length > 0)
                    {
                        // Stepping i back after RemoveAt keeps the loop on the item that moved
                        // down into this position.
                        currDomList.RemoveAt(i);
                        i--; continue;
                    }
                }

                // List<T> raises no change notifications, so the control would not see the
                // removals. Clearing and reassigning ItemsSource forces it to rebuild from the
                // changed list.
                lsUplDim.ItemsSource = null;
                lsUplDim.ItemsSource = currDomList;
            }
            else
            {
                // Unchecking shows the complete list, even if paging was active, because
                // _orDomList was never filtered in place.
                if (_orDomList == null) return;
                List<DomList> currDomList = new List<DomList>();
                currDomList.AddRange(_orDomList);

                lsUplDim.ItemsSource = null;
                lsUplDim.ItemsSource = currDomList;
            }
        }

        /// <summary>
        /// Copies value mappings from the provider chosen in cmbxProvNamesMap into the dataset on
        /// show, using DomMapBAL.GetBaseFieldsForProvider. The grid is then rebound with its usual
        /// sort and grouping, and the undo button is reset to "Undo Map".
        /// </summary>
        private void btnMapProv_Click(object sender, RoutedEventArgs e)
        {
            if (cmbxProvNamesMap.SelectedIndex == -1)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   "No Map-Provider selected", "info"));
                MyRibbonWindow.setErr(errMessage);
                return;

            }

            string provToMap = (cmbxProvNamesMap.SelectedValue as ProviderBO).Name;
            bool isDbSource = ((cmbxProvNamesMap.SelectedValue as ProviderBO).DataSource == "DB");
            string currentProv = (cmbxProvNames.SelectedValue as ProviderBO).Name;
            DataSet domDs = dgBaseDims.DataContext as DataSet;

            // With overwrite on, and only if the table has a PrevVal column, each row's XMLValue
            // is moved into PrevVal and blanked before the dataset goes to the BAL.
            // btnUndoMap_Click can then swap the values back.
            if (chkOverwriteExisting.IsChecked.Value && domDs.Tables["Element"].Columns.IndexOf("PrevVal") >= 0)
            {
                foreach (DataRow dr in domDs.Tables["Element"].Rows)
                {
                    dr["PrevVal"] = dr["XMLValue"].ToString();
                    dr["XMLValue"] = "";
                }
            }
            DomMapBAL oDM = new DomMapBAL();
            // The last argument is the negated overwrite flag, so it is true when existing values
            // should be kept.
            domDs = oDM.GetBaseFieldsForProvider(provToMap, isDbSource,
                                                 domDs, cmbxForm.SelectedValue.ToString(), (!chkOverwriteExisting.IsChecked.Value));
            if (domDs == null)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   "Error retriving value-mappings for provider " + oDM.errorStr, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            else
            {
                dgBaseDims.DataContext = null;

                dgBaseDims.Items.SortDescriptions.Clear();
                dgBaseDims.Items.GroupDescriptions.Clear();
                dgBaseDims.Items.SortDescriptions.Add(new SortDescription("Dimension",ListSortDirection.Ascending));
                dgBaseDims.Items.GroupDescriptions.Add(new PropertyGroupDescription("Dimension"));
                dgBaseDims.Items.SortDescriptions.Add(new SortDescription("XBRLValue",ListSortDirection.Ascending));

                dgBaseDims.DataContext = domDs;
                btnUndoMap.Content = "Undo Map";
                MyRibbonWindow.setErr(null);
            }
            MyRibbonWindow.canMoveAway = false;
        }

        /// <summary>
        /// Swaps XmlValue and PrevVal on every row. For example, XMLValue "A" with PrevVal "B"
        /// becomes XMLValue "B" with PrevVal "A". A second click swaps them back, which is why the
        /// caption alternates between "Undo Map" and "Redo Map". Tables without PrevVal are left as
        /// they are.
        /// </summary>
        private void btnUndoMap_Click(object sender, RoutedEventArgs e)
        {
            DataSet domDs = dgBaseDims.DataContext as DataSet;
            if (domDs.Tables["Element"].Columns.IndexOf("PrevVal") >= 0)
            {
                string tt = string.Empty;
                foreach (DataRow dr in domDs.Tables["Element"].Rows)
                {
                    // DataRow lookup by name finds the XMLValue column despite the different
                    // casing, because column names match case-insensitively when there is no exact
                    // match.
                    tt = dr["XmlValue"].ToString();
                    dr["XmlValue"] = dr["PrevVal"].ToString();
                    dr["PrevVal"] = tt;
                }
                if (btnUndoMap.Content.ToString() == "Undo Map")
                    btnUndoMap.Content = "Redo Map";
                else btnUndoMap.Content = "Undo Map";
                
                MyRibbonWindow.canMoveAway = false;
                return;
            }
        
        }
        #endregion

        #region prov/form/vendor
        /// <summary>
        /// Last accepted provider index, restored when the user declines to leave unsaved changes.
        /// </summary>
        int provSelIdx = -1;
        /// <summary>
        /// Suppresses the re-entrant SelectionChanged while code restores a provider or vendor
        /// index. The provider and vendor combos both use this one flag.
        /// </summary>
        bool handleProviderSelection = true;
        /// <summary>
        /// Last accepted vendor index, restored on a declined change.
        /// </summary>
        int vendorSelIndex = -1;
        /// <summary>
        /// Guard order matters: a cleared selection and a code-driven restore both return before
        /// the prompt. Declining restores formSelIdx without reloading. Accepting loads the form's
        /// providers, hides any provider whose name is in GetExcelTextProvider's list, and resets
        /// the provider combo and panels.
        /// </summary>
        private void cmbxForm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbxForm.SelectedIndex < 0) return;
            if (!handleFormSelection) return;     
            if (!MyRibbonWindow.canMoveAway)
            {
                if (MessageBox.Show("Some changes are uncommited.Confirm change provider?", "Confirm change provider",
                                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    handleFormSelection = false;
                    cmbxForm.SelectedIndex = formSelIdx;
                    handleFormSelection = true;
                    return;
                }
            }

            formSelIdx = cmbxForm.SelectedIndex;

            ProviderBAL pbal = new ProviderBAL();
            List<ProviderBO> lstProviders = pbal.GetProviderLists(cmbxForm.SelectedValue.ToString());
            ExcelMappingBAL oExcelMapping = new ExcelMappingBAL();
            List<string> lsTxt = oExcelMapping.GetExcelTextProvider(cmbxForm.SelectedValue.ToString());
            if (lsTxt != null && lstProviders != null)
            {
                foreach (string s in lsTxt)
                {
                    // Stepping i back after RemoveAt removes every provider with that name,
                    // including duplicates, without skipping the next entry.
                    for (int i = 0; i < lstProviders.Count; i++)
                    {
                        if (lstProviders[i].Name == s)
                        {
                            lstProviders.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
            // A null list skips the filtering above and is reported here.
            if (lstProviders == null)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   pbal.errorStr, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            else
            {
                cmbxProvNames.ItemsSource = lstProviders;
                // Setting the index to -1 raises cmbxProvNames_SelectionChanged, which returns at
                // once on a negative index.
                cmbxProvNames.SelectedIndex = -1;
                spBaseDims.Visibility = Visibility.Collapsed;
                btnUploadFile.Visibility = Visibility.Collapsed;
                spUploadDims.Visibility = Visibility.Collapsed;
                spCbxsheets.Visibility = Visibility.Collapsed;
                MyRibbonWindow.setErr(null);

            }
            
        }

        /// <summary>
        /// Three kinds of provider are handled. DB providers load a vendor list and stop.
        /// EXCEL-REPORT providers load a provider-sheet list and stop. Any other provider has its
        /// base domains loaded with an empty vendor and bound to the grid. A declined prompt
        /// restores provSelIdx through handleProviderSelection.
        /// </summary>
        private void cmbxProvNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbxProvNames.SelectedIndex < 0) return;
            try
            {
                if (!handleProviderSelection) return;
                if (!MyRibbonWindow.canMoveAway)
                {
                    if (
                        MessageBox.Show("Some changes are uncommited.Confirm change provider?", "Confirm change provider",
                                        MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        handleProviderSelection = false;
                        cmbxProvNames.SelectedIndex = provSelIdx;
                        handleProviderSelection = true;
                        return;
                    }
                }

                provSelIdx = cmbxProvNames.SelectedIndex;
                ProviderBO pb = cmbxProvNames.SelectedValue as ProviderBO;
                btnUploadFile.Content = "Upload Sample File";
                btnUploadFile.Visibility = Visibility.Visible;
                spShowFile.Visibility = Visibility.Visible;
                spColFil.Visibility = Visibility.Collapsed;
                spUploadDims.Visibility = Visibility.Collapsed;

                if (pb.DataSource == "DB")
                {
                    btnUploadFile.Content = "Get Database Values";
                    btnUploadFile.Visibility = Visibility.Collapsed;
                    spShowFile.Visibility = Visibility.Collapsed;
                    spColFil.Visibility = Visibility.Visible;
                    cmbxColNames.SelectedIndex = -1;
                    spUploadDims.Visibility = Visibility.Visible;
                }
                cmbxProvNamesMap.SelectedIndex = -1;
                // The copy-from list is the same provider list, so mappings can be copied from any
                // provider shown for this form.
                cmbxProvNamesMap.ItemsSource = cmbxProvNames.ItemsSource;
                spPage.Visibility = Visibility.Collapsed;
                spCbxVendors.Visibility = Visibility.Collapsed;
                spCbxsheets.Visibility = Visibility.Collapsed;

                // The earlier DB branch only set the upload button text; this block decides the
                // final DB layout. It leaves the vendor panel as the only DB control on show until
                // a vendor is chosen.
                if (pb.DataSource == "DB")
                {
                    spColFil.Visibility = Visibility.Collapsed;
                    spUploadDims.Visibility = Visibility.Collapsed;
                    spBaseDims.Visibility = Visibility.Collapsed;
                    StagDbBAL objDbBAL = new StagDbBAL(cmbxForm.SelectedItem.ToString(), pb.Name);
                    List<string> sthVendors = objDbBAL.GetVendorList();
                    cmbxVendors.ItemsSource = sthVendors;
                    spCbxVendors.Visibility = Visibility.Visible;
                    MyRibbonWindow.canMoveAway = true;
                    spCbxsheets.Visibility = Visibility.Collapsed;
                    return;
                }
                // EXCEL-REPORT grids are loaded only once a provider sheet is picked, in
                // cmbxProvSheets_SelectionChanged.
                if (pb.DataSource == "EXCEL-REPORT")
                {
                    btnUploadFile.Visibility = Visibility.Collapsed;
                    spColFil.Visibility = Visibility.Collapsed;
                    spUploadDims.Visibility = Visibility.Collapsed;
                    spBaseDims.Visibility = Visibility.Collapsed;
                    ExcelMappingBAL oExcel = new ExcelMappingBAL();
                    cmbxProvSheets.ItemsSource = null;
                    List<string> sheetnames = oExcel.GetProviderSheetName(cmbxForm.SelectedValue.ToString(), (cmbxProvNames.SelectedValue as ProviderBO).Name);
                    cmbxProvSheets.ItemsSource = sheetnames;
                    spCbxVendors.Visibility = Visibility.Collapsed;
                    spCbxsheets.Visibility = Visibility.Visible; 
                    MyRibbonWindow.canMoveAway = true;
                    return;
                }
                DomMapBAL oDM = new DomMapBAL();
                DataSet ds = oDM.GetBaseDomainsForProvider(cmbxForm.SelectedValue.ToString(),
                                                           (cmbxProvNames.SelectedValue as ProviderBO).Name, "");
                if (ds == null)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       "Error retriving value-mappings for provider " + oDM.errorStr, "error"));
                    MyRibbonWindow.setErr(errMessage);
                }
                else
                {
                    // An empty Element table means no column headers are set up, so the grid and
                    // its buttons are hidden and a warning is shown.
                    if (ds.Tables["Element"].Rows.Count > 0)
                    {
                        if (pb.DataSource == "DB")
                        {
                            List<string> lsCol = new List<string>();
                            foreach (DataRow dr in ds.Tables["Element"].Rows)
                            {
                                if(!lsCol.Contains( dr["Dimension"].ToString())) lsCol.Add(dr["Dimension"].ToString());
                            }
                            lsCol.Add("-All-");
                            lsCol.Sort();
                            cmbxColNames.ItemsSource = lsCol;
                        }
                        ResetDimDefHashtable(ds);

                        // Helper columns holding each row's pending add and edit text. The
                        // text-box handlers write to them, and btnDimSave_Click removes them from
                        // the copy it saves.
                        ds.Tables["Element"].Columns.Add("TempXMLValue", typeof(String));
                        ds.Tables["Element"].Columns.Add("EditXMLValue", typeof(String));
                        dgBaseDims.Visibility = Visibility.Visible;
                        btnDimSave.Visibility = Visibility.Visible;
                        dgBaseDims.DataContext = null;
                        dgBaseDims.DataContext = ds;
                        // The grid is sorted by Dimension, then XBRLValue, and grouped by
                        // Dimension. Search and navigation index the items in that order.
                        dgBaseDims.Items.SortDescriptions.Clear();
                        dgBaseDims.Items.GroupDescriptions.Clear();
                        dgBaseDims.Items.SortDescriptions.Add(new SortDescription("Dimension", ListSortDirection.Ascending));
                        dgBaseDims.Items.GroupDescriptions.Add(new PropertyGroupDescription("Dimension"));
                        dgBaseDims.Items.SortDescriptions.Add(new SortDescription("XBRLValue", ListSortDirection.Ascending));

                        MyRibbonWindow.setErr(null);
                    }
                    else
                    {
                        ResetDimDefHashtable(null);
                        dgBaseDims.Visibility = Visibility.Collapsed;
                        btnDimSave.Visibility = Visibility.Collapsed;
                        btnUploadFile.Visibility = Visibility.Collapsed;
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj(
                                           "No column-headers mapped for this provider.", "warning"));
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }
                    txtUploadFileName.Text = "";
                    spBaseDims.Visibility = Visibility.Visible;

                }
            }
            catch(Exception ex)
            {
            	new  ErrorLog().Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            // Runs after errors too, because a freshly loaded provider has no unsaved edits.
            MyRibbonWindow.canMoveAway = true;
        }

        /// <summary>
        /// Uses the same prompt-and-restore pattern as the provider combo, with the shared
        /// handleProviderSelection flag. A vendor choice loads that vendor's base domains and fills
        /// cmbxColNames with the distinct Dimension values plus "-All-", sorted.
        /// </summary>
        private void cmbxVendors_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbxVendors.SelectedIndex < 0) return;
            if (!handleProviderSelection) return;

            if (!MyRibbonWindow.canMoveAway)
            {
                if (
                    MessageBox.Show("Some changes are uncommited.Confirm change vendor?", "Confirm change vendor",
                                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    handleProviderSelection = false;
                    cmbxVendors.SelectedIndex = vendorSelIndex;
                    handleProviderSelection = true;
                    return;
                }
            }
            vendorSelIndex = cmbxVendors.SelectedIndex;
            spColFil.Visibility = Visibility.Visible;
            spUploadDims.Visibility = Visibility.Visible;
            spBaseDims.Visibility = Visibility.Visible;
            // Resetting the column selection makes sure the next pick raises SelectionChanged,
            // even for the same column, and so starts a fresh read.
            cmbxColNames.SelectedIndex = -1;
            lsUplDim.Visibility = Visibility.Collapsed;

            ProviderBO pb = cmbxProvNames.SelectedItem as ProviderBO;
            DomMapBAL oDM = new DomMapBAL();
            DataSet ds = oDM.GetBaseDomainsForProvider(cmbxForm.SelectedValue.ToString(), pb.Name,
                                                       cmbxVendors.SelectedItem.ToString());
            if (ds == null)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   "Error retriving value-mappings for provider " + oDM.errorStr, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            else
            {
                if (ds.Tables["Element"].Rows.Count > 0)
                {
                    if (pb.DataSource == "DB")
                    {
                        List<string> lsCol = new List<string>();
                        foreach (DataRow dr in ds.Tables["Element"].Rows)
                        {
                            if (!lsCol.Contains(dr["Dimension"].ToString())) lsCol.Add(dr["Dimension"].ToString());
                        }
                        lsCol.Add("-All-");
                        lsCol.Sort();
                        cmbxColNames.ItemsSource = lsCol;
                    }
                    ResetDimDefHashtable(ds);
                    
                    ds.Tables["Element"].Columns.Add("TempXMLValue", typeof (String));
                    ds.Tables["Element"].Columns.Add("EditXMLValue", typeof(String));
                    dgBaseDims.Visibility = Visibility.Visible;
                    btnDimSave.Visibility = Visibility.Visible;
                    dgBaseDims.DataContext = null;
                    dgBaseDims.DataContext = ds;
                    dgBaseDims.Items.SortDescriptions.Clear();
                    dgBaseDims.Items.GroupDescriptions.Clear();
                    dgBaseDims.Items.SortDescriptions.Add(new SortDescription("Dimension", ListSortDirection.Ascending));
                    dgBaseDims.Items.GroupDescriptions.Add(new PropertyGroupDescription("Dimension"));
                    dgBaseDims.Items.SortDescriptions.Add(new SortDescription("XBRLValue", ListSortDirection.Ascending));
                    
                    MyRibbonWindow.setErr(null);
                }
                else
                {
                    ResetDimDefHashtable(null);
                    dgBaseDims.Visibility = Visibility.Collapsed;
                    btnDimSave.Visibility = Visibility.Collapsed;
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                        "No column-headers mapped for this provider.", "warning"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
                txtUploadFileName.Text = "";
                spBaseDims.Visibility = Visibility.Visible;
            }
            MyRibbonWindow.canMoveAway = true;
        }

        #endregion

        #region save dim value mp

        /// <summary>
        /// Save sequence: write the radio-button defaults into isDefault; for non-DB providers,
        /// confirm when some header has no values; copy the dataset; remove helper columns and
        /// unmapped or disabled rows; reject duplicate values within a Dimension; then save and
        /// reload. canMoveAway is set back to true only when every step succeeds.
        /// </summary>
        private void btnDimSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A row still in cell edit mode has an uncommitted value, so the save is skipped
                // without a message.
                if (dgBaseDims.SelectedItem is DataRowView && (dgBaseDims.SelectedItem as DataRowView).IsEdit)
                    return;

                string selProvName = "";
                // EXCEL-REPORT mappings are stored under the sheet's text provider name, not under
                // the report provider's name.
                if ((cmbxProvNames.SelectedValue as ProviderBO).DataSource == "EXCEL-REPORT")
                {
                    selProvName = _TextProv;
                }
                else
                {
                  selProvName = (cmbxProvNames.SelectedValue as ProviderBO).Name;
                }
                string provsSource = (cmbxProvNames.SelectedValue as ProviderBO).DataSource;
                DataSet ds = dgBaseDims.DataContext as DataSet;
                // For each default dimension, the row whose TagName matches the chosen entry gets
                // "1" and all the others get "0". For example, rows T1 and T2 with T2 chosen end
                // as T1 "0" and T2 "1".
                foreach (string sDimension in _hstDimDefs.Keys)
                {
                    DataRow[] drss = ds.Tables["Element"].Select("Dimension='" + sDimension.Replace("'", "''") + "'");
                    foreach (DataRow dr in drss)
                    {
                        if (dr["TagName"].ToString() == _hstDimDefs[sDimension].ToString())
                            dr["isDefault"] = "1";
                        else dr["isDefault"] = "0";
                    }
                }

                if (provsSource != "DB")
                {
                    List<string> ls = new List<string>();
                    string hdrMissing = "";
                    foreach (DataRow dr1 in ds.Tables["Element"].Rows)
                    {
                        if (!ls.Contains(dr1["Dimension"].ToString()))
                            ls.Add(dr1["Dimension"].ToString());
                    }
                    foreach (string l in ls)
                    {
                        string lEscaped = l.Replace("'", "''");
                        // A header passes if at least one of its rows has a non-empty XMLValue or
                        // is the default. Its name is collected when the filtered view is empty.
                        // The filter is cleared again afterwards.
                        ds.Tables["Element"].DefaultView.RowFilter = "(Dimension='" + lEscaped +
                                                                     "' AND XMLValue<>'') OR  (Dimension='" + lEscaped +
                                                                     "' AND isDefault='1')";
                        if (ds.Tables["Element"].DefaultView.Count == 0)
                        {
                            hdrMissing = hdrMissing + l + " , ";
                        }
                    }
                    ds.Tables["Element"].DefaultView.RowFilter = "";
                    if (hdrMissing != "")
                    {
                        // The loop builds "A , B , "; dropping the last two characters leaves "A ,
                        // B " for the message.
                        hdrMissing = hdrMissing.Substring(0, hdrMissing.Length - 2);
                        if (
                            MessageBox.Show(
                                "Column headers " + hdrMissing +
                                " have no values mapped.\n Do you want to continue?", "Confirm Save",
                                MessageBoxButton.OKCancel, MessageBoxImage.Question) ==
                            MessageBoxResult.Cancel)
                        {
                            return;
                        }
                    }
                }
                DomMapBAL oDM = new DomMapBAL();
                // Rows and columns are removed from a copy, so the bound grid keeps every row and
                // the user's edits even if the save is cancelled or fails.
                ds = ds.Copy();
                if (ds.Tables["Element"].Columns.IndexOf("PrevVal") >= 0)
                    ds.Tables["Element"].Columns.Remove("PrevVal");
                if (ds.Tables["Element"].Columns.IndexOf("TempXMLValue") >= 0)
                    ds.Tables["Element"].Columns.Remove("TempXMLValue");
                if (ds.Tables["Element"].Columns.IndexOf("EditXMLValue") >= 0)
                    ds.Tables["Element"].Columns.Remove("EditXMLValue");
                // Unmapped, non-default rows are not stored. A row with isDefault null or anything
                // but "1" and an empty XMLValue is dropped.
                DataRow[] drs = ds.Tables["Element"].Select("XMLValue='' AND (isDefault is null Or isDefault<>'1') ");
                foreach (DataRow dr in drs)
                {
                    ds.Tables["Element"].Rows.Remove(dr);
                }
                // Commits the removals and marks the remaining rows unchanged before the dataset
                // is handed to the BAL.
                ds.AcceptChanges();
                // Rows flagged IsDisabled, the ones greyed out in dgBaseDims_LoadingRow, are never
                // saved.
                drs = ds.Tables["Element"].Select("IsDisabled=1");

                foreach (DataRow dr in drs)
                {
                    ds.Tables["Element"].Rows.Remove(dr);
                }
                ds.AcceptChanges();

                // Pairwise check of every remaining row against each row after it, comparing whole
                // XMLValue strings within the same Dimension. Two "US" rows in one Dimension are
                // flagged, while "US:::CA" against "US" is not. All hits are collected and shown
                // together.
                bool validDimVal = true;
                errMessage.Clear();
                for (int i = 0; i < ds.Tables["Element"].Rows.Count; i++)
                {
                    DataRow dr1 = ds.Tables["Element"].Rows[i];
                    if (dr1["XmlValue"].ToString() != "")
                    {
                        for (int j = i + 1; j < ds.Tables["Element"].Rows.Count; j++)
                        {
                            DataRow dr2 = ds.Tables["Element"].Rows[j];
                            if (dr1["XmlValue"].ToString() == dr2["XmlValue"].ToString() &&
                                dr1["Dimension"].ToString() == dr2["Dimension"].ToString())
                            {
                                errMessage.Add(new ErrorDispObj(
                                                   "Cannot have duplicate XMLVALUE " + dr1["XmlValue"] +
                                                   " for XBRLVALUE s" + dr1["XbrlValue"] + " and " +
                                                   dr2["XbrlValue"] +
                                                   " as they belong to same column header " + dr1["Dimension"],
                                                   "error"));
                                validDimVal = false;
                                // Stops at the first partner of row i. Later rows still get their
                                // own pass, so three equal rows give two messages.
                                break;
                            }
                        }
                    }
                }
                if (!validDimVal)
                {
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
                string selVendor = "";
                // A vendor is passed only for DB providers, the only case in which the vendor
                // panel is visible.
                if (spCbxVendors.Visibility == Visibility.Visible)
                {
                    selVendor = cmbxVendors.SelectedItem.ToString();
                }
                if (!oDM.SaveDomainsForProvider(selProvName, selVendor, ds,cmbxForm.SelectedValue.ToString()))

                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       "Error saving value mappings for provider " + oDM.errorStr, "error"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
                else
                {
                    cmbxProvNamesMap.SelectedIndex = -1;
                    cmbxProvNamesMap.ItemsSource = cmbxProvNames.ItemsSource;
                    // Reloads what was saved from the store.
                    DataSet dsNew = oDM.GetBaseDomainsForProvider(cmbxForm.SelectedValue.ToString(),selProvName,selVendor);
                    // Defaults are rebuilt from the stored data. If the reload returns null, the
                    // table is emptied and the grid ends up bound to null.
                    ResetDimDefHashtable(dsNew);
                    
                    if (dsNew != null)
                    {
                        dsNew.Tables["Element"].Columns.Add("TempXMLValue", typeof(String));
                        dsNew.Tables["Element"].Columns.Add("EditXMLValue", typeof(String));
                    }
                    dgBaseDims.DataContext = null;
                    dgBaseDims.Items.SortDescriptions.Clear();
                    dgBaseDims.Items.GroupDescriptions.Clear();
                    dgBaseDims.Items.SortDescriptions.Add(new SortDescription("Dimension", ListSortDirection.Ascending));
                    dgBaseDims.Items.GroupDescriptions.Add(new PropertyGroupDescription("Dimension"));
                    dgBaseDims.Items.SortDescriptions.Add(new SortDescription("XBRLValue", ListSortDirection.Ascending));

                    dgBaseDims.DataContext = dsNew;
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       "Saved value mappings for provider " +selProvName, "info"));
                    MyRibbonWindow.setErr(errMessage);
                }
            }
            catch (Exception ex)
            {
            	new  ErrorLog().Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
                return;
            }
            MyRibbonWindow.canMoveAway = true;
        }

        /// <summary>
        /// Cancels cell editing on default-dimension rows. Any other edit that starts marks the
        /// screen as changed.
        /// </summary>
        private void dgBaseDims_BeginningEdit(object sender, Microsoft.Windows.Controls.DataGridBeginningEditEventArgs e)
        {
            DataRowView drv = dgBaseDims.SelectedItem as DataRowView;
            if (drv != null)
            {
                if (drv["Dimension"].ToString().Contains("Default-Dimension"))
                {
                    e.Cancel = true;
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       "Cannot map value for header which is set as default-header. Select one of the radio-buttons",
                                       "warning"));
                    MyRibbonWindow.setErr(errMessage); return;
                }
            }
            MyRibbonWindow.canMoveAway = false;
        }

        private void dgBaseDims_LoadingRow(object sender, Microsoft.Windows.Controls.DataGridRowEventArgs e)
        {
            // The IsDisabled lookup is made only on rows with more than five fields. A disabled
            // row becomes non-interactive and light grey.
            if ((e.Row.Item as DataRowView).Row.ItemArray.Length > 5)
            {
                if ((e.Row.Item as DataRowView)["IsDisabled"].ToString() == "1")
                {
                    e.Row.IsEnabled = false;
                    e.Row.Background = new SolidColorBrush(Colors.LightGray);
                }
            }
            
        }

        /// <summary>
        /// Delete clears every mapped value of the current row after confirmation. Escape clears
        /// the selection.
        /// </summary>
        private void dgBaseDims_KeyUp(object sender, KeyEventArgs e)
        {
          
            if (dgBaseDims.SelectedIndex >= 0)
            {
                if (e.Key.ToString() == "Delete")
                {
                    if (MessageBox.Show("Clear all mappings for the selected label?", "Confirm Clear", MessageBoxButton.YesNo, MessageBoxImage.Question) ==
                        MessageBoxResult.No) return;
                    // Uses CurrentItem, the row holding keyboard focus, which can differ from
                    // SelectedItem.
                    DataRowView drv = dgBaseDims.CurrentItem as DataRowView;
                    drv["XMLValue"] = "";
                    MyRibbonWindow.canMoveAway = false;
                }
                else if (e.Key.ToString() == "Escape")
                {
                    dgBaseDims.SelectedIndex = -1;
                }
            }
        }
        #endregion

  

        /// <summary>
        /// Both lists follow the control's height minus fixed margins, never going below zero.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            dgBaseDims.Height = Math.Max(0, this.ActualHeight - 140);
            lsUplDim.Height = Math.Max(0, this.ActualHeight - 160);
    }

        private void Button_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        private void Button_KeyDown(object sender, KeyEventArgs e)
        {
        }


        #region Excel upload
        /// <summary>
        /// For EXCEL-REPORT providers: check that the sheet's mapping is valid, take the
        /// textProvider of the first "Column" mapping, and load that text provider's base domains
        /// into the grid. The upload button appears only after this, so the Excel file comes later.
        /// Exceptions show a generic message and are not logged.
        /// </summary>
        private void cmbxProvSheets_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmbxProvSheets.SelectedIndex < 0)
                {
                    return;
                }
                bool  IsvalidMapping = false; 
                ExcelMappingBAL obj = new ExcelMappingBAL();
                IsvalidMapping = obj.GetExMappingType(cmbxForm.SelectedValue.ToString(), (cmbxProvNames.SelectedValue as ProviderBO).Name, cmbxProvSheets.SelectedValue.ToString());
                if (!IsvalidMapping)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       "Mapping for this sheet is not valid.",
                                       "error"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }

                List<ExcelElementCol> ls = obj.GetExcelMappingCol(cmbxForm.SelectedValue.ToString(), (cmbxProvNames.SelectedValue as ProviderBO).Name, cmbxProvSheets.SelectedValue.ToString(), "Column");
                if (ls != null)
                {
                   
                    DomMapBAL oDM = new DomMapBAL();
                    // An empty but non-null list makes this index throw; the catch block below
                    // then shows "Error in mapping process".
                    ExcelElementCol ee = ls[0];
                    string textprov = ee.textProvider;
                    _TextProv = ee.textProvider;
                    DataSet ds = oDM.GetBaseDomainsForProvider(cmbxForm.SelectedValue.ToString(),_TextProv, "");
                    if (ds == null)
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj(
                                           "Error retriving value-mappings for provider " + oDM.errorStr, "error"));
                        MyRibbonWindow.setErr(errMessage);
                    }
                    else
                    {
                        if (ds.Tables["Element"].Rows.Count > 0)
                        {
                            ResetDimDefHashtable(ds);
                            ds.Tables["Element"].Columns.Add("TempXMLValue", typeof(String));
                            ds.Tables["Element"].Columns.Add("EditXMLValue", typeof(String));
                            btnUploadFile.Visibility = Visibility.Visible;
                            dgBaseDims.Visibility = Visibility.Visible;
                            btnDimSave.Visibility = Visibility.Visible;
                            dgBaseDims.DataContext = null;
                            dgBaseDims.DataContext = ds;
                            dgBaseDims.Items.SortDescriptions.Clear();
                            dgBaseDims.Items.GroupDescriptions.Clear();
                            dgBaseDims.Items.SortDescriptions.Add(new SortDescription("Dimension", ListSortDirection.Ascending));
                            dgBaseDims.Items.GroupDescriptions.Add(new PropertyGroupDescription("Dimension"));
                            dgBaseDims.Items.SortDescriptions.Add(new SortDescription("XBRLValue", ListSortDirection.Ascending));

                            MyRibbonWindow.setErr(null);
                        }
                        else
                        {
                            ResetDimDefHashtable(null);
                            dgBaseDims.Visibility = Visibility.Collapsed;
                            btnDimSave.Visibility = Visibility.Collapsed;
                            btnUploadFile.Visibility = Visibility.Collapsed;
                            errMessage.Clear();
                            errMessage.Add(new ErrorDispObj(
                                               "No column-headers mapped for this provider.", "warning"));
                            MyRibbonWindow.setErr(errMessage);
                            return;
                        }
                        txtUploadFileName.Text = "";
                        spBaseDims.Visibility = Visibility.Visible;

                    }

                }
                else
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       "Entry is not present for selected sheet",
                                       "error"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
            }
            catch(Exception)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   "Error in mapping process",
                                   "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// Converts the chosen sheet of the uploaded Excel file into a temporary text file, then
        /// reads it like an uploaded file. The read uses a TEXT-PIPE provider named _TextProv, so
        /// the file is split on '|' and its headers are checked against the text provider. Both the
        /// provider sheet and the file upload must come first.
        /// </summary>
        private void cmbxSheet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmbxSheet.SelectedIndex < 0)
                {
                    return;
                }
                // A provider sheet is required because it is what sets _TextProv for the read.
                if (cmbxProvSheets.SelectedIndex < 0)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       "Please select provider sheet", "error"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }

                string sTempFileFullPath = "";
                string sExcelFileFullPath = this._filePath;

                String sProvider = (cmbxProvNames.SelectedValue as ProviderBO).Name.ToString();

                ExcelMappingBAL oExcel = new ExcelMappingBAL();
                FolderPath path = new FolderPath();
                FormDetails formDetails = new FormDetails();


                string schemaNames = formDetails.GetSchemaFileName(cmbxForm.SelectedValue.ToString());
                string dirPath = path.getPath("Taxonomy", cmbxForm.SelectedValue.ToString());

                // Simple concatenation, so dirPath must already end with a path separator.
                string xsdFilePath = dirPath + schemaNames;


                // The "{namespace}" prefix plus a local name forms an expanded LINQ to XML name,
                // matching xs:element anywhere in the schema.
                string xsnamespace = "{http://www.w3.org/2001/XMLSchema}";
                XDocument xmlSchemaDoc = XDocument.Load(xsdFilePath);

                // Collects the distinct name attribute of every element. An element without a name
                // attribute throws here and lands in the generic error message.
                List<string> allXsdElements = (from xele in xmlSchemaDoc.Descendants(xsnamespace + "element")
                                               select xele.Attribute("name").Value.ToString()).Distinct().ToList();


                sTempFileFullPath = oExcel.ConvertExcelToTempText(sExcelFileFullPath, cmbxForm.SelectedValue.ToString(), cmbxSheet.SelectedValue.ToString(),sProvider, allXsdElements);

                // An empty path is how ConvertExcelToTempText reports failure; the value list is
                // cleared in that case.
                if (sTempFileFullPath == "")
                {
                    lsUplDim.ItemsSource = null;
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(
                                       "Error in uploding the excel file.", "error"));
                    MyRibbonWindow.setErr(errMessage);
                    return;

                }
                else
                {
                    MyRibbonWindow.setErr(null);
                    spUploadDims.Visibility = Visibility.Visible;
                    txtUploadFileName.Text = sExcelFileFullPath;
                    // Multiplier 1 is set on the provider object here; ReadFile itself only reads
                    // DataSource and Name.
                    ProviderBO pr = new ProviderBO();
                    pr.DataSource = "TEXT-PIPE";
                    pr.Name = this._TextProv;
                    pr.Multiplier = 1;
                    BackgroundWorker bgw = new BackgroundWorker();
                    bgw.DoWork += bgw_ReadFile_DoWork;
                    bgw.RunWorkerCompleted += bgw_ReadFile_RunWorkerCompleted;
                    Hashtable hstReadFile = new Hashtable();
                    hstReadFile.Add("file", sTempFileFullPath);
                    hstReadFile.Add("provider", pr);
                    hstReadFile.Add("formName", cmbxForm.SelectedItem.ToString());
                    bgw.RunWorkerAsync(hstReadFile);
                    MyRibbonWindow.setLoading(1, "Reading file, please wait ...");
                }

            }
            catch (Exception)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(
                                   "Error in uploding the excel file.", "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }
        #endregion

        /// <summary>
        /// Message left by the last ReadFile. It is set on the worker thread, reset at the start of
        /// each read, and checked by bgw_ReadFile_RunWorkerCompleted on the UI thread.
        /// </summary>
        string error = "";
        /// <summary>
        /// Reads a delimited file whose first line holds headers. Each non-empty value under a kept
        /// header is added once as a Hdr/Val pair. For example, headers "A|B|C" filtered to {A, "",
        /// C} and line "1|2|3" give {A,1} and {C,3}, and a repeated line adds nothing. The
        /// duplicate scan is linear per value, so cost grows with the square of the distinct pairs.
        /// </summary>
        private List<DomList> ReadFile(string fileName, ProviderBO pr, string formName)
        {
            error = "";
            List<DomList> lsDomlist = new List<DomList>();
            // CSV splits on ','. TEXT-PIPE and any other source split on '|'.
            char delimitter = '|';
            string dataSource = pr.DataSource;
            if (dataSource == "TEXT-PIPE")
                delimitter = '|';
            else if (dataSource == "CSV")
                delimitter = ',';
            using (TextReader textReader = new StreamReader(fileName))
            {
                string provName = pr.Name;
                string line = "";
                string[] headers = null;
                DomMapBAL oDM = null;

                DomList dlm = null;

                bool addThisVal = false;

                if ((line = textReader.ReadLine()) != null) //read the first line with titles
                {
                    headers = line.Split(delimitter);
                    // A single header usually means the delimiter does not match the file, for
                    // example a comma file read as TEXT-PIPE. An empty list is returned with a
                    // message.
                    if(headers.Length==1)
                    {
                        this.error = "The sample file is not matching with the provider source-type";
                        return new List<DomList>();
                    }
                    oDM = new DomMapBAL();
                    // Headers come back filtered, and an empty string marks a column to skip. The
                    // data loop indexes this array by column position, so every line must have no
                    // more fields than it holds.
                    headers = oDM.ValidateAndFilterHeaders(headers, provName,formName);
                    if (oDM.errorStr != "")
                    {
                        this.error = oDM.errorStr;
                    }
                    while ((line = textReader.ReadLine()) != null) //read data
                    {
                        string[] values = line.Split(delimitter);
                        for (int j = 0; j < values.Length; j++)
                        {
                            if(values[j]=="")
                            { continue; }
                            // Blank values were skipped above, so only a non-empty value under a
                            // kept header is considered.
                            if (headers[j] != "")
                            {
                                addThisVal = true;
                                //check for duplicate header and value combination
                                foreach (DomList d in lsDomlist)
                                {
                                    if (d.Hdr == headers[j] && d.Val == values[j])
                                    {
                                        addThisVal = false;
                                        break;
                                    }
                                }
                                if (addThisVal)
                                {
                                    dlm = new DomList();
                                    dlm.Hdr = headers[j];
                                    dlm.Val = values[j];
                                    lsDomlist.Add(dlm);
                                }
                            }
                        }
                    }
                }

                textReader.Close();
            }
            return lsDomlist;
        }

        #region file navigation
        /// <summary>
        /// Last search term used. A change in the text restarts the search position.
        /// </summary>
        private string searchText1 = "";
        /// <summary>
        /// Position in dgBaseDims.Items, which is in sorted view order, of the last match found by
        /// the search buttons.
        /// </summary>
        private int currIdx1 = 0;
        /// <summary>
        /// Searches downwards from the last match for a row whose XMLValue or XBRLValue contains
        /// the text, ignoring case, then selects it and scrolls to it. A new term starts at -1, so
        /// row 0 is checked first. With no further match, the previous match is reselected and a
        /// message is shown.
        /// </summary>
        private void btnNext1_Click(object sender, RoutedEventArgs e)
        {
            if(SearchBox1.Text=="")
            {
                return;
            }
            if (searchText1 != SearchBox1.Text)
            {
                currIdx1 = -1;
                searchText1 = SearchBox1.Text;
            }
            for (int i = currIdx1 + 1; i < dgBaseDims.Items.Count; i++)
            {
                DataRowView dr = dgBaseDims.Items[i] as DataRowView;
                if (dr["XMLValue"].ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0
                    || dr["XBRLValue"].ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    currIdx1 = i;
                    dgBaseDims.SelectedIndex = currIdx1;
                    dgBaseDims.ScrollIntoView(dr);
                    dgBaseDims.UpdateLayout();
                    return;
                }
            }
            if (currIdx1 >= 0)
            {
                dgBaseDims.SelectedIndex = currIdx1;
                dgBaseDims.UpdateLayout();
            }
            MessageBox.Show("No Item Found below");
        }

        /// <summary>
        /// Same search as btnNext1_Click but moving upwards from the last match, reselecting it and
        /// showing a message when nothing is found above.
        /// </summary>
        private void btnPrev1_Click(object sender, RoutedEventArgs e)
        {
            if(SearchBox1.Text=="")
            {
                return;
            }
            if (searchText1 != SearchBox1.Text)
            {
                currIdx1 = 1;
                searchText1 = SearchBox1.Text;
            }
            for (int i = currIdx1 - 1; i >= 0; i--)
            {
                DataRowView dr = dgBaseDims.Items[i] as DataRowView;
                if (dr["XMLValue"].ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0
                    || dr["XBRLValue"].ToString().IndexOf(searchText1, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    currIdx1 = i;
                    dgBaseDims.SelectedIndex = currIdx1;
                    dgBaseDims.ScrollIntoView(dr);
                    dgBaseDims.UpdateLayout();
                    return;
                }
            }
            if (currIdx1 >= 0)
            {
                dgBaseDims.SelectedIndex = currIdx1;
                dgBaseDims.UpdateLayout();
            }
            MessageBox.Show("No Item Found above");
        }
        #endregion
    }
}
