/*
 * Lets a user pick a return form and a reporting date, lists the files already uploaded for that
 * pair, and then generates an instance document on a background worker before storing, archiving
 * and validating it. The constructor fills the form list by the user's role and restores saved
 * company details. btnSubmit_Click checks the date and form and reveals the generation panel,
 * which btnGenInst_Click uses to save the details, build the dynamic domain list and start the
 * worker. The worker returns either the document text or a string prefixed "error:". The
 * completion handler, on the UI thread, writes the file under Reports\year\month, copies it to the
 * configured report path, rezips the month folder, validates it and reads Error.xml to decide
 * whether the instance is recorded in the report master or deleted. errMessage is shared by every
 * handler and is cleared before each new message set goes to MyRibbonWindow.setErr.
 */
namespace BridgeTool.PL.UserControls
{
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    using BridgeTool.BAL;
    using BridgeTool.BO;

    using Microsoft.Win32;

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Configuration;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using InstanceValidator;

    /// <summary>
    /// Interaction logic for CreateInstance.xaml
    /// </summary>
    public partial class CreateInstance : UserControl
    {
        /// <summary>
        /// One list reused by every handler; each clears it before adding, so MyRibbonWindow.setErr
        /// always receives only the latest set of messages.
        /// </summary>
        private List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        private string Filepath = @"C:\Documents and Settings\user\Desktop\Errors.txt";

        public CreateInstance()
        {
            // Must run first, because InstancePanel, cmbxForm and the other named controls are
            // created by the XAML loading it performs.
            InitializeComponent();

            this.InstancePanel.Visibility = Visibility.Visible;

            ProviderBAL provBAL = new ProviderBAL();

            // Admins get every form from ProviderBAL. A non-admin who is not RA gets the BA list,
            // one who is RA but not BA gets the RA list, and one who is both gets the combined
            // list.
            if (loginBO.IsAdmin())
            {

                this.cmbxForm.ItemsSource = provBAL.GetForms();
            }
            else if (!loginBO.IsRA())
            {

                this.cmbxForm.ItemsSource = loginBO.GetFormsForBA();
            }
            else if (!loginBO.IsBA())
            {

                this.cmbxForm.ItemsSource = loginBO.GetFormsForRA();
            }
            else
            {
                this.cmbxForm.ItemsSource = loginBO.GetFormsForBAandRA();
            }

            // The generation grid stays hidden until btnSubmit_Click has accepted both the date
            // and the form.
            this.gridGenIns.Visibility = Visibility.Hidden;

            DataLoaderBAL DB = new DataLoaderBAL();

            // Reads back what SaveUserDetails stored, using the same three keys. When null is
            // returned, the text boxes keep their XAML defaults.
            Hashtable htVals = DB.GetUserPreferences();

            if (htVals != null)
            {
                this.txtCmpName.Text = htVals["CmpCode"].ToString();
                this.txtCmpUrl.Text = htVals["CmpUrl"].ToString();
                this.txtCompanyName.Text = htVals["CompanyName"].ToString();

                // btnGenInst_Click refuses an empty company URL, so an empty saved value is
                // replaced with a fixed default URL.
                if (this.txtCmpUrl.Text == "")
                    this.txtCmpUrl.Text = "http://www.xbrl.in/3.0/fr/in/nbfc/";
            }
        }

        private void cmbxForm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the form invalidates the earlier Submit check, so the generate panel is
            // hidden until Submit accepts the new choice.
            this.gridGenIns.Visibility = Visibility.Hidden;
        }

        //Check if dtSelectedDate has been selected - to validate GenerateInstance button
        private void dtSelectedDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the date does nothing here. Only a newly chosen date hides the generate
            // panel and reformats the text.
            if (this.dtSelectedDate.SelectedDate.HasValue)
            {
                this.gridGenIns.Visibility = Visibility.Hidden;

                // The dd-MMM-yyyy pattern contains no space, so Split(' ')[0] keeps the whole
                // string; day 5 of March shows as "05-Mar-" followed by the four-digit year.
                this.dtSelectedDate.Text = string.Format("{0:dd-MMM-yyyy}", dtSelectedDate.SelectedDate.Value).Split(' ')[0];
            }
        }

        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in a fixed order: a date is chosen, a form is chosen, the date is not in
            // the future, and FormDetails accepts the date for the form. Only then is the grid
            // shown and the upload list loaded.
            if (this.dtSelectedDate.SelectedDate == null)
            {
                this.errMessage.Clear();
                this.errMessage.Add(new ErrorDispObj("Please select a date to proceed", "error"));

               new ErrorLog().StringSave("Please select a date to proceed");
                MyRibbonWindow.setErr(this.errMessage);
            }
            else if (this.cmbxForm.SelectedIndex < 0)
            {
                this.errMessage.Clear();
                this.errMessage.Add(new ErrorDispObj("Please select a Return to proceed", "error"));

                new ErrorLog().StringSave("Please select a Return to proceed");

                MyRibbonWindow.setErr(this.errMessage);
            }
            else
            {
                try
                {
                    DateTime selectedDate = this.dtSelectedDate.SelectedDate.Value;
                    string toDate = string.Format("{0:dd-MMM-yyyy}", selectedDate).Split(' ')[0];
                    this.dtSelectedDate.Text = toDate;

                    // SelectedDate carries a midnight time, so today's date passes this comparison
                    // with DateTime.Now. The message is shown as info and is not logged.
                    if (this.dtSelectedDate.SelectedDate > DateTime.Now)
                    {
                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("Cannot generate report beyond today's date", "info"));
                        MyRibbonWindow.setErr(this.errMessage);
                        return;
                    }

                    // Validate selected date
                    FormDetails frmDtls = new FormDetails();

                    // Form-specific date rules live in FormDetails. On failure the grid is hidden
                    // again so a panel left from an earlier check cannot be used.
                    if (!frmDtls.ValidateSelectedDate(this.dtSelectedDate.SelectedDate.Value, this.cmbxForm.SelectedValue.ToString()))
                    {
                        this.errMessage.Clear();
                        new ErrorLog().StringSave("Invalid date for the selected form");
                        this.errMessage.Add(new ErrorDispObj("Invalid date for the selected form", "error"));

                        this.gridGenIns.Visibility = Visibility.Hidden;

                        MyRibbonWindow.setErr(this.errMessage);
                        return;
                    }


                    this.gridGenIns.Visibility = Visibility.Visible;
                    MyRibbonWindow.setErr(null);

                    /* Populare data grid*/
                    DataLoaderBAL objDataLoaderBAL = new DataLoaderBAL();
                    // The "u" format gives the date, a space and then the time, so the split keeps
                    // only the yyyy-MM-dd part used for the lookup.
                    List<UploadFilesBO> uploadedFilesForDate = objDataLoaderBAL.GetUploadedFilesForDate(string.Format("{0:u}", selectedDate).Split(' ')[0], this.cmbxForm.SelectedValue.ToString());

                    ExcelMappingBAL excBAL = new ExcelMappingBAL();
                    List<String> textProvider = excBAL.GetExcelTextProvider(this.cmbxForm.SelectedValue.ToString());
                    // Removes every uploaded file whose name contains any of the Excel text
                    // provider strings for this form, so the grid shows only the remaining files.
                    if (textProvider != null)
                    {
                        foreach (var w in textProvider)
                        {
                            if (uploadedFilesForDate != null)
                            {
                                for (int i = 0; i < uploadedFilesForDate.Count; i++)
                                {
                                    if (uploadedFilesForDate[i].FileName.Contains(w))
                                    {
                                        // After RemoveAt the next item shifts into index i, and
                                        // the decrement makes it the next one examined. For [a1,
                                        // a2, b] with w = "a", removing a1 sets i to -1, the loop
                                        // raises it to 0, and a2 is then checked instead of
                                        // skipped.
                                        uploadedFilesForDate.RemoveAt(i);
                                        i--;
                                    }

                                }
                            }
                        }
                    }
                    this.dgUplFiles.ItemsSource = uploadedFilesForDate;
                    MyRibbonWindow.setErr(null);
                }
                catch (Exception ex)
                {
                    // Any exception from the loaders is logged and its message shown as an error,
                    // and the method then carries on to set canMoveAway.
                    new ErrorLog().Save(ex);
                    this.errMessage.Clear();
                    this.errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                    MyRibbonWindow.setErr(this.errMessage);
                }
               
                // Reached after success or a caught exception, but not after the future-date or
                // invalid-date returns, which leave the method inside the try.
                MyRibbonWindow.canMoveAway = true;
            }
        }

        //Generate Instance
        private void btnGenInst_Click(object sender, RoutedEventArgs e)
        {
            // An unset SelectedDate is a null Nullable, whose ToString returns an empty string, so
            // a missing date is caught by the same empty-text test.
            if ((this.txtCmpUrl.Text == "") || (this.cmbxForm.SelectedValue.ToString() == "")
                || (this.dtSelectedDate.SelectedDate.ToString() == "") || (this.txtCmpName.Text == "") || (this.txtCompanyName.Text == ""))
            {
                this.errMessage.Clear();
                this.errMessage.Add(new ErrorDispObj("Please fill all required fields", "error"));
                new ErrorLog().StringSave("Please fill all required fields");
                MyRibbonWindow.setErr(this.errMessage);
            }
            else
            {

                // Two formats are kept: dd-MMM-yyyy travels to the worker in oDetails, and
                // yyyy-MM-dd is used for the Excel check and the dynamic domain work.
                string toDate = this.dtSelectedDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
                string toDate1 = this.dtSelectedDate.SelectedDate.Value.ToString("yyyy-MM-dd");

                ExcelMappingBAL excBAL = new ExcelMappingBAL();
                // When Excel-provider data for this form and date already exists, the user must
                // confirm. Cancel stops the process with an info message before anything is
                // written.
                bool exist = excBAL.CheckExcelAlreadyUploded(this.cmbxForm.SelectedValue.ToString(), toDate1);
                if (exist)
                {
                    if (System.Windows.MessageBox.Show("File is already uploaded and present in Userdatasource also for Excel-provider.\n Do you want to continue?",
                        "Confirm", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.Cancel)
                    {
                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("Instance genaration process has been cancelled.", "info"));
                        MyRibbonWindow.setErr(this.errMessage);
                        return;
                    }
                }
                
                string companyUrl = txtCmpUrl.Text;
                string companyCode = this.txtCmpName.Text;
                string companyName = this.txtCompanyName.Text;
                string formName = this.cmbxForm.SelectedValue.ToString();

                // The details are saved before generation starts, so they are prefilled next time
                // even if a later step fails.
                SaveUserDetails(companyUrl, companyCode, companyName);

                // For HYR_Portfolio, the form's DomainMapped file is replaced by a copy of the
                // repository's DomainMapped.xml. It is deleted first because File.Copy without
                // overwrite throws when the target exists.
                if (formName == "HYR_Portfolio")
                {
                    FolderPath folderPath = new FolderPath();
                    String smappedFilePath = folderPath.getPath("DomainMapped", formName);
                    if (System.IO.File.Exists(smappedFilePath))
                        System.IO.File.Delete(smappedFilePath);
                    System.IO.File.Copy(@"C:\BridgeRepository\App\DomainMapped.xml", smappedFilePath);
                }

                // Receives the full company name with spaces, while the call below passes the name
                // with all spaces removed.
                DynamicDomainImplementation dynDom = new DynamicDomainImplementation(formName, toDate1, companyName);

                // A false result means the taxonomy could not be written. The worker is then never
                // started and the error branch below reports it.
                bool blRes = dynDom.GetListOfDynamicDomain(companyName.Replace(" ", ""), formName, companyUrl);
                if (blRes)
                {
                    GetTaxonomyElements getTaxonomyElements;
                    if (formName == "HYR_Portfolio")
                    {
                        getTaxonomyElements = new GetTaxonomyElements(formName);

                    }
                                
                    BackgroundWorker _backgroundWorker = new BackgroundWorker();

                    _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
                    _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);
                    _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
                    // Required for ReportProgress to work, since BackgroundWorker throws
                    // InvalidOperationException when progress reporting is off.
                    _backgroundWorker.WorkerReportsProgress = true;

                    // Everything the worker needs travels in this table because the worker thread
                    // must not read controls. The worker itself is included under "thread", which
                    // gives InstanceBL access to it.
                    Hashtable oDetails = new Hashtable();
                    oDetails.Add("toDate", toDate);
                    oDetails.Add("companyUrl", companyUrl);
                    oDetails.Add("companyCode", companyCode);
                    oDetails.Add("companyName", companyName);
                    oDetails.Add("formName", formName);
                    oDetails.Add("thread", _backgroundWorker);

                    // The completion handler hides this again with setLoading(0, "") in each of
                    // its result branches.
                    MyRibbonWindow.setLoading(1, "Generating instance document, please wait...");

                    // Disabling the control blocks a second click or edits to the inputs while
                    // generation runs; the completion handler re-enables it first.
                    this.IsEnabled = false;
                    _backgroundWorker.RunWorkerAsync(oDetails);


                }
                else
                {
                    this.errMessage.Clear();
                    this.errMessage.Add(new ErrorDispObj("Error found in writing Taxonomy", "error"));
                    new ErrorLog().StringSave("Error found in writing Taxonomy");
                    MyRibbonWindow.setErr(this.errMessage);
                }
            }
        }

        /// <summary>
        /// Writes the same three keys (CmpUrl, CmpCode, CompanyName) that the constructor reads
        /// back through GetUserPreferences.
        /// </summary>
        private void SaveUserDetails(string companyUrl, string companyCode, string companyName)
        {
            Hashtable htVals = new Hashtable();
            htVals.Add("CmpUrl", companyUrl);
            htVals.Add("CmpCode", companyCode);
            htVals.Add("CompanyName", companyName);

            DataLoaderBAL DB = new DataLoaderBAL();
            DB.SaveUserPreferences(htVals);
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread and touches no controls. An exception thrown here reaches the
            // completion handler as e.Error instead of e.Result.
            Hashtable oDetails = e.Argument as Hashtable;
            InstanceBL insBLObj = new InstanceBL();
            if (insBLObj.CreateInstance(oDetails))
            {

                // The completion handler reads this result as a string, so success and failure
                // share one channel distinguished by the "error:" text.
                e.Result = insBLObj.instDoc;
            }
            else e.Result = "error:" + insBLObj.error;
        }

        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Joins the percentage and the status object's text; a report of 40 with state
            // "Writing" shows as "40% complete - Writing".
            MyRibbonWindow.setProgress(e.ProgressPercentage + "% complete - " + e.UserState.ToString());
        }

        /// <summary>
        /// This runs on the thread that started the worker (the UI thread), which is why it can
        /// read the combo box, text boxes and date picker directly. The control is disabled while
        /// generation runs, so those values are still the ones generation began with.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.IsEnabled = true;
            if (e.Error != null)
            {
                this.errMessage.Clear();
                this.errMessage.Add(new ErrorDispObj(e.Error.Message, "error"));
                MyRibbonWindow.setErr(this.errMessage);
                new ErrorLog().Save(e.Error);
                MyRibbonWindow.setLoading(0, "");
                return;
            }
            // Contains matches "error:" anywhere in the text, so any result that includes it takes
            // the error branch, not only the worker's prefixed message.
            string result = e.Result as string;
            if (result.Contains("error:"))
            {
                this.errMessage.Clear();
                this.errMessage.Add(new ErrorDispObj(result, "error"));
                MyRibbonWindow.setErr(this.errMessage);
                new ErrorLog().StringSave(result);
                MyRibbonWindow.setLoading(0, "");
                
            }
            else
            {
                FileStream oFileStream = null;
                TextWriter oTextWriter = null;
                //		File operations for saving the file in repository
                FolderPath folderPath = new FolderPath();
                // The file name joins the company code with "/" turned into "-", the selected form
                // item's text and the date as yyyy-MM-dd, for example
                // instance_ABC-1_Form_yyyy-MM-dd.xml.
                string reportsPath = folderPath.getPath("Reports", this.cmbxForm.SelectedValue.ToString());
                var instanceName = "instance_" + this.txtCmpName.Text.Replace("/", "-")+"_" + this.cmbxForm.SelectedItem.ToString()+ "_" + this.dtSelectedDate.SelectedDate.Value.ToString("yyyy-MM-dd") + ".xml";
                DirectoryInfo dirInfoStruct = null;
                // The picker text was set to dd-MMM-yyyy by the earlier handlers and is parsed
                // back here to get the year digits and a full month name such as March for the
                // folder path.
                DateTime d_Date = Convert.ToDateTime(this.dtSelectedDate.Text);
                if (!Directory.Exists(reportsPath))
                {
                    dirInfoStruct = Directory.CreateDirectory(reportsPath);
                }
                else
                {
                    dirInfoStruct = new DirectoryInfo(reportsPath);
                }

                DirectoryInfo[] dirColl = dirInfoStruct.GetDirectories();
                DirectoryInfo subDirInfoStruct = null;

                string year = d_Date.Year.ToString();
                string month = d_Date.ToString("MMMM");

                // Define target path.
                string targetPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationSettings.AppSettings["ReportPath"]);
                List<string> fileType = new List<string>();

                // CreateDirectory builds every missing level, so both the year and the month
                // folders appear in one call.
                if (!Directory.Exists(reportsPath + "\\" + year + "\\" + month))
                {
                    subDirInfoStruct = Directory.CreateDirectory(reportsPath + "\\" + year + "\\" + month);
                }
                else
                {
                    subDirInfoStruct = new DirectoryInfo(reportsPath + "\\" + year + "\\" + month);
                }

                // The old file is deleted first because FileMode.OpenOrCreate alone would leave
                // the tail of a longer previous file after the new text.
                if (File.Exists(reportsPath + "\\" + year + "\\" + month + "\\" + instanceName))
                {
                    File.Delete(reportsPath + "\\" + year + "\\" + month + "\\" + instanceName);
                }

                var regPath = reportsPath + "\\" + year + "\\" + month + "\\" + instanceName;

                // StreamWriter writes UTF-8 without a byte-order mark by default, and the usings
                // dispose both objects even if Write throws.
                using (oFileStream = new FileStream(regPath, FileMode.OpenOrCreate))
                {
                    using (oTextWriter = new StreamWriter(oFileStream))
                    {
                        oTextWriter.Write(result);
                        oTextWriter.Close();
                        oFileStream.Close();
                    }
                }

                var desPath = targetPath + "\\" + instanceName;

                if (!Directory.Exists(targetPath))
                {
                    subDirInfoStruct = Directory.CreateDirectory(targetPath);
                }

                // Deleted first because File.Copy without an overwrite flag throws when the
                // destination already exists.
                if (File.Exists(targetPath + "\\" + instanceName))
                {
                    File.Delete(targetPath + "\\" + instanceName);
                }

                File.Copy(regPath, desPath);


                // The month folder's Error.xml is removed before validation so that, when it is
                // read afterwards, its content comes only from this run.
                string errorFile = reportsPath + "\\" + year + "\\" + month + "\\" + @"Error.xml";

                if (File.Exists(errorFile))
                {
                    File.Delete(errorFile);
                }

                // The archive is named after the full month name and sits inside the month folder
                // it packages; any older archive is removed first.
                var monthname = reportsPath + "\\" + year + "\\" + month + "\\";
                var monthno = month + ".zip";
                var filetoCreate = monthname + monthno;

                if (File.Exists(filetoCreate))
                {
                    File.Delete(filetoCreate);
                }
                ZipUtil.PackageZipFiles(monthname, filetoCreate);

                // Validation runs synchronously on the UI thread, after the file is written and
                // zipped, and its results are read from Error.xml.
                Program.ValidateData(regPath);
                List<string> cntErrors = new List<string>();
                List<string> cntWarn = new List<string>();

                if (File.Exists(errorFile))
                {
                    XDocument xDoc = XDocument.Load(errorFile);
                    // cntErrors counts entries whose Type is Warning or Error, while cntWarn
                    // counts only entries whose Type is Error. Only the counts are used.
                    cntErrors = (from xele in xDoc.Root.Descendants("Error")
                                 where xele.Attribute("Type").Value == "Warning" || xele.Attribute("Type").Value == "Error"
                                 select xele.Attribute("Type").ToString()).ToList();
                    cntWarn = (from xele in xDoc.Root.Descendants("Error")
                               where xele.Attribute("Type").Value == "Error"
                               select xele.Attribute("Type").ToString()).ToList();
                }

                // With no entries, the instance is recorded and success reported. With only
                // warnings, it is recorded and listed with both messages. With any Error, the
                // instance, its copy and the zip are deleted and nothing is recorded.
                if (cntErrors.Count > 0)
                {
                    
                    // Swaps the input panel for the validation view, which holds the file grid,
                    // the error panel and the Error/Warning filter combo.
                    this.InstancePanel.Visibility = Visibility.Hidden;
                    this.gridViewFiles.Visibility = Visibility.Visible;
                    this.ErrorPanel.Visibility = Visibility.Visible;
                    this.lblErrorType.Visibility = Visibility.Visible;
                    this.cmbxError.Visibility = Visibility.Visible;

                    // An empty filter makes GetError return every entry of both types.
                    string errorType = "";
                    if ((cntWarn.Count > 0))
                    {
                        File.Delete(regPath);
                        File.Delete(desPath);
                        File.Delete(filetoCreate);
                        // After the instance, its copy and the old archive are removed, the month
                        // folder is zipped again so the new archive no longer holds the rejected
                        // instance.
                        ZipUtil.PackageZipFiles(monthname, filetoCreate);
                        
                        // Error.xml is still present at this point, since only the instance files
                        // and the zip were deleted.
                        this.dgViewFiles.ItemsSource = GetError(errorFile, errorType);

                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("Errors or Warnings Found in Instance Validation", "error"));
                        new ErrorLog().StringSave("Errors or Warnings Found in Validation of Instance");
                        MyRibbonWindow.setErr(this.errMessage);
                        MyRibbonWindow.setLoading(0, "");
                        
                    }
                    else
                    {
                        // Records the instance in the report master, which may ask the user
                        // whether to overwrite an entry for the same form and date.
                        SaveFileInReportMaster();
                        this.dgViewFiles.ItemsSource = GetError(errorFile, errorType);

                        this.errMessage.Clear();
                        this.errMessage.Add(new ErrorDispObj("Errors or Warnings Found in Instance Validation", "error"));
                        new ErrorLog().StringSave("Errors or Warnings Found in Validation of Instance");
                        this.errMessage.Add(new ErrorDispObj("Instance document generated successfully", "info"));
                        MyRibbonWindow.setErr(this.errMessage);
                        MyRibbonWindow.setLoading(0, "");
                       
                    }


                }
                else
                {
                    SaveFileInReportMaster();
                    this.errMessage.Clear();
                    this.errMessage.Add(new ErrorDispObj("No Error or Warning Found in Validation of Instance", "info"));
                    this.errMessage.Add(new ErrorDispObj("Instance document generated successfully", "info"));
                    MyRibbonWindow.setErr(this.errMessage);
                    MyRibbonWindow.setLoading(0, "");
                }
            }
        }


        private void dtToDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void txtCmpName_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Keeps one filename entry per form and date in the report master XML at the
        /// ReportMasterPath setting, asking before it replaces an existing one. Cancel returns
        /// false and leaves the file unchanged. Any exception is shown in a message box and also
        /// returns false; true means the entry was written.
        /// </summary>
        private bool SaveFileInReportMaster()
        {
            string xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationSettings.AppSettings["ReportMasterPath"]);
            var instanceName = "instance_" + this.txtCmpName.Text.Replace("/", "-") + "_" + this.cmbxForm.SelectedItem.ToString() + "_" + this.dtSelectedDate.SelectedDate.Value.ToString("yyyy-MM-dd") + ".xml";

            DateTime rdate = Convert.ToDateTime(this.dtSelectedDate.Text);
            bool isExists = false;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                if (!File.Exists(xmlPath))
                {
                    // XmlTextWriter.Close closes the still-open FilePath element, so a new file
                    // holds only an empty FilePath root, which is then loaded and saved once more
                    // through XmlDocument.
                    XmlTextWriter XWriter = new XmlTextWriter(xmlPath, Encoding.UTF8);
                    XWriter.Formatting = Formatting.Indented;
                    XWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                    XWriter.WriteStartElement("FilePath");
                    XWriter.Close();

                    xmlDoc.Load(xmlPath);
                    XmlNode rootnode = xmlDoc.DocumentElement;
                    xmlDoc.Save(xmlPath);
                }
                XDocument xd = XDocument.Load(xmlPath);

                // Only the first FilePath element is used because of the break below. The inner
                // loop scans filename elements across the whole document, not just under that
                // root.
                foreach (XElement xele in xd.Descendants("FilePath"))
                {
                    foreach (XElement xeleChild in xd.Descendants("filename"))
                    {
                        // A match needs both the form value in Type and the reporting date in
                        // Rdate, compared as yyyy-MM-dd.
                        if (xeleChild.Attribute("Type").Value == this.cmbxForm.SelectedValue.ToString())
                        {
                            if (xeleChild.Attribute("Rdate").Value == rdate.ToString("yyyy-MM-dd"))
                            {
                                if (System.Windows.MessageBox.Show("Instance already exists for the selected form for this date " ,
                                    "Confirm Instance Overwrite", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.Cancel)
                                {
                                    this.errMessage.Clear();
                                    this.errMessage.Add(new ErrorDispObj("Saving details to ReportMaster Canceled", "info"));
                                    MyRibbonWindow.setErr(this.errMessage);
                                    return false;
                                }
                                // The break right after Remove ends the scan, so the lazily
                                // evaluated Descendants sequence is not advanced past the removed
                                // node.
                                xeleChild.Remove();
                                break;
                            }
                        }
                    }
                    // The entry is built as raw XML text, with the company name, code and file
                    // name escaped before they are placed in it.
                    var val = "<filename FundName='" + System.Security.SecurityElement.Escape(txtCompanyName.Text) + "' FundCode='" + System.Security.SecurityElement.Escape(this.txtCmpName.Text.Replace("/", "-")) + "' Type='" + this.cmbxForm.SelectedValue.ToString() + "' Month='" + rdate.ToString("MMM").ToUpper() + "' Year='" + rdate.Year.ToString() + "'  Rdate='" + rdate.ToString("yyyy-MM-dd") + "'> C:\\BridgeRepository\\" + this.cmbxForm.SelectedValue.ToString() +"\\Reports\\" + rdate.Year.ToString() + "\\" + rdate.ToString("MMMM") + "\\" + System.Security.SecurityElement.Escape(instanceName) + " </filename>";
                    // Malformed text makes Parse throw, and the general catch below turns that
                    // into a message box and false. The entry holds fund name and code, form,
                    // upper-case abbreviated month, year, Rdate, and the repository path as text.
                    XElement xele_1 = XElement.Parse(val);
                    xele.Add(xele_1);
                    xd.Save(xmlPath);
                    // Marks that a FilePath root was found and the entry added, so the block below
                    // does not append a second copy.
                    isExists = true;
                    break;
                }

                if (!isExists)
                {
                    foreach (XElement xele in xd.Descendants("FilePath"))
                    {
                        var val = "<filename FundName='" + System.Security.SecurityElement.Escape(txtCompanyName.Text) + "' FundCode='" + System.Security.SecurityElement.Escape(this.txtCmpName.Text.Replace("/", "-")) + "' Type='" + this.cmbxForm.SelectedValue.ToString() + "' Month='" + rdate.ToString("MMM").ToUpper() + "' Year='" + rdate.Year.ToString() + "'  Rdate='" + rdate.ToString("yyyy-MM-dd") + "'> C:\\BridgeRepository\\" + this.cmbxForm.SelectedValue.ToString() + "\\Reports\\" + rdate.Year.ToString() + "\\" + rdate.ToString("MMMM") + "\\" + System.Security.SecurityElement.Escape(instanceName) + " </filename>";
                        XElement xele_1 = XElement.Parse(val);
                        xele.Add(xele_1);
                        xd.Save(xmlPath);
                        break;
                    }
                }
            }
            catch (DirectoryNotFoundException ioex)
            {
                MessageBox.Show(ioex.Message);
                return false;
            }
            catch (FileNotFoundException fileex)
            {
                MessageBox.Show(fileex.Message);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Flattens Error.xml into numbered grid rows. Every Description and ElementName pair
        /// inside each Error under each filename becomes one row, so an Error with one Description
        /// and two ElementName children yields two rows. SNo counts up from 1 across all rows kept.
        /// Any exception, such as a missing file or attribute, is logged and null is returned.
        /// </summary>
        private List<InsError> GetError(string path, string errortype)
        {
            try
            {
                int cnt = 1;
                List<InsError> ilist = new List<InsError>();
                XDocument xd = XDocument.Load(path);

                var xmlFiles = from xele in xd.Descendants("filename")
                               select (xele.Attribute("name").Value);

                foreach (XElement xele in xd.Descendants("filename"))
                {
                    foreach (XElement element in xele.Descendants("Error"))
                    {
                        foreach (XElement ele in element.Descendants("Description"))
                        {
                            foreach (XElement linetocat in element.Descendants("ElementName"))
                            {
                                // The filter strings " Error" and " Warning" start with a space
                                // because cmbxError_SelectionChanged passes the text after the
                                // colon of the combo item's string form.
                                if (errortype == "")
                                {
                                    InsError iEle = new InsError();
                                    iEle.SNo = cnt;
                                    // Rows read as Element:Description,Error Code:[code],In
                                    // File:[name],At Line No.:[n],Taxonomy Standard:[XBRL], built
                                    // from the ElementName, Error and filename elements.
                                    iEle.Description = linetocat.Value + ":" + ele.Value + ",Error Code:[" + element.Attribute("code").Value + "],In File:[" + xele.Attribute("name").Value + "],At Line No.:[" + linetocat.Attribute("linenumber").Value + "],Taxonomy Standard:[XBRL]";
                                    iEle.Type = element.Attribute("Type").Value;
                                    ilist.Add(iEle);
                                    cnt++;
                                }
                                else if (errortype == " Error")
                                {
                                    if (element.Attribute("Type").Value == "Error")
                                    {
                                        InsError iEle = new InsError();
                                        iEle.SNo = cnt;
                                        iEle.Description = linetocat.Value + ":" + ele.Value + ",Error Code:[" + element.Attribute("code").Value + "],In File:[" + xele.Attribute("name").Value + "],At Line No.:[" + linetocat.Attribute("linenumber").Value + "],Taxonomy Standard:[XBRL]";
                                        iEle.Type = element.Attribute("Type").Value;
                                        ilist.Add(iEle);
                                        cnt++;
                                    }
                                }
                                else if (errortype == " Warning")
                                {
                                    if (element.Attribute("Type").Value == "Warning")
                                    {
                                        InsError iEle = new InsError();
                                        iEle.SNo = cnt;
                                        iEle.Description = linetocat.Value + ":" + ele.Value + ",Error Code:[" + element.Attribute("code").Value + "],In File:[" + xele.Attribute("name").Value + "],At Line No.:[" + linetocat.Attribute("linenumber").Value + "],Taxonomy Standard:[XBRL]";
                                        iEle.Type = element.Attribute("Type").Value;
                                        ilist.Add(iEle);
                                        cnt++;
                                    }
                                }

                            }
                        }

                    }
                }
                return ilist;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                return null;
            }
        }

        private void txtCompanyName_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the Error.xml path from the form and the picker text the same way the
        /// completion handler does, then refills the grid with only errors or only warnings.
        /// </summary>
        private void cmbxError_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
                try
                {
                    FolderPath folderPath = new FolderPath();
                    string reportsPath = folderPath.getPath("Reports", this.cmbxForm.SelectedValue.ToString());
                    DateTime d_Date = Convert.ToDateTime(this.dtSelectedDate.Text);
                    string year = d_Date.Year.ToString();
                    string month = d_Date.ToString("MMMM");
                    string errorPath = reportsPath + "\\" + year + "\\" + month + "\\" + "Error.xml";
                    // With nothing selected, it returns before any visibility or grid change.
                    if (this.cmbxError.SelectedIndex < 0)
                        return;
                    this.lblMessage.Visibility = Visibility.Visible;
                    // Items are taken as ComboBoxItem entries, and the one with IsSelected set
                    // gives the filter.
                    foreach (var selectedCboItem in cmbxError.Items)
                    {
                        ComboBoxItem cmb = selectedCboItem as ComboBoxItem;

                        if (cmb.IsSelected)
                        {
                            string ggw = cmb.ToString();
                            // A ComboBoxItem's string form is its type name, a colon and its
                            // content, so "System.Windows.Controls.ComboBoxItem: Warning" splits
                            // to " Warning" with the leading space GetError expects.
                            string selectedValue = ggw.Split(':')[1].ToString();
                            if (selectedValue == " Error")
                            {
                                List<InsError> er = GetError(errorPath, selectedValue);
                                // When GetError returns null, reading Count throws, and the catch
                                // below logs it and leaves the view as it was.
                                if (er.Count > 0)
                                {
                                    this.dgViewFiles.Visibility = Visibility.Visible;
                                    this.dgViewFiles.ItemsSource = er;


                                    this.lblMessage.Content = "List of Errors";
                                    this.lblMessage.Foreground = Brushes.Red;
                                }
                                else
                                {
                                    this.dgViewFiles.Visibility = Visibility.Hidden;
                                
                                    this.lblMessage.Content = "No Errors Found";
                                    this.lblMessage.Foreground = Brushes.DarkSeaGreen;
                                }
                            }
                            else
                            {
                                // Any value other than " Error" is passed through unchanged and
                                // treated as the warnings view.
                                List<InsError> er = GetError(errorPath, selectedValue);
                                if (er.Count > 0)
                                {
                                    this.dgViewFiles.Visibility = Visibility.Visible;
                                    this.dgViewFiles.ItemsSource = er;



                                    this.lblMessage.Content = "List of Warnings";
                                    this.lblMessage.Foreground = Brushes.Red;
                                }
                                else
                                {
                                    this.dgViewFiles.Visibility = Visibility.Hidden;
                                   
                                    this.lblMessage.Content = "No Warnings Found";
                                    this.lblMessage.Foreground = Brushes.DarkSeaGreen;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures here are only logged; no message reaches the ribbon window.
                    new ErrorLog().Save(ex);
                }
         
            
        }

        /// <summary>
        /// Returns true only when every character is printable ASCII, codes 32 to 126. A tab (9), a
        /// newline (10) or an accented letter returns false, the loop stops at the first such
        /// character, and an empty string returns true.
        /// </summary>
        public bool CheckJunkChr(string value)
        {
            bool checkValue = true;

            for (int i = 0; i < value.Length; i++)
            {
                if ((value[i] >= 32) && (value[i] <= 126))
                {

                }
                else
                {
                    checkValue = false;
                    break;
                }
            }

            return checkValue;
        }
    }
}
