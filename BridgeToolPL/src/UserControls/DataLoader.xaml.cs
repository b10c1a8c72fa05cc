/*
 * Backs a WPF screen that loads bank data from a chosen Excel file for a selected form and
 * reporting date. The user picks a form allowed for their role, picks a date, and submits; the
 * date is checked for that form before the uploaded files and template rows are shown. Running the
 * loader validates the bank fields, saves them as preferences, makes sure the dated data-source
 * folder exists, and hands a parameter object to a BackgroundWorker. The worker passes results
 * back through its Result string and two shared list fields, which the completion handler turns
 * into messages. The converter, date picker subclass and data class support the screen's bindings
 * and markup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Win32;
using BridgeTool.BO;
using BridgeTool.BAL;
using System.IO;
using System.Reflection;
using System.Windows.Media;
using System.ComponentModel;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for DataLoader.xaml
    /// </summary>
    public partial class DataLoader : UserControl
    {
        /// <summary>
        /// One shared message list for every handler; each handler clears it before adding its own
        /// entries so earlier messages do not build up.
        /// </summary>
        private List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        BackgroundWorker _backgroundWorker = null;
        /// <summary>
        /// Written by the background DoWork handler and read by the completion handler, which runs
        /// only after DoWork has finished.
        /// </summary>
        List<string> domsNotAdded = null;
        List<string> iftagCombs = null;
        /// <summary>
        /// Fills the form list according to role: admins get every form, non-RA users get BA forms,
        /// RA users who are not BA get RA forms, and users with both roles get the combined list.
        /// </summary>
        public DataLoader()
        {
            try
            {
                InitializeComponent();
                gridExpExcel.Visibility = Visibility.Hidden;
                ProviderBAL provider = new ProviderBAL();
                if (loginBO.IsAdmin())
                {
                    cmbxForm.ItemsSource = provider.GetForms();
                }
                else
                {

                    if (!loginBO.IsRA())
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

                }
                cmbxBankType.Items.Add("Indian");
                cmbxBankType.Items.Add("Foreign");
                chkStagDb.IsChecked = true;
                // Restores the last saved bank code and type, which is why the bank type items
                // must be added first.
                LoadRunLoaderPreferences();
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
            // Set whether or not construction failed, so a load error does not block navigation.
            MyRibbonWindow.canMoveAway = true;
        }

        /// <summary>
        /// Binds the template rows for the selected form to the grid; callers must make sure a form
        /// is selected, because SelectedValue is read without a null check.
        /// </summary>
        private void FillFormDetails()
        {
            DataLoaderBAL dataBal = new DataLoaderBAL();
            List<FormDetailsBO> lsForm = dataBal.GetFormDetails(cmbxForm.SelectedValue.ToString());
            dgSelTemplates.ItemsSource = lsForm;
        }

        private void LoadRunLoaderPreferences()
        {
            DataLoaderBAL dtLdBal = new DataLoaderBAL();
            Hashtable hsh = dtLdBal.GetUserPreferences();
            // With no saved preferences the fields stay empty; otherwise both keys are read
            // without checking that they exist.
            if (hsh != null)
            {
                txtBankCode.Text = hsh["BankCode"].ToString();
                cmbxBankType.SelectedValue = hsh["BankType"].ToString();
            }
        }

        private void SaveRunLoaderPreferences()
        {
            Hashtable hsh = new Hashtable();
            hsh.Add("BankCode", txtBankCode.Text);
            // Stores the combo box's displayed text, which matches the plain strings added to its
            // items.
            hsh.Add("BankType", cmbxBankType.Text);
            DataLoaderBAL dtLdBal = new DataLoaderBAL();
            dtLdBal.SaveUserPreferences(hsh);
        }


        private void cmbxForm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Hides the results grid on any change of form or date, so the files shown always
            // match the last submitted choice.
            gridExpExcel.Visibility = Visibility.Hidden;
        }


        private void dtSelectedDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dtSelectedDate.SelectedDate != null)
            { 
                gridExpExcel.Visibility = Visibility.Hidden; 
                // The format gives a day, a short month name and a four-digit year joined by
                // hyphens; the split on spaces keeps that text unchanged because it contains no
                // space.
                dtSelectedDate.Text = string.Format("{0:dd-MMM-yyyy}", dtSelectedDate.SelectedDate.Value).Split(' ')[0];
            }   
            else return;
        
        }
        


        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            // Submit does nothing until both a date and a form are chosen.
            if (dtSelectedDate.SelectedDate == null || cmbxForm.SelectedIndex < 0)
                return;

            try
            {
                DateTime dt = dtSelectedDate.SelectedDate.Value;
                string date = string.Format("{0:dd-MMM-yyyy}", dt).Split(' ')[0];
                dtSelectedDate.Text = date;
                FormDetails objForm = new FormDetails();
                // A date that fails the form-specific check hides the grid, logs the message and
                // stops before any files are loaded.
                if (!objForm.ValidateSelectedDate(dtSelectedDate.SelectedDate.Value, cmbxForm.SelectedValue.ToString()))
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Invalid date for the selected form", "error"));
                    new ErrorLog().StringSave("Invalid date for the selected form");
                    gridExpExcel.Visibility = Visibility.Hidden;
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
                


                
                gridExpExcel.Visibility = Visibility.Visible;
                MyRibbonWindow.setErr(null);

                DataLoaderBAL dataLdrBal = new DataLoaderBAL();
                // The "u" format yields a date, a space and a time; splitting on the space keeps
                // the year-month-day part used to look up uploaded files.
                string date1 = string.Format("{0:u}", dt).Split(' ')[0];
                List<UploadFilesBO> lsUploadFile = dataLdrBal.GetUploadedFilesForDate(date1, cmbxForm.SelectedValue.ToString());
                dgUplFiles.ItemsSource = lsUploadFile;

                FillFormDetails();

               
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
            MyRibbonWindow.canMoveAway = true;
        }

        /// <summary>
        /// Header check box: ticks or clears ToRun for every row that allows change and always
        /// forces ToRun to 0 for locked rows.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chkbx = sender as CheckBox;
            bool bChk = chkbx.IsChecked.Value;
            List<FormDetailsBO> lsForm = dgSelTemplates.ItemsSource as List<FormDetailsBO>;
            foreach (FormDetailsBO obj in lsForm)
            {
                if (!obj.CanChange)
                    obj.ToRun = 0;
                else
                    obj.ToRun = bChk ? 1 : 0;

            }
            // Resetting ItemsSource to null and back makes the grid rebuild its rows from the
            // changed list.
            dgSelTemplates.ItemsSource = null;
            dgSelTemplates.ItemsSource = lsForm;
        }

        private void RunLoader_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                #region Validations

                // Preferences are saved only after validation passes, so bad bank codes are never
                // stored.
                if (!ValidateRunLoaderForm())
                    return;

                SaveRunLoaderPreferences();

                #endregion Validations


                // The form name is taken from the first template row, so this needs a non-empty
                // template list from a prior Submit.
                string frmName = (dgSelTemplates.ItemsSource as List<FormDetailsBO>)[0].FormName;
                DirectoryInfo dir = new DirectoryInfo(new FolderPath().getPath("DataSource", frmName) + dtSelectedDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
                FileInfo[] files;
                // The folder path ends in the chosen date as year-month-day; if listing it throws,
                // for example because it does not exist, the folder is created so the loader has a
                // target.
                try
                {
                files = dir.GetFiles();
                }
                catch
                {
                    System.IO.Directory.CreateDirectory(new FolderPath().getPath("DataSource", frmName) + dtSelectedDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
                }


                #region Backgroundworker-runLoader

                _backgroundWorker = new BackgroundWorker();
                _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
                _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);
                _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
                _backgroundWorker.WorkerReportsProgress = true;

                
                // Gathers every input the loader needs into one object, because DoWork runs off
                // the UI thread and should not read controls directly.
                RunLoaderObject rlObj = new RunLoaderObject();
                rlObj.UseDb = chkStagDb.IsChecked.Value;
                rlObj.BankCode = int.Parse(txtBankCode.Text);
                rlObj.Date = dtSelectedDate.SelectedDate.Value;
                rlObj.BankType = cmbxBankType.SelectedValue.ToString();
                rlObj.ExcelPath = txtBrowseTemp.Text;
                rlObj.formDetails = dgSelTemplates.ItemsSource as List<FormDetailsBO>;
                // The worker is handed to the loader object along with the form inputs.
                rlObj.worker = _backgroundWorker;
                MyRibbonWindow.setLoading(1, "Running loader, please wait ...");
                _backgroundWorker.RunWorkerAsync(rlObj);


                #endregion Background worker-runLoader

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
        /// Shows the reported percentage followed by the status text passed as UserState.
        /// </summary>
        void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            MyRibbonWindow.setProgress(e.ProgressPercentage + "% complete - " + e.UserState.ToString());
        }

        /// <summary>
        /// Encodes the outcome as a string: "Success", or "Error" followed by the loader's message
        /// or the exception text and stack trace.
        /// </summary>
        void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                RunLoaderObject rlObj = e.Argument as RunLoaderObject;
                ExcelLoader loader = new ExcelLoader();
                bool res;
                    res = loader.RunLoader(rlObj);
                if (!res)
                {
                    new ErrorLog().StringSave("Error" + loader.ExcelLoaderErr);
                    e.Result =  "Error" + loader.ExcelLoaderErr;
                }
                else
                {
                    // Lists of domains and counterparty-rating combinations not added are kept in
                    // fields for the completion handler.
                    domsNotAdded = loader.lsDomsNotAdded;
                    iftagCombs = loader.lsCtrRatType;
                    e.Result = "Success";
                    
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                e.Result =  "Error" + ex.Message + "\n" + ex.StackTrace;
            }
        }

        /// <summary>
        /// Clears the loading indicator first, then reports either cancellation, an error, or
        /// success together with any items the loader could not add.
        /// </summary>
        void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MyRibbonWindow.setLoading(0, "");
            if (e.Cancelled)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Cancelled excel loading for " + txtBrowseTemp.Text, "info"));
                MyRibbonWindow.setErr(errMessage);
            }
            else if (e.Result.ToString().Contains("Error"))
            {
                // Drops the five-character "Error" prefix, so a result of "Errorbad sheet" shows
                // "bad sheet".
                string excelLoaderErr = e.Result.ToString().Substring(5, e.Result.ToString().Length - 5);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Error filling details : " + excelLoaderErr, "error"));
                new ErrorLog().StringSave("Error filling details : " + excelLoaderErr);
                MyRibbonWindow.setErr(errMessage);
            }
            else
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Excel Loader successfully run for " + txtBrowseTemp.Text + " , Open the excel file and generate the xbrl returns file", "info"));
                // Takes the file name before its first dot for the popup; a path ending in
                // "\q1.data.xls" gives "q1".
                string[] pathParts = txtBrowseTemp.Text.Split('\\');
                string[] fileNameParts = pathParts[pathParts.Length - 1].Split('.');
                if (domsNotAdded != null && domsNotAdded.Count > 0 || iftagCombs.Count > 0 && iftagCombs!=null)
                {
                    ErrorMessageBox err = new ErrorMessageBox();
                    err.excelFile = fileNameParts[0];
                    err.txtMessage.Text = "";
                    err.txtMessage.Text += "\nDomains Not Added:-\n";
                    // Both lists are joined one item per line under their headings in a single
                    // popup text.
                    err.txtMessage.Text += string.Join("\n", domsNotAdded.ToArray());
                    err.txtMessage.Text += "\nIftag Combinations Not Added:-\n";
                    err.txtMessage.Text += string.Join("\n", iftagCombs.ToArray());
                    err.Show();
                }
                    if (domsNotAdded != null && domsNotAdded.Count > 0)
                    {
                        errMessage.Add(new ErrorDispObj("Following contexts not found in RCA2 template :", "error"));
                        foreach (string a in domsNotAdded)
                        {
                            errMessage.Add(new ErrorDispObj(a, "warning"));
                        }
                    }
                    if (iftagCombs != null && iftagCombs.Count > 0)
                    {
                         errMessage.Add(new ErrorDispObj("Following invalid counterparty-rating combination found : ", "error"));
                         foreach (string s in iftagCombs)
                         {
                             errMessage.Add(new ErrorDispObj(s, "warning"));
                         }
                    }
                
                MyRibbonWindow.setErr(errMessage);
                MyRibbonWindow.setProgress("");
                // Clears the chosen file on success so the same file is not run twice by accident.
                txtBrowseTemp.Text = "";
            }
        }

        /// <summary>
        /// Ends every running process named EXCEL.
        /// </summary>
        private void KillExcelProcess()
        {
            System.Diagnostics.Process[] pros = System.Diagnostics.Process.GetProcessesByName("EXCEL");
            foreach (System.Diagnostics.Process p in pros)
            {
                p.Kill();
            }
        }
        /// <summary>
        /// Returns true only when no process named EXCEL is running.
        /// </summary>
        private bool CheckForExcelProcess()
        {
            System.Diagnostics.Process[] pros = System.Diagnostics.Process.GetProcessesByName("EXCEL");
            if (pros.Length == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Collects every failing rule before showing them together, so an empty bank code reports
        /// both the empty and the 3-digit messages. Returns true only when no rule fails.
        /// </summary>
        private bool ValidateRunLoaderForm()
        {
            errMessage.Clear();
            if (txtBankCode.Text == "")
            {
                errMessage.Add(new ErrorDispObj("Bank Code cannot be empty", "error"));
            }
            else
            {
                try
                {
                    double d = double.Parse(txtBankCode.Text);
                }
                catch
                {
                    errMessage.Add(new ErrorDispObj("Bank Code can be a number only", "error"));
                }
            }
            // The bank code must be exactly three characters long; together with the numeric parse
            // above, an input like "042" passes.
            if (!(txtBankCode.Text.Length==3))
            {
                errMessage.Add(new ErrorDispObj("Bank Code is of 3 digits", "error"));
            }
            if (cmbxBankType.SelectedIndex == -1)
            {
                errMessage.Add(new ErrorDispObj("Please select a banktype", "error"));
            }
            if (txtBrowseTemp.Text == "")
            {
                errMessage.Add(new ErrorDispObj("Browse Template field cannot be empty", "error"));
            }
            else
            {
                // Only the text after the last dot is compared, and the comparison is
                // case-sensitive, so "book.xlsx" passes but "book.XLS" fails.
                string[] strSplit = txtBrowseTemp.Text.Split('.');
                if (strSplit[strSplit.Length - 1] != "xls" && strSplit[strSplit.Length - 1] != "xlsx")
                {
                    errMessage.Add(new ErrorDispObj("Only excel files are allowed in run-loader", "error"));
                }
            }
            if (errMessage.Count > 0)
            {
                MyRibbonWindow.setErr(errMessage);
                return false;
            }
            MyRibbonWindow.setErr(null);
            return true;

        }

        private void btnBrowseTemp_Click(object sender, RoutedEventArgs e)
        {
               OpenFileDialog fd = new OpenFileDialog();
               fd.Title = "Select excel file to run";
               // The dialog offers only .xls files, while validation also accepts .xlsx typed into
               // the field.
               fd.Filter = "Excel file(*.xls)|*.xls";
               if (fd.ShowDialog() == true)
               {
                   txtBrowseTemp.Text = fd.FileName;
               }
               
        }

        /// <summary>
        /// Leaving the field checks only the length; the numeric rule is checked as the user types.
        /// </summary>
        private void txtBankCode_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!(txtBankCode.Text.Length == 3))
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Bank Code is of 3 digits", "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            else
                MyRibbonWindow.setErr(null);
        }

        private void txtBankCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            string bankCode = txtBankCode.Text;
            if (bankCode != "")
            {
                try
                {
                    // Convert.ToInt32 throws for non-digit text or values outside the int range,
                    // which is what shows the message while typing.
                    int n = Convert.ToInt32((sender as TextBox).Text);
                    MyRibbonWindow.setErr(null);
                }
                catch
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Can add only numeric value for bankcode", "error"));
                    MyRibbonWindow.setErr(errMessage);
                }
            }
            else
                MyRibbonWindow.setErr(null);

        }

    }

    /// <summary>
    /// Maps the 1/0 integers used by ToRun to check box states and back.
    /// </summary>
    public class BoolToIntConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value whose text is exactly "1" is true; all other values, including 0, are
            // false.
            string val = value.ToString();
            if (val == "1")
            {
                return true;
            }
            else return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool val = (bool)value;
            if (val)
                return 1;
            else return 0;
        }

        #endregion
    }

    /// <summary>
    /// Date picker that clears the toolkit's placeholder text shown in an empty date box.
    /// </summary>
    public class MyDatePicker : Microsoft.Windows.Controls.DatePicker
    {

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Reads the base class's private text box field and its non-public Watermark property
            // by reflection; if either cannot be found, the picker renders unchanged.
            FieldInfo fi = typeof(Microsoft.Windows.Controls.DatePicker).GetField("_textBox", BindingFlags.Instance | BindingFlags.NonPublic);
            if (fi != null)
            {
                Microsoft.Windows.Controls.Primitives.DatePickerTextBox _textBox = (Microsoft.Windows.Controls.Primitives.DatePickerTextBox)fi.GetValue(this);
                PropertyInfo pi = typeof(Microsoft.Windows.Controls.Primitives.DatePickerTextBox).GetProperty("Watermark", BindingFlags.Instance | BindingFlags.NonPublic);
                if (pi != null)
                {
                    // Runs on every render, so the placeholder stays empty even if the base
                    // control sets it again.
                    pi.SetValue(_textBox, "", null);
                }
            }
        }

    }

    /// <summary>
    /// Plain data holder for an error's description, type and serial number.
    /// </summary>
    public class InsError
    {
        public string Description { get; set; }
        public string Type { get; set; }
        public int SNo { get; set; }

    }

}
