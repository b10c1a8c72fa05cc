/*
 * Lets a user pick a form and a reporting date, then shows that form's providers and the files
 * already stored for the date, and uploads, replaces or deletes provider source files. The
 * constructor fills the form list according to the user's role. btnSubmit_Click checks the date,
 * fills the provider combo and the file grid, and stores the form's ExcelText list. cmbxProvLs is
 * filled only there, so Browse and Upload depend on Submit having run. Upload takes one of two
 * paths based on provType's text: Excel reports are processed and then saved, while text files
 * pass a financial-year rule and ValidateUploadingFile before saving. Submit, Browse, Upload and
 * Delete all report through the shared errMessage list passed to MyRibbonWindow.setErr.
 */
using BridgeTool.BAL;
using BridgeTool.BO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for UploadDataFile.xaml
    /// </summary>
    public partial class UploadDataFile : UserControl
    {
        /// <summary>
        /// Every handler that reports a message passes this same list to MyRibbonWindow.setErr.
        /// Most handlers clear it just before adding a single message. btnUpload_Click clears it
        /// once at the start, so each failed check adds its own entry and the user sees them all
        /// together.
        /// </summary>
        private List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        /// <summary>
        /// Holds the names from GetExcelTextProvider for the form last submitted, and is null until
        /// btnSubmit_Click runs. A provider is hidden when its Name equals an entry, and an
        /// uploaded file is hidden when its FileName contains an entry. An entry "ABC" therefore
        /// hides a provider named "ABC" and also a file named "X_ABC_1.txt".
        /// </summary>
        private List<string> ExcelText = null;
        /// <summary>
        /// Starts with the upload grid hidden and fills the form list according to the user's role.
        /// </summary>
        public UploadDataFile()
        {
            InitializeComponent();
            // The grid stays hidden until btnSubmit_Click succeeds, so no file list shows before a
            // form and a date have been checked.
            this.gridUploadFiles.Visibility = System.Windows.Visibility.Collapsed;
            ProviderBAL providerBAL = new ProviderBAL();
            // Admins get every form from ProviderBAL. For anyone else the role checks fall through
            // in order: a user who is not RA gets the BA forms, RA without BA gets the RA forms,
            // and RA with BA gets the combined list.
            if (loginBO.IsAdmin())
            {
                cmbxForm.ItemsSource = providerBAL.GetForms();
            }
            else
            {
                if (loginBO.IsRA() == false)
                {
                    cmbxForm.ItemsSource = loginBO.GetFormsForBA();
                }
                else
                {
                    if (loginBO.IsBA() == false)
                    {
                        cmbxForm.ItemsSource = loginBO.GetFormsForRA();
                    }
                    else
                    {
                        cmbxForm.ItemsSource = loginBO.GetFormsForBAandRA();
                    }
                }
            }
            // Passing null rather than a list is how every path in this control reports that there
            // is no message.
            MyRibbonWindow.setErr(null);
        }

        // EVENTS - UploadDataFile
        private void cmbxForm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A new form makes the provider and file lists shown for the old one out of date, so
            // the grid is hidden until Submit is pressed again.
            this.gridUploadFiles.Visibility = System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// Hides the grid for the same reason as a form change, then rewrites the picker text as a
        /// two-digit day, an abbreviated month name and a four-digit year, joined by hyphens.
        /// </summary>
        private void dtSelectedDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dtSelectedDate.SelectedDate.HasValue)
            {
                this.gridUploadFiles.Visibility = System.Windows.Visibility.Collapsed;
                // The dd-MMM-yyyy pattern contains no space, so Split(' ')[0] returns the whole
                // formatted string. The month abbreviation follows the current culture.
                dtSelectedDate.Text = String.Format("{0:dd-MMM-yyyy}", dtSelectedDate.SelectedDate.Value).Split(' ')[0];
            }
        }
        /// <summary>
        /// Checks the chosen date, loads the providers and the already uploaded files for that form
        /// and date, and reveals the upload grid. Nothing happens unless both a date and a form are
        /// chosen.
        /// </summary>
        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            if (dtSelectedDate.SelectedDate == null || cmbxForm.SelectedIndex < 0)
                return;
            try
            {
                DateTime dateTime1 = dtSelectedDate.SelectedDate.Value;
                string formattedDate = String.Format("{0:dd-MMM-yyyy}", dateTime1);
                string dateText = formattedDate.Split(' ')[0];
                // The picker text is reset to the same dd-MMM-yyyy form the date handlers use.
                // btnBrowse_Click later puts this text into the file dialog title.
                dtSelectedDate.Text = dateText;
                DateTime? selectedDate = dtSelectedDate.SelectedDate;
                DateTime now = DateTime.Now;
                // A date picked from the calendar carries no time of day, so today's date compares
                // below DateTime.Now and passes. Only a later day is refused, and that message is
                // marked info rather than error.
                if (selectedDate > now)
                {
                    this.errMessage.Clear();
                    this.errMessage.Add(new ErrorDispObj("Cannot upload files beyond today's date", "info"));
                    MyRibbonWindow.setErr(this.errMessage);
                    return;
                }
                else
                {
                    FormDetails formDetails = new FormDetails();
                    DateTime dateTime2 = dtSelectedDate.SelectedDate.Value;
                    string sf = cmbxForm.SelectedValue.ToString();
                    // The form-specific date rule is in FormDetails.ValidateSelectedDate. When it
                    // fails, the message is both shown and logged, and the file panel is hidden.
                    if (!formDetails.ValidateSelectedDate(dateTime2, sf))
                    {
                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("Invalid date for the selected form", "error"));
                        new ErrorLog().StringSave("Invalid date for the selected form");
                        this.stkPnlUplFiles.Visibility = System.Windows.Visibility.Collapsed;
                        MyRibbonWindow.setErr(this.errMessage);
                        return;
                    }
                    else
                    {
                        // The panel is hidden while the lists load, so it stays hidden if the
                        // provider list fails. It is shown again only at the end of a successful
                        // pass.
                        this.stkPnlUplFiles.Visibility = System.Windows.Visibility.Collapsed;
                        MyRibbonWindow.setErr(null);
                        ProviderBAL providerBAL = new ProviderBAL();
                        // A null result, not an empty list, signals failure, and
                        // providerBAL.errorStr then holds the reason that is shown and logged.
                        List<ProviderBO> providerLists = providerBAL.GetProviderLists(cmbxForm.SelectedValue.ToString());
                        ExcelMappingBAL excelMappingBAL = new ExcelMappingBAL();
                        // The result is kept in the field so btnUpload_Click can apply the same
                        // filter to the list it reloads after an Excel upload.
                        this.ExcelText = excelMappingBAL.GetExcelTextProvider(cmbxForm.SelectedValue.ToString());
                        if (providerLists == null)
                        {
                            this.errMessage.Clear();
                            this.errMessage.Add(new ErrorDispObj(providerBAL.errorStr, "error"));
                            new ErrorLog().StringSave(providerBAL.errorStr);
                            MyRibbonWindow.setErr(this.errMessage);
                            return;
                        }
                        else
                        {
                            //To remove "DB" data source
                            for (int i = 0; i < providerLists.Count; i++)
                            {
                                // Providers whose DataSource is exactly "DB" are dropped from the
                                // list offered for upload.
                                if (providerLists[i].DataSource == "DB")
                                {
                                    // Stepping i back after RemoveAt rechecks the element that
                                    // shifted into slot i. Without that step, the second of two
                                    // adjacent matches would be skipped.
                                    providerLists.RemoveAt(i);
                                    i--;
                                }
                            }

                            //to remove EXCEL-TEXT provider
                            if (ExcelText != null)
                            {
                                // Each ExcelText entry removes every provider whose Name matches
                                // it exactly, including case.
                                foreach (string ExcelForm in ExcelText)
                                {
                                    string FormName = ExcelForm;
                                    for (int i = 0; i < providerLists.Count; i++)
                                    {
                                        if (providerLists[i].Name == FormName)
                                        {
                                            providerLists.RemoveAt(i);
                                            i--;
                                        }
                                    }
                                }
                            }
                            // Only the filtered list reaches the provider combo, and this is the
                            // only place in the control where cmbxProvLs gets its items.
                            cmbxProvLs.ItemsSource = providerLists;
                        }
                        DataLoaderBAL dataLoaderBAL = new DataLoaderBAL();
                        // The "u" format gives "yyyy-MM-dd HH:mm:ssZ", so splitting on the space
                        // leaves the "yyyy-MM-dd" date that keys the stored files. btnUpload_Click
                        // builds sorhUid the same way.
                        string reportingDateText = String.Format("{0:u}", dateTime1);
                        string sorhUid = reportingDateText.Split(' ')[0];
                        // The ExcelText filter below is skipped when either list is null, so a
                        // null file list reaches the grid unchanged.
                        List<UploadFilesBO> uploadedFilesForDate = dataLoaderBAL.GetUploadedFilesForDate(sorhUid, cmbxForm.SelectedValue.ToString());
                        //to remove EXCEL-TEXT files
                        if (ExcelText != null && uploadedFilesForDate != null)
                        {
                            foreach (string ExcelForm in ExcelText)
                            {
                                string FormName = ExcelForm;
                                for (int i = 0; i < uploadedFilesForDate.Count; i++)
                                {
                                    // This match uses Contains on the file name, which is looser
                                    // than the exact Name match used for providers.
                                    if (uploadedFilesForDate[i].FileName.Contains(FormName))
                                    {
                                        uploadedFilesForDate.RemoveAt(i);
                                        i--;
                                    }
                                }
                            }
                        }
                        // btnUpload_Click and btnDelFile_Click read this same List back from
                        // ItemsSource, for the duplicate check and for removing a deleted row.
                        this.dgUplFiles.ItemsSource = uploadedFilesForDate;
                        this.stkPnlUplFiles.Visibility = System.Windows.Visibility.Visible;
                        this.gridUploadFiles.Visibility = System.Windows.Visibility.Visible;
                        this.expAddFile.IsExpanded = true;
                        MyRibbonWindow.setErr(null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and its message shown, and the panels keep whatever
                // visibility they had reached.
                new ErrorLog().Save(ex);
                this.errMessage.Clear();
                this.errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(this.errMessage);
            }
            // This flag is set on every exit that reaches the end of the method, including after
            // an exception. The early returns for a future date, an invalid date or a failed
            // provider list skip it.
            MyRibbonWindow.canMoveAway = true;
        }
        /// <summary>
        /// Applies the same dd-MMM-yyyy text to the From-Date picker used for a period.
        /// </summary>
        private void dtSelectedDate1_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.dtSelectedDate1.SelectedDate.HasValue)
            {
                this.dtSelectedDate1.Text = String.Format("{0:dd-MMM-yyyy}", this.dtSelectedDate1.SelectedDate.Value).Split(' ')[0];
            }
        }
        /// <summary>
        /// Applies the same dd-MMM-yyyy text to the To-Date picker.
        /// </summary>
        private void dtSelectedDate2_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.dtSelectedDate2.SelectedDate.HasValue)
            {
                this.dtSelectedDate2.Text = String.Format("{0:dd-MMM-yyyy}", this.dtSelectedDate2.SelectedDate.Value).Split(' ')[0];
            }
        }
        /// <summary>
        /// Opens a file dialog filtered by provider type and copies the chosen path into
        /// txtUplFile.
        /// </summary>
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when no provider is chosen. The method stops before building
                // the dialog, because the provider's name goes into its title.
                if (cmbxProvLs.SelectedIndex == -1)
                {
                    this.errMessage.Clear();
                    this.errMessage.Add(new ErrorDispObj("Please select a provider", "error"));
                    MyRibbonWindow.setErr(this.errMessage);
                    return;
                }
                MyRibbonWindow.setErr(null);

                // provType's text picks the filter: exactly "EXCEL-REPORT" allows .xls and .xlsx,
                // and any other value allows .txt and .dat. btnUpload_Click uses the same test to
                // choose its path.
                if (provType.Content.ToString() != "EXCEL-REPORT")
                {
                    Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                    ProviderBO provider = cmbxProvLs.SelectedValue as ProviderBO;
                    dlg.Title = "Select upload file for provider " + provider.Name + " for date " + dtSelectedDate.Text;
                    // In the filter string, the text before the pipe is the label shown to the
                    // user. The semicolon-separated patterns after the pipe decide which files the
                    // dialog lists.
                    dlg.Filter = "Text file(*.txt) or Data file(*dat)|*.txt;*.dat";
                    // Display OpenFileDialog by calling ShowDialog method 
                    Nullable<bool> result = dlg.ShowDialog();
                    // Get the selected file name and display in a TextBox 
                    if (result == true)
                    {
                        // ShowDialog returns true only when the user confirms. On cancel, the
                        // previous path stays in the text box.
                        txtUplFile.Text = dlg.FileName;
                    }
                }
                else
                {
                    Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                    ProviderBO provider = cmbxProvLs.SelectedValue as ProviderBO;
                    dlg.Title = "Select upload file for provider " + provider.Name + " for date " + dtSelectedDate.Text;
                    dlg.Filter = "Excel file(*.xls) or (*xlsx)|*.xls;*.xlsx";
                    // Display OpenFileDialog by calling ShowDialog method 
                    Nullable<bool> result = dlg.ShowDialog();
                    // Get the selected file name and display in a TextBox 
                    if (result == true)
                    {
                        txtUplFile.Text = dlg.FileName;
                    }
                }
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                this.errMessage.Clear();
                this.errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(this.errMessage);
            }
        }
        /// <summary>
        /// Validates the selections, asks before replacing a file already listed, then stores the
        /// file through DataLoaderBAL. The Excel-report path processes the workbook before saving.
        /// The text path applies a financial-year rule and ValidateUploadingFile first.
        /// </summary>
        private void btnUpload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.errMessage.Clear();

                // provType is read at click time, so the path taken follows the current text, not
                // the text that set the Browse filter.
                if (provType.Content.ToString() == "EXCEL-REPORT")
                {
                    #region 'Validation'
                    // Validation adds every problem it finds instead of stopping at the first, so
                    // all of them appear in one list.
                    if (cmbxProvLs.SelectedIndex == -1)
                    {
                        this.errMessage.Add(new ErrorDispObj("Please select a provider", "error"));
                    }

                    if (txtUplFile.Text == "")
                    {
                        this.errMessage.Add(new ErrorDispObj("Please browse a file", "error"));
                    }
                    else
                    {
                        // The extension is the text after the last dot and is compared
                        // case-sensitively. "C:\data\q1.rep.xlsx" passes, but "q1.XLSX" is
                        // refused.
                        string[] TempStr = txtUplFile.Text.Split('.');
                        if (TempStr[TempStr.Length - 1] != "xls" && TempStr[TempStr.Length - 1] != "xlsx")
                        {
                            this.errMessage.Add(new ErrorDispObj("Only Excel-Reports are allowed to be upload", "error"));
                        }
                    }

                    // Period dates are checked only when the period box is ticked. Otherwise any
                    // From-Date or To-Date values are ignored here and in the code below.
                    if (chkPeriodType.IsChecked.Value)
                    {
                        if (dtSelectedDate1.SelectedDate == null)
                        {
                            errMessage.Add(new ErrorDispObj("From-Date has no value", "error"));
                        }
                        if (dtSelectedDate2.SelectedDate == null)
                        {
                            errMessage.Add(new ErrorDispObj("To-Date has no value", "error"));
                        }
                        // Each bound is compared with the current time, and the order check runs
                        // only when both dates are set. A missing date therefore yields one
                        // message rather than an exception.
                        if (dtSelectedDate1.SelectedDate != null && dtSelectedDate1.SelectedDate.Value > DateTime.Now)
                        {
                            errMessage.Add(new ErrorDispObj("From-Date cannot be greater than today", "error"));
                        }
                        if (dtSelectedDate2.SelectedDate != null && dtSelectedDate2.SelectedDate.Value > DateTime.Now)
                        {
                            errMessage.Add(new ErrorDispObj("To-Date cannot be greater than today", "error"));
                        }
                        if (dtSelectedDate1.SelectedDate != null && dtSelectedDate2.SelectedDate != null && dtSelectedDate1.SelectedDate.Value > dtSelectedDate2.SelectedDate.Value)
                        {
                            errMessage.Add(new ErrorDispObj("From-Date cannot be greater than To-Date", "error"));
                        }
                    }
                    // Any collected message stops the upload before anything is read or written.
                    if (errMessage.Count > 0)
                    {
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }
                    if (errMessage.Count == 0)
                    {
                        MyRibbonWindow.setErr(null);
                    }
                    #endregion

                    // A provider is known to be selected here, because the validation above
                    // returns otherwise.
                    string providerName = (cmbxProvLs.SelectedValue as ProviderBO).Name;
                    // This is the grid list filled by btnSubmit_Click or by a previous upload.
                    // When it is null, the duplicate check is skipped.
                    List<UploadFilesBO> uploadedList = this.dgUplFiles.ItemsSource as List<UploadFilesBO>;
                    bool uploadFile = false;
                    #region 'sorhUid declaration'
                    // sorhUid is the reporting date as "yyyy-MM-dd". It keys the stored file, the
                    // date folder and the reloaded list.
                    DateTime dateTime1 = dtSelectedDate.SelectedDate.Value;
                    string reportingDateText = String.Format("{0:u}", dateTime1);
                    string sorhUid = reportingDateText.Split(' ')[0];
                    String dateTime2 = sorhUid;
                    if (chkPeriodType.IsChecked.Value)
                    {
                        string endDateText = String.Format("{0:u}", dtSelectedDate2.SelectedDate.Value);
                        dateTime2 = endDateText.Split(' ')[0];
                    }
                    #endregion
                    // The Excel path compares the bare file name, the text after the last
                    // backslash, with the names in the grid.
                    string fileName = txtUplFile.Text.Substring(txtUplFile.Text.LastIndexOf('\\') + 1);
                    uploadFile = true;

                    #region 'File Check'
                    if (uploadedList != null)
                    {
                        foreach (UploadFilesBO uploaded in uploadedList) // Loop through List with foreach
                        {
                            // Only the first matching name triggers the prompt. Cancel stops the
                            // upload with an info message, and OK continues and replaces the file.
                            if (uploaded.FileName == fileName)
                            {
                                if (MessageBox.Show("Source file for selected provider and selected date range already exists.\nAre you sure you want to replace source file for the selected provider?", "Confirm Source File Replace",
                                MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                                    uploadFile = false;
                                break;
                            }
                        }
                    }
                    if (uploadFile == false)
                    {
                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("Upload File cancelled", "info"));
                        MyRibbonWindow.setErr(this.errMessage);
                        return;
                    }
                    #endregion

                    DataLoaderBAL dataLoaderBAL = new DataLoaderBAL();

                    UploadFilesBO uploadFileBO = new UploadFilesBO();
                    ProviderBO provider = cmbxProvLs.SelectedValue as ProviderBO;
                    // FileName carries the full chosen path, not the bare name used for the
                    // duplicate check. FromDate and ToDate are set only when a period is ticked.
                    uploadFileBO.FileName = txtUplFile.Text;
                    uploadFileBO.ProviderObj = provider;
                    uploadFileBO.Date = sorhUid;
                    if (chkPeriodType.IsChecked.Value)
                    {
                        DateTime tempDate = dtSelectedDate2.SelectedDate.Value;
                        string toDateText = String.Format("{0:u}", tempDate);
                        uploadFileBO.ToDate = toDateText.Split(' ')[0];
                        tempDate = dtSelectedDate1.SelectedDate.Value;
                        string fromDateText = String.Format("{0:u}", tempDate);
                        uploadFileBO.FromDate = fromDateText.Split(' ')[0];
                    }

                    DataProperty propreader = new DataProperty();
                    string uiform = cmbxForm.SelectedValue.ToString();
                    // The Excel report is processed only when the provider and form properties
                    // load. If they do not, or the processing fails, an error is shown and the
                    // file is not saved.
                    bool propReadStatus = propreader.ReadProperty(providerName, uiform);
                    bool createsFileStatus = false;
                    if (propReadStatus)
                    {
                        SummaryData Obj = new SummaryData(txtUplFile.Text);
                        createsFileStatus = Obj.ProcessExcel(sorhUid, providerName, cmbxForm.SelectedValue.ToString());
                    }
                    if (!createsFileStatus)
                    {
                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("Error in processing Excel-report", "error"));
                        MyRibbonWindow.setErr(this.errMessage);
                        return;
                    }

                    // Files for a form go under its DataSource path, then the reporting date, then
                    // the provider name. The parts are joined as plain text, so the returned path
                    // must end with a separator for the date folder to sit inside it.
                    FolderPath fp = new FolderPath();
                    string path = fp.getPath("DataSource", cmbxForm.SelectedValue.ToString());

                    DirectoryInfo dirInfo = null;
                    // CreateDirectory also builds any missing parent folders, so the date folder
                    // is created the first time any provider uploads for that date.
                    if (!Directory.Exists(path + sorhUid + "\\" + providerName))
                        dirInfo = Directory.CreateDirectory(path + sorhUid + "\\" + providerName);
                    else
                        dirInfo = new DirectoryInfo(path + sorhUid + "\\" + providerName);
                    fp = null;

                    #region 'Upload File'
                    // A false result means the save failed. errorStr is appended to the message
                    // with no separator.
                    if (dataLoaderBAL.SaveUploadedFile(uploadFileBO, cmbxForm.SelectedValue.ToString()) == false)
                    {
                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("Error uploading the file" + dataLoaderBAL.errorStr, "error"));
                        MyRibbonWindow.setErr(this.errMessage);
                    }
                    else
                    {
                        // The list is fetched again for the reporting date and filtered by the
                        // ExcelText stored at Submit, so the grid matches what btnSubmit_Click
                        // would show.
                        List<UploadFilesBO> uploadedFilesForDate = dataLoaderBAL.GetUploadedFilesForDate(uploadFileBO.Date, cmbxForm.SelectedValue.ToString());
                        this.dgUplFiles.ItemsSource = null;
                        //to remove EXCEL-TEXT files
                        if (ExcelText != null && uploadedFilesForDate != null)
                        {
                            foreach (string ExcelForm in ExcelText)
                            {
                                string FormName = ExcelForm;
                                for (int i = 0; i < uploadedFilesForDate.Count; i++)
                                {
                                    if (uploadedFilesForDate[i].FileName.Contains(FormName))
                                    {
                                        uploadedFilesForDate.RemoveAt(i);
                                        i--;
                                    }
                                }
                            }
                        }
                        this.dgUplFiles.ItemsSource = uploadedFilesForDate;
                        // Clearing the path means a second click on Upload fails validation until
                        // a file is browsed again.
                        this.txtUplFile.Text = "";
                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("File uploaded successfully", "info"));
                        MyRibbonWindow.setErr(this.errMessage);
                    }
                    #endregion
                }
                else
                {
                    #region 'Validation'
                    // The text-file path repeats the checks of the Excel path, with .txt and .dat
                    // as the allowed extensions, then adds the financial-year rule for periods.
                    if (cmbxProvLs.SelectedIndex == -1)
                    {
                        this.errMessage.Add(new ErrorDispObj("Please select a provider", "error"));
                    }

                    if (txtUplFile.Text == "")
                    {
                        this.errMessage.Add(new ErrorDispObj("Please browse a file", "error"));
                    }
                    else
                    {
                        string[] TempStr = txtUplFile.Text.Split('.');
                        if (TempStr[TempStr.Length - 1] != "txt" && TempStr[TempStr.Length - 1] != "dat")
                        {
                            this.errMessage.Add(new ErrorDispObj("Only text files are allowed to be upload", "error"));
                        }
                    }

                    if (chkPeriodType.IsChecked.Value)
                    {
                        if (dtSelectedDate1.SelectedDate == null)
                        {
                            errMessage.Add(new ErrorDispObj("From-Date has no value", "error"));
                        }
                        if (dtSelectedDate2.SelectedDate == null)
                        {
                            errMessage.Add(new ErrorDispObj("To-Date has no value", "error"));
                        }
                        if (dtSelectedDate1.SelectedDate != null && dtSelectedDate1.SelectedDate.Value > DateTime.Now)
                        {
                            errMessage.Add(new ErrorDispObj("From-Date cannot be greater than today", "error"));
                        }
                        if (dtSelectedDate2.SelectedDate != null && dtSelectedDate2.SelectedDate.Value > DateTime.Now)
                        {
                            errMessage.Add(new ErrorDispObj("To-Date cannot be greater than today", "error"));
                        }
                        if (dtSelectedDate1.SelectedDate != null && dtSelectedDate2.SelectedDate != null && dtSelectedDate1.SelectedDate.Value > dtSelectedDate2.SelectedDate.Value)
                        {
                            errMessage.Add(new ErrorDispObj("From-Date cannot be greater than To-Date", "error"));
                        }
                        // The financial-year rule needs both period dates, and it reads the
                        // reporting date from dtSelectedDate without a null check.
                        if (dtSelectedDate1.SelectedDate != null && dtSelectedDate2.SelectedDate != null)
                        {
                            DateTime dateFrom = dtSelectedDate1.SelectedDate.Value;
                            DateTime dateTo = dtSelectedDate2.SelectedDate.Value;
                            DateTime dateCurr = dtSelectedDate.SelectedDate.Value;

                            // The range must run exactly from 1 April of one year to 31 March of
                            // the next, and any other pair gives the one-financial-year message.
                            // For example, 1 April of Y-1 to 31 March of Y passes, but 1 April to
                            // 30 March fails.
                            if (dateTo.Year - 1 == dateFrom.Year && dateTo.Month == 3 && dateTo.Day == 31 && dateFrom.Month == 4 && dateFrom.Day == 1)
                            {
                                // With the reporting date in March of year R, a range ending in
                                // R-1, R-2 or R-3 passes. One ending in R fails as this year's
                                // report, and one ending in R-4 or earlier fails the three-year
                                // test.
                                if (dateCurr.Month == 3)
                                {
                                    if (dateTo.Year + 3 < dateCurr.Year)
                                    {
                                        errMessage.Add(new ErrorDispObj("The date-range for upload file must be within 3 financial years of reporting date", "error"));
                                    }
                                    if (dateTo.Year == dateCurr.Year)
                                    {
                                        errMessage.Add(new ErrorDispObj("Cannot upload operational risk report for this year", "error"));
                                    }
                                }
                                else
                                {
                                    // Outside March the limit is one year tighter: a range ending
                                    // in R, R-1 or R-2 passes, and one ending in R-3 fails.
                                    if (dateTo.Year + 2 < dateCurr.Year)
                                    {
                                        errMessage.Add(new ErrorDispObj("The date-range for uploaded file must be within 3 financial years of reporting date", "error"));
                                    }
                                }
                            }
                            else
                            {
                                errMessage.Add(new ErrorDispObj("Invalid fromdate or todate.\nThe duration for operational risk is 1 financial year", "error"));
                            }
                        }
                    }
                    if (errMessage.Count > 0)
                    {
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }
                    if (errMessage.Count == 0)
                    {
                        MyRibbonWindow.setErr(null);
                    }
                    #endregion

                    string providerName = (cmbxProvLs.SelectedValue as ProviderBO).Name;
                    List<UploadFilesBO> uploadedList = this.dgUplFiles.ItemsSource as List<UploadFilesBO>;
                    bool uploadFile = false;
                    #region 'sorhUid declaration'
                    // On this path, dateTime2 is used: it becomes the To-Date when a period is set
                    // and otherwise repeats the reporting date. Both dates feed the expected file
                    // name below.
                    DateTime dateTime1 = dtSelectedDate.SelectedDate.Value;
                    string reportingDateText = String.Format("{0:u}", dateTime1);
                    string sorhUid = reportingDateText.Split(' ')[0];
                    String dateTime2 = sorhUid;
                    if (chkPeriodType.IsChecked.Value)
                    {
                        string endDateText = String.Format("{0:u}", dtSelectedDate2.SelectedDate.Value);
                        dateTime2 = endDateText.Split(' ')[0];
                    }
                    #endregion
                    // The expected stored name is the provider, the reporting date and dateTime2,
                    // joined by underscores with hyphens removed. For provider P with no period
                    // this gives "P_yyyyMMdd_yyyyMMdd", with the reporting date in both places.
                    string fileName = providerName + '_' + sorhUid.Replace("-", "") + '_' + dateTime2.Replace("-", "");
                    uploadFile = true;

                    #region 'File Check'
                    if (uploadedList != null)
                    {
                        foreach (UploadFilesBO uploaded in uploadedList) // Loop through List with foreach
                        {
                            // Each listed name is cut before its last dot before comparing, so
                            // "P_A_B.txt" loses "txt" and the dot and compares as "P_A_B". A
                            // listed name with no dot makes the length negative, so Substring
                            // throws and the outer catch shows the message.
                            string[] arrUploadedFile = uploaded.FileName.Split('.');
                            if (uploaded.FileName.Substring(0, uploaded.FileName.Length - (arrUploadedFile[arrUploadedFile.Length - 1].Length + 1)) == fileName)
                            {
                                if (MessageBox.Show("Source file for selected provider and selected date range already exists.\nAre you sure you want to replace source file for the selected provider?", "Confirm Source File Replace",
                                MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                                    uploadFile = false;
                                break;
                            }
                        }
                    }
                    if (uploadFile == false)
                    {
                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("Upload File cancelled", "info"));
                        MyRibbonWindow.setErr(this.errMessage);
                        return;
                    }
                    #endregion

                    DataLoaderBAL dataLoaderBAL = new DataLoaderBAL();

                    UploadFilesBO uploadFileBO = new UploadFilesBO();
                    ProviderBO provider = cmbxProvLs.SelectedValue as ProviderBO;
                    uploadFileBO.FileName = txtUplFile.Text;
                    uploadFileBO.ProviderObj = provider;
                    uploadFileBO.Date = sorhUid;
                    if (chkPeriodType.IsChecked.Value)
                    {
                        DateTime tempDate = dtSelectedDate2.SelectedDate.Value;
                        string toDateText = String.Format("{0:u}", tempDate);
                        uploadFileBO.ToDate = toDateText.Split(' ')[0];
                        tempDate = dtSelectedDate1.SelectedDate.Value;
                        string fromDateText = String.Format("{0:u}", tempDate);
                        uploadFileBO.FromDate = fromDateText.Split(' ')[0];
                    }

                    // ValidateUploadingFile decides whether the file is acceptable for the form.
                    // On false, its errorStr is shown and logged and nothing is saved.
                    bool validates = dataLoaderBAL.ValidateUploadingFile(uploadFileBO, cmbxForm.SelectedValue.ToString());

                    #region 'Upload File'
                    if (validates)
                    {
                        if (dataLoaderBAL.SaveUploadedFile(uploadFileBO, cmbxForm.SelectedValue.ToString()) == false)
                        {
                            this.errMessage.Clear();
                            this.errMessage.Add(new ErrorDispObj("Error uploading the file" + dataLoaderBAL.errorStr, "error"));
                            new ErrorLog().StringSave("Error uploading the file" + dataLoaderBAL.errorStr);
                            MyRibbonWindow.setErr(this.errMessage);
                        }
                        else
                        {
                            // The reloaded list goes to the grid as returned, without the
                            // ExcelText filtering applied on the Excel path.
                            List<UploadFilesBO> uploadedFilesForDate = dataLoaderBAL.GetUploadedFilesForDate(uploadFileBO.Date, cmbxForm.SelectedValue.ToString());
                            this.dgUplFiles.ItemsSource = null;
                            this.dgUplFiles.ItemsSource = uploadedFilesForDate;
                            this.txtUplFile.Text = "";
                            this.errMessage.Clear();
                            this.errMessage.Add(new ErrorDispObj("File uploaded successfully", "info"));
                            MyRibbonWindow.setErr(this.errMessage);
                        }
                    }
                    else
                    {
                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("File validation failed : " + dataLoaderBAL.errorStr, "error"));
                        new ErrorLog().StringSave("File validation failed : " + dataLoaderBAL.errorStr);
                        MyRibbonWindow.setErr(this.errMessage);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                this.errMessage.Clear();
                this.errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(this.errMessage);
            }
        }
        /// <summary>
        /// Deletes the grid's selected file after a Yes/No prompt and updates the grid in place on
        /// success.
        /// </summary>
        private void btnDelFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only Yes goes ahead. No leaves both the file and the grid unchanged.
                if (
                                    MessageBox.Show("Confirm delete file for this provider ?", "Confirm Delete",
                                    MessageBoxButton.YesNo, MessageBoxImage.Question) ==
                   MessageBoxResult.Yes)
                {
                    // The list and the selected row both come from the grid, so the delete acts on
                    // whatever btnSubmit_Click or the last upload put there.
                    List<UploadFilesBO> uploadedList = this.dgUplFiles.ItemsSource as List<UploadFilesBO>;
                    UploadFilesBO uploadedFile = this.dgUplFiles.SelectedItem as UploadFilesBO;

                    DataLoaderBAL dataLoaderBAL = new DataLoaderBAL();
                    bool deleteStatus = dataLoaderBAL.DeleteUploadFile(uploadedFile, cmbxForm.SelectedValue.ToString());

                    if (deleteStatus)
                    {
                        // The row is removed from the local list instead of reloading from
                        // storage. A plain List raises no change notice, so ItemsSource is cleared
                        // and set again to make the grid redraw.
                        uploadedList.Remove(uploadedFile);
                        this.dgUplFiles.ItemsSource = null;
                        this.dgUplFiles.ItemsSource = uploadedList;
                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("File deleted", "info"));
                        MyRibbonWindow.setErr(this.errMessage);
                    }
                    else
                    {
                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("Error deleting selected file : " + dataLoaderBAL.errorStr, "error"));
                        new ErrorLog().StringSave("Error deleting selected file : " + dataLoaderBAL.errorStr);
                        MyRibbonWindow.setErr(this.errMessage);
                    }
                }

            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                this.errMessage.Clear();
                this.errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(this.errMessage);
            }
        }
        /// <summary>
        /// Shows the From-Date and To-Date panel only while the box is ticked. btnUpload_Click
        /// reads the same IsChecked value to decide whether those dates count.
        /// </summary>
        private void chkPeriodType_Click(object sender, RoutedEventArgs e)
        {
            if (chkPeriodType.IsChecked.Value)
            {
                this.stkPnlPeriod.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.stkPnlPeriod.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
