/*
 * Lets a user pick a form, an EXCEL-REPORT provider and a sheet, then two Excel files (a
 * supporting workbook and a template), and compares the cells paired in the form's mapping XML.
 * Choosing a form loads and filters its providers. Choosing a provider checks it against the
 * Provider elements of the mapping file and fills the sheet list. Submit reveals the grid, and
 * Validate reads both workbooks, pairs cells through the Sheet/Cell elements and reports
 * mismatches. Changing the form, provider or sheet clears both file boxes, so files must be chosen
 * after the sheet, and every status goes through the shared errMessage list to
 * MyRibbonWindow.setErr.
 */
using System.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Win32;
using BridgeTool.BAL;
using BridgeTool.BO;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for ValidateMappingForm.xaml
    /// </summary>
    public partial class ValidateMappingForm : UserControl
    {
        /// <summary>
        /// Reused for every status: each handler clears it and adds one entry before calling
        /// setErr, so only the latest message is passed on.
        /// </summary>
        private List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        /// <summary>
        /// Index of the last form the user accepted; stays -1 until a selection passes the confirm
        /// prompt, and is restored when the user declines a change.
        /// </summary>
        private int formSelIdx = -1;
        /// <summary>
        /// False only while cmbxForm_SelectionChanged sets cmbxForm's index itself, so the nested
        /// event skips the prompt and the provider reload.
        /// </summary>
        private bool handleFormSelection = true;
        /// <summary>
        /// Set only by btnBrowse_Click and read by btnValidate_Click; the clear handlers empty
        /// txtPath but leave this value in place.
        /// </summary>
        private string SupportingFilePath = "";
        /// <summary>
        /// TemplateFilePath is set only by btnTemplate_Click and is used to read the template sheet
        /// during validation.
        /// </summary>
        private string TemplateFilePath = "", Filepath = @"C:\Documents and Settings\sampleuser\Desktop\MisMatch.txt";



        /// <summary>
        /// Initilaising the User controls with Control names.
        /// </summary>
        public ValidateMappingForm()
        {

            //Try
            try
            {
                // Initilize
                InitializeComponent();

                // Business layer connection
                ProviderBAL objProviderBAL = new ProviderBAL();
                // Filling the list can raise cmbxForm_SelectionChanged later, once the user picks
                // a form.
                cmbxForm.ItemsSource = objProviderBAL.GetForms();

                // Passes null at start-up, before any status has been produced by this control.
                MyRibbonWindow.setErr(null);

            }
            //catch block
            catch (Exception ex)
            {
                // Exception
                new ErrorLog().Save(ex);

                // Any failure during setup, including GetForms, is logged and its message is sent
                // on as an error instead of a form list.
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));

                MyRibbonWindow.setErr(this.errMessage);
            }

            // Runs after both the success and failure paths, so opening this control never leaves
            // canMoveAway false.
            MyRibbonWindow.canMoveAway= true;
        }

        /// <summary>
        /// Uploading the supporting excel which is user uploaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog objOpenFile = new OpenFileDialog();
            // The dialog's return value is not checked; a cancelled dialog leaves FileName empty,
            // which the test below treats as no selection.
            objOpenFile.ShowDialog();
            if (objOpenFile.FileName != "")
            {
                // The field is what validation reads; the text box only satisfies the emptiness
                // check in ValidateProvider.
                SupportingFilePath = objOpenFile.FileName;
                txtPath.Text = objOpenFile.FileName;

                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Supporing Excel Uploaded Sucessfully", "info"));

                MyRibbonWindow.setErr(this.errMessage);
            }
        }

        /// <summary>
        /// Uploading the excel templates which is our file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTemplate_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog objOpenFile = new OpenFileDialog();
            // As in btnBrowse_Click, a cancelled dialog leaves FileName empty and nothing changes.
            objOpenFile.ShowDialog();
            if (objOpenFile.FileName != "")
            {
                TemplateFilePath = objOpenFile.FileName;
                txtTemplatePath.Text = objOpenFile.FileName;

                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Excel Template Uploaded Sucessfully", "info"));

                MyRibbonWindow.setErr(this.errMessage);
            }

        }
        /// <summary>
        /// Validating the excels to Mapping
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnValidate_Click(object sender, RoutedEventArgs e)
        {
            string strPath = "";
            FolderPath objFolderPath = new FolderPath();
            // Path of the form's mapping XML; it is empty when no form is selected, and
            // ValidateProvider then stops before the path is loaded.
            strPath = cmbxForm.SelectedItem == null ? "" : objFolderPath.getPath("Mapping", cmbxForm.SelectedItem.ToString());

            try
            {
                lblMsg.Text = "";

                // Requires a selected form and non-empty text in both path boxes; on failure
                // lblMsg names the missing step.
                if (this.ValidateProvider())
                {
                    ValidateMappingBAL ObjValidateMappingBAL = new ValidateMappingBAL(cmbxForm.SelectedItem.ToString());
                    DataSet ds = new DataSet();

                    List<ValidateBO> lstValidateBO = new List<ValidateBO>();
                    ds = ObjValidateMappingBAL.GetMappingDetails(cmbxForm.SelectedItem.ToString());
                    DataSet dsupp = new DataSet();
                    DataSet dsExcel = new DataSet();

                    if ((txtPath.Text) != null)
                    {
                        XDocument xDoc = XDocument.Load(strPath);
                        // Finds the Sheet whose Source equals the chosen sheet and takes its
                        // Destination, which names the sheet to read from the supporting workbook.
                        // When no Sheet matches, ToList()[0] throws ArgumentOutOfRangeException,
                        // and the catch below reports it.
                        string SupportingDest = (from xele in xDoc.Root.Descendants("Sheet")
                                                 where xele.Attribute("Source").Value == cmbxSheet.SelectedValue.ToString()
                                                 select xele.Attribute("Destination").Value.ToString()).ToList<string>()[0];
                        dsupp = ObjValidateMappingBAL.GetSupportingExcelData(SupportingFilePath, SupportingDest);
                    }
                    if ((txtTemplatePath.Text) != null)
                    {
                        // The template is read by the chosen sheet name directly, while the
                        // supporting workbook uses the mapped Destination name.
                        dsExcel = ObjValidateMappingBAL.GetExcelFileData(TemplateFilePath, cmbxSheet.SelectedValue.ToString());
                    }
                    XDocument xdoc = XDocument.Load(strPath);
                    foreach (XElement xlen in xdoc.Descendants("Sheet"))
                    {
                        if (xlen.Attribute("Source").Value == cmbxSheet.SelectedValue.ToString())
                        {
                            // Collects every Cell under the matching Sheet. Each needs lower-case
                            // source and destination attributes and a capitalised Name; a missing
                            // one throws NullReferenceException, which is caught below.
                            foreach (XElement xele in xlen.Descendants("Cell"))
                            {
                                ValidateBO objValidateBO = new ValidateBO();
                                objValidateBO.Sourcecell = xele.Attribute("source").Value;
                                objValidateBO.Destinationcell = xele.Attribute("destination").Value;
                                objValidateBO.Name = xele.Attribute("Name").Value;
                                lstValidateBO.Add(objValidateBO);
                            }

                        }
                    }

                    string source = "", destination = "";
                    bool isNumber = true, isSuccess1 = true;
                    List<string> errorList = new List<string>();
                    // Cells are compared only when both reads returned at least one table;
                    // otherwise "Sheet not loaded properly" is shown and logged.
                    if (dsExcel.Tables.Count > 0 && dsupp.Tables.Count > 0)
                    {
                        foreach (ValidateBO objValidateBO in lstValidateBO)
                        {
                            isNumber = true; isSuccess1 = true;
                            string columnString = "";
                            string sourcerow = "";
                            string destinationrow = "";
                            string destinationcol = "";
                            int columnnumber = 0;
                            int destinationnumber = 0;

                            source = objValidateBO.Sourcecell;
                            // Splits a reference such as "B12" into the digits "12" and the
                            // letters "B", collecting each kind wherever it appears. Characters
                            // that are neither, such as '$', are skipped. The column number is
                            // recomputed after each letter, so the last call sees all of them.
                            foreach (char i in source)
                            {
                                if (Char.IsDigit(i))
                                    sourcerow += i;
                                else if (Char.IsLetter(i))
                                {
                                    columnString += i;
                                    if (columnString != "")
                                        columnnumber = SummaryData.GetColumnNumber(columnString);
                                    else
                                        isNumber = false;
                                }
                            }
                            destination = objValidateBO.Destinationcell;
                            foreach (char i in destination)
                            {
                                if (Char.IsDigit(i))
                                    destinationrow += i;
                                else if (Char.IsLetter(i))
                                {
                                    destinationcol += i;
                                    if (destinationcol != "")
                                        destinationnumber = SummaryData.GetColumnNumber(destinationcol);
                                    else
                                        isSuccess1 = false;
                                }
                            }


                            // A pair is compared only when both references have row digits; a
                            // reference with none is skipped with no message.
                            if (destinationrow != "" && sourcerow != "" && isNumber != false && isSuccess1)
                            {
                                // Row digits are used directly as DataRow indices, so "B12" reads
                                // Rows[12]. Convert.ToInt32 throws OverflowException for a digit
                                // string beyond Int32.MaxValue.
                                Int32 Row = Convert.ToInt32(sourcerow);
                                Int32 row = Convert.ToInt32(destinationrow);

                                // A pair is skipped silently when either table is too short;
                                // Rows[12] needs at least 13 rows.
                                if (dsExcel.Tables[0].Rows.Count > Row && dsupp.Tables[0].Rows.Count > row)
                                {
                                    // Values are compared by their ToString text, so cells that
                                    // print differently count as mismatches. A column index past
                                    // ItemArray throws and is reported by the catch below.
                                    if (dsExcel.Tables[0].Rows[Row].ItemArray[columnnumber].ToString() != dsupp.Tables[0].Rows[row].ItemArray[destinationnumber].ToString())
                                    {
                                        errorList.Add("Mismatch Data found for " + objValidateBO.Name + " in " + objValidateBO.Sourcecell + " and " + objValidateBO.Destinationcell);

                                    }
                                }
                            }

                        }
                        // Show is not modal, so the reset below runs while the mismatch box is
                        // still open.
                        if (errorList.Count > 0)
                        {
                            ErrorMessageBox box = new ErrorMessageBox();
                            box.txtMessage.Text = "";
                            box.txtMessage.Text += "\nMismatches Found:-\n";
                            box.txtMessage.Text += string.Join("\n", errorList.ToArray());
                            box.Show();
                        }
                        else
                        {
                            errMessage.Clear();
                            errMessage.Add(new ErrorDispObj("Error not found on Validation", "info"));

                            MyRibbonWindow.setErr(this.errMessage);
                        }
                        // After a comparison, the sheet step is hidden and both selections are
                        // cleared. Setting cmbxForm to -1 raises SelectionChanged, which returns
                        // at once on a negative index.
                        gridView.Visibility = System.Windows.Visibility.Collapsed;
                        cmbxSheet.Visibility = Visibility.Collapsed;
                        btnSubmit.Visibility = Visibility.Collapsed;
                        lblSheet.Visibility = Visibility.Collapsed;
                        cmbxForm.SelectedIndex = -1;
                        cmbxProvNames.SelectedIndex = -1;
                    }
                    else
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Sheet not loaded properly", "error"));
                        new ErrorLog().StringSave("Sheet not loaded properly");
                        MyRibbonWindow.setErr(this.errMessage);
                    }
                }
                else
                {
                    // When a precondition fails, both boxes are emptied, so the user must choose
                    // the files again; the path fields keep their earlier values.
                    txtPath.Text = "";
                    txtTemplatePath.Text = "";
                }

            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);

                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));

                MyRibbonWindow.setErr(this.errMessage);
            }
        }
        /// <summary>
        /// Resets the text boxes, the selections and the later steps' visibility;
        /// SupportingFilePath and TemplateFilePath are left unchanged.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            txtPath.Text = "";
            txtTemplatePath.Text = "";
            lblMsg.Text = "";
            cmbxForm.SelectedIndex = -1;
            cmbxProvNames.SelectedIndex = -1;
            gridView.Visibility = System.Windows.Visibility.Collapsed;
            lblSheet.Visibility = System.Windows.Visibility.Collapsed;
            cmbxSheet.Visibility = System.Windows.Visibility.Collapsed;
            btnSubmit.Visibility = System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// Checks, in order, the form, the supporting file and the template, and stops at the first
        /// one missing, setting lblMsg and focusing that control. Provider and sheet selection are
        /// not checked here.
        /// </summary>
        private bool ValidateProvider()
        {
            if (cmbxForm.SelectedIndex < 0)
            {
                lblMsg.Text = "Please Select a Form for Validation";
                cmbxForm.Focus();
                return false;
            }

            else if (txtPath.Text == "")
            {
                lblMsg.Text = "Please Upload Supporting Excel to Validate data";
                txtPath.Focus();
                return false;
            }
            else if (txtTemplatePath.Text == "")
            {
                lblMsg.Text = "Please Upload Excel Template for Validation";
                txtTemplatePath.Focus();
                return false;
            }



            return true;
        }
        /// <summary>
        /// Missing form or provider returns with no message, while a missing sheet is shown and
        /// logged; only when all three are chosen does the grid appear.
        /// </summary>
        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (cmbxForm.SelectedIndex < 0)
                    return;
                if (cmbxProvNames.SelectedIndex < 0)
                    return;
                if (cmbxSheet.SelectedIndex < 0)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Please select a sheet to proceed", "error"));
                    new ErrorLog().StringSave("Please select a sheet to proceed");
                    MyRibbonWindow.setErr(this.errMessage);
                    return;
                }
                gridView.Visibility = System.Windows.Visibility.Visible;

            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);

                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));

                MyRibbonWindow.setErr(this.errMessage);
            }
        }
        /// <summary>
        /// Returns before loading the mapping path when no form is selected, which happens while
        /// the form list is reset.
        /// </summary>
        private void cmbxProvNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {   if (cmbxForm.SelectedIndex < 0)
                    return;
            string strPath = "";
            FolderPath objFolderPath = new FolderPath();
            strPath = objFolderPath.getPath("Mapping", cmbxForm.SelectedItem.ToString());
            try
            {
               
                if (cmbxProvNames.SelectedIndex < 0)
                    return;
                lblSheet.Visibility = System.Windows.Visibility.Collapsed;
                cmbxSheet.Visibility = System.Windows.Visibility.Collapsed;
                btnSubmit.Visibility = System.Windows.Visibility.Collapsed;
                // Clears both boxes, so files chosen under a previous provider must be chosen
                // again before validating.
                txtPath.Text = "";
                txtTemplatePath.Text = "";
                XDocument xdoc = XDocument.Load(strPath);
                bool providerFound = false;
                foreach (XElement xele in xdoc.Descendants("Provider"))
                {
                    // The provider name is compared with each Provider element in the mapping
                    // file. The error below is shown only when no element matches.
                    if (xele.Attribute("Name").Value == ((cmbxProvNames.SelectedValue as ProviderBO).Name))
                    {
                        providerFound = true;
                        // Runs for every Sheet element in the document, not only those under the
                        // matched provider. The items come from GetList for the form rather than
                        // from these elements, so each pass sets the same list. A Sheet without a
                        // Source attribute throws NullReferenceException, which is caught below.
                        foreach(XElement xele1 in xdoc.Descendants("Sheet"))
                        {
                            if (xele1.Attribute("Source").Value!=null)
                            {
                                ValidateMappingBAL ObjValidateMappingBAL = new ValidateMappingBAL(cmbxForm.SelectedItem.ToString());
                                cmbxSheet.ItemsSource = ObjValidateMappingBAL.GetList(cmbxForm.SelectedItem.ToString());
                                lblSheet.Visibility = System.Windows.Visibility.Visible;
                                cmbxSheet.Visibility = System.Windows.Visibility.Visible;
                                btnSubmit.Visibility = System.Windows.Visibility.Visible;
                                cmbxSheet.SelectedIndex = -1; 
                
                            }
                        }
                    }
                
                }
                if (!providerFound)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Incorrect Provider Selected", "error"));
                    MyRibbonWindow.setErr(this.errMessage);
                    lblSheet.Visibility = System.Windows.Visibility.Collapsed;
                    cmbxSheet.Visibility = System.Windows.Visibility.Collapsed;
                    btnSubmit.Visibility = System.Windows.Visibility.Collapsed;
                    gridView.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);

                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));

                MyRibbonWindow.setErr(this.errMessage);
            }
            // Runs on every path past the first guard, including after an error, so this step
            // never blocks leaving the control.
            MyRibbonWindow.canMoveAway = true;

        }
        private void cmbxForm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmbxForm.SelectedIndex < 0)
                    return;
                // Later steps are hidden and the boxes cleared before the guards below, so even a
                // declined or reverted change leaves them reset.
                gridView.Visibility = System.Windows.Visibility.Collapsed;
                cmbxSheet.Visibility = System.Windows.Visibility.Collapsed;
                lblSheet.Visibility = System.Windows.Visibility.Collapsed;
                btnSubmit.Visibility = System.Windows.Visibility.Collapsed;
                
                txtPath.Text = "";
                txtTemplatePath.Text = "";
              
                // The nested event raised by restoring formSelIdx exits here, without prompting or
                // reloading providers.
                if (!handleFormSelection)
                    return;
                if (!MyRibbonWindow.canMoveAway)
                {
                    // If the user declines, the previous form is restored. handleFormSelection stays false during
                    // the reset so that the nested SelectionChanged does not prompt again.
                    if (System.Windows.MessageBox.Show(
                        "Some changes are uncommited.Confirm change provider?",
                        "Confirm change provider", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        handleFormSelection = false;
                        cmbxForm.SelectedIndex = formSelIdx;
                        handleFormSelection = true;
                        return;
                    }
                }

                // Recorded only after the prompt is passed or skipped, so a declined change
                // restores the last accepted form.
                formSelIdx = cmbxForm.SelectedIndex;

                ProviderBAL objProviderBAL = new ProviderBAL();
                // The providers for the chosen form come from the business layer; the loop below
                // keeps only those read from Excel reports.
                List<ProviderBO> dr = objProviderBAL.GetProviderLists(cmbxForm.SelectedValue.ToString());

                // Keeps only providers whose DataSource is exactly "EXCEL-REPORT". After RemoveAt,
                // i-- re-checks the item that moved into that slot. For [A:EXCEL-REPORT, B:DB,
                // C:DB], i=1 removes B, the loop re-checks index 1 and removes C, and only A
                // remains.
                for (int i = 0; i <dr.Count; i++)
                {
                   if (dr[i].DataSource != "EXCEL-REPORT")
                   {
                       dr.RemoveAt(i);
                       i--;
                   }
 
                }

                if (dr == null)
                {

                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(objProviderBAL.errorStr, "error"));
                    new ErrorLog().StringSave(objProviderBAL.errorStr);
                    MyRibbonWindow.setErr(this.errMessage);
                }
                else
                {
                    // The provider list starts with nothing selected, and
                    // cmbxProvNames_SelectionChanged returns at once for index -1.
                    cmbxProvNames.ItemsSource = dr;
                    cmbxProvNames.SelectedIndex = -1;
                    MyRibbonWindow.setErr(null);
                }
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);

                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));

                MyRibbonWindow.setErr(this.errMessage);
            }

            // Skipped by the early returns above, including a declined prompt, so canMoveAway is
            // set true only when the handler runs to the end or catches an error.
            MyRibbonWindow.canMoveAway = true;
        }
        /// <summary>
        /// A new sheet hides the grid and clears both file boxes, so the files are chosen for that
        /// sheet and Submit must be pressed again.
        /// </summary>
        private void cmbxSheet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (cmbxSheet.SelectedIndex < 0)
                    return;
                gridView.Visibility = System.Windows.Visibility.Collapsed;
                txtPath.Text = "";
                txtTemplatePath.Text = "";
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(this.errMessage);
            }
        }
    }
}
