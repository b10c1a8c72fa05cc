/*
 * Code-behind for a panel that lists returns in the dgForm grid and lets the user add, edit or
 * delete one. The constructor fills the combo boxes and the grid from ProviderBAL and
 * ManageFormBAL. Add and Edit open the gridAdd panel, and the text in txtMode records which mode
 * is active, which btnSave_Click later reads back. Saving runs ValidateProvider, builds a FormBO
 * from the panel's controls, hands it to ManageFormBAL.SaveForm and then reloads the grid. Status
 * and caught errors go to MyRibbonWindow.setErr, while validation and BAL failures appear in
 * lblMsg.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using BridgeTool.BAL;
using BridgeTool.BO;
using Microsoft.Win32;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for ManageForms.xaml
    /// </summary>
    public partial class ManageForms : UserControl
    {
       

        /// <summary>
        /// Shared message list: each handler clears it before adding one entry and passing it to
        /// MyRibbonWindow.setErr.
        /// </summary>
        private List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        /// <summary>
        /// Array read from the chosen template by form_TempBrowse_Click; null when GetFormPrefix
        /// returned nothing.
        /// </summary>
        private Array _FrmPrefix = null;
        /// <summary>
        /// Taxonomy prefix taken from _FrmPrefix at index (2,1), or empty; copied into
        /// txtTaxPrefix.
        /// </summary>
        private string _TxnPrefix = "";

        public ManageForms()
        {
            // A failure while loading lookups or the grid is logged through ErrorLog and shown in
            // the ribbon window instead of escaping the constructor, so the control still appears,
            // possibly with empty lists.
            try
            {
                InitializeComponent();

                ProviderBAL s = new ProviderBAL();
                ManageFormBAL ss = new ManageFormBAL();

                cmbxForm.ItemsSource = s.GetForms();
                cmbxMultiplier.ItemsSource = s.GetMultipliers();
                cmbxPeriodType.ItemsSource = ss.GetPeriodType();
                cmbxSegment.ItemsSource = ss.GetSegmentType();

                // The same call with an empty string reloads the grid after a successful save.
                dgForm.ItemsSource = ss.GetFormLists("");

            }
            catch (System.Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
                

            }

            // Set whether or not loading succeeded.
            MyRibbonWindow.canMoveAway = true;

           
        }

        private void cmbxForm_SelectionChanged(object sender,  SelectionChangedEventArgs e)
        {
           
        }

        private void form_Add_Click(object sender, RoutedEventArgs e)
        {
            // This text is the mode flag: btnSave_Click treats exactly this string as Add and
            // anything else as Edit.
            txtMode.Text = "Add ReturnDetails";
            gridAdd.Visibility = System.Windows.Visibility.Visible;
            cmbxMultiplier.SelectedIndex = -1;
            cmbxPeriodType.SelectedIndex = -1;
            cmbxSegment.SelectedIndex = -1;
            
            // The return name is editable only in Add mode; form_Edit_Click disables it.
            txtReturn.IsEnabled = true;

            txtReturn.Text = "";
            txtPath.Text = "";
            txtTempPath.Text = "";
            txtTaxPrefix.Text = "";
            txtXbrlHead.Text = "";
            txtXbrlPrefix.Text = "";

            

        }

        private void form_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (dgForm.SelectedIndex < 0)
                return;

            // Cancel shows an info message and leaves the data untouched; OK continues to the
            // delete.
            if (MessageBox.Show("This form will be deleted permanently ", "Confirm Return Delete", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.Cancel)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Delete Return cancelled", "info"));
                MyRibbonWindow.setErr(errMessage);
                return;
            }

            FormBO ff = dgForm.SelectedItem as FormBO;

            if (ff == null)
                return;

            ManageFormBAL s = new ManageFormBAL();

            // On failure the BAL's errorStr is shown in lblMsg and the grid keeps the item.
            if (s.DeleteForm(ff,ff.FormName) == false)
            {
                lblMsg.Content = s.errorStr;
                return;
            }


            errMessage.Clear();
            errMessage.Add(new ErrorDispObj("Return deleted successfully", "info"));
            MyRibbonWindow.setErr(errMessage);


            // The deleted item is removed from the bound list locally instead of reloading; a List
            // raises no change notifications, so ItemsSource is cleared and reassigned to make the
            // grid redraw.
            List<FormBO> iss = dgForm.ItemsSource as List<FormBO>;
            iss.Remove(ff);

            dgForm.ItemsSource = null;
            dgForm.ItemsSource = iss;

        }

        private void form_Browse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog brw = new OpenFileDialog();
            brw.Filter = "Schema file(*.xsd)|*.xsd";
            if (brw.ShowDialog() == true)
            {
                txtPath.Text = brw.FileName;
            }
        }

    
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // After Add is clicked txtMode reads "Add ReturnDetails", giving mode "Add"; after
                // Edit it reads "Edit ReturnDetails", giving "Edit".
                string mode = txtMode.Text == "Add ReturnDetails" ? "Add" : "Edit";

                if (ValidateProvider(mode))
                {
                    ManageFormBAL s = new ManageFormBAL();
                    FormBO f = new FormBO();
                    // Stays null when no template path is set; otherwise holds the child forms
                    // read from the template and is passed to SaveForm.
                    Array pName=null;

                    if (txtTempPath.Text != "")
                    {

                         pName = s.GetChildForms(txtTempPath.Text);
                    }

                    f.FormId = 0;
                    f.FormName = txtReturn.Text;
                    f.FormRoot = txtReturn.Text;
                    // A chosen list item wins; with no selection the typed text is used, which
                    // ValidateProvider has already checked converts to a double.
                    f.Multiplier = Convert.ToDouble(cmbxMultiplier.SelectedItem != null ? cmbxMultiplier.SelectedItem.ToString() : cmbxMultiplier.Text);
                    // SelectedItem is non-null here because ValidateProvider rejects a period type
                    // or segment with no selection.
                    f.PeriodType = cmbxPeriodType.SelectedItem.ToString();
                    f.SchemeLoc = txtPath.Text;
                    f.SegType = cmbxSegment.SelectedItem.ToString();
                    f.PeriodType = cmbxPeriodType.SelectedItem.ToString();
                    f.TxnPrefix = txtTaxPrefix.Text;
                    f.XbrlHeader = txtXbrlHead.Text;
                    f.XbrlPrefix = txtXbrlPrefix.Text;


                    List<FormBO> iss = dgForm.ItemsSource as List<FormBO>;
                    if (s.SaveForm(f, txtReturn.Text,mode,pName) == false)
                    {
                        
                        lblMsg.Content = s.errorStr;
                        return;
                    }
                    else
                    {
                        lblMsg.Content ="";
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Return Added successfully", "info"));
                        gridAdd.Visibility = System.Windows.Visibility.Collapsed;
                        MyRibbonWindow.setErr(errMessage);
                        // The grid is reloaded from the BAL rather than patched, so the saved
                        // return shows as stored.
                        dgForm.ItemsSource = s.GetFormLists("");
                    }
                    
                }

            }
            catch(Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }

         
        }

        private void form_TempBrowse_Click(object sender, RoutedEventArgs e)
        {
            
            OpenFileDialog brw = new OpenFileDialog();
            brw.Filter = "Excel file(*.xls) or (*xlsx)|*.xls;*.xlsx";
            if (brw.ShowDialog() == true)
            {
                txtTempPath.Text = brw.FileName;

                ManageFormBAL s = new ManageFormBAL();

                // GetFormPrefix reads the Excel template; when it returns an array, the element at
                // index (2,1) becomes the taxonomy prefix. GetValue with two indices needs a
                // two-dimensional array, and the cast needs that element to be a string or null.
                _FrmPrefix =  s.GetFormPrefix(txtTempPath.Text);
                if (_FrmPrefix != null)
                {
                    _TxnPrefix = (string)_FrmPrefix.GetValue(2, 1);
                }
                else
                {
                    _TxnPrefix = "";
                }

                // The prefix stays editable afterwards; ValidateProvider only requires it to be
                // non-empty.
                txtTaxPrefix.Text = _TxnPrefix;

            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            gridAdd.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void form_Edit_Click(object sender, RoutedEventArgs e)
        {
            if (dgForm.SelectedIndex < 0)
                return;

            txtMode.Text = "Edit ReturnDetails";

            // The name identifies the return being edited, so it cannot be changed here.
            txtReturn.IsEnabled = false;



            FormBO f = dgForm.SelectedItem as FormBO;

            txtReturn.Text = f.FormName;

            // Combo boxes are set by their text. The schema and template paths are not filled in,
            // since ValidateProvider requires them only in Add mode.
            cmbxPeriodType.Text = f.PeriodType;
            cmbxMultiplier.Text = f.Multiplier.ToString();
            cmbxSegment.Text = f.SegType;


            txtXbrlPrefix.Text = f.XbrlPrefix;
            txtXbrlHead.Text = f.XbrlHeader;
            txtTaxPrefix.Text = f.TxnPrefix;

            lblMsg.Content = "";
            gridAdd.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Checks the panel's fields in a fixed order and stops at the first problem, writing its
        /// message to lblMsg and focusing that control; returns true only when every check passes.
        /// Mode "Add" adds the name, uniqueness and file-path checks.
        /// </summary>
        private bool ValidateProvider(string mode)
        {
            if(mode =="Add")
            {
                if(txtReturn.Text=="")
                {
                    lblMsg.Content = "Please enter return name";
                    txtReturn.Focus();
                    return false;
                }

                if(dgForm.ItemsSource !=null)
                {
                    List<FormBO> ss = dgForm.ItemsSource as List<FormBO>;

                    foreach (FormBO f in ss)
                    {
                        // Names compare case-insensitively, so entering "gst1" is rejected when
                        // "GST1" is listed; Convert.ToString turns a null FormName into an empty
                        // string.
                        if (Convert.ToString(f.FormName).ToUpper() == txtReturn.Text.ToUpper())
                        {
                            lblMsg.Content = "Return with entered name already exists";
                            return false;
                        }
                    }
 
                }
            }

            if(txtXbrlHead.Text=="")
            {
                lblMsg.Content = "Please enter XBRL Header";
                txtXbrlHead.Focus();
                return false;
            }

            if (txtXbrlPrefix.Text=="")
            {
                lblMsg.Content = "Please enter XBRL Prefix";
                txtXbrlPrefix.Focus();
                return false;
            }

            if(mode=="Add")
            {
                if(txtPath.Text=="")
                {
                    lblMsg.Content = "Please browse schema file";
                    form_Browse.Focus();
                    return false;
                }

                if(txtTempPath.Text=="")
                {
                    lblMsg.Content = "Please browse template file";
                    form_TempBrowse.Focus();
                    return false;
                }
            }


            if(txtTaxPrefix.Text=="")
            {
                lblMsg.Content = "Please enter taxonomy prefix.";
                txtTaxPrefix.Focus();
                return false;
            }

    

            if (cmbxSegment.SelectedIndex < 0)
            {
                lblMsg.Content = "Please select segment type";
                cmbxSegment.Focus();
                return false;
            }


            if(cmbxMultiplier.SelectedIndex<0)
            {
                try
                {
                    double d = Convert.ToDouble(cmbxMultiplier.Text);
                }
                catch
                {
                    lblMsg.Content = "Must enter a numeric value for multiplier";
                    cmbxMultiplier.Focus();
                    return false;
                }
                
            }

            if(cmbxPeriodType.SelectedIndex<0)
            {
                lblMsg.Content = "Please select period type";
                cmbxPeriodType.Focus();
                return false;
            }

         


            return true;

        }

        private void cmbxMultiplier_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Static, so one value is shared by every instance; it starts as "Admin" and nothing in
        /// this class reads it.
        /// </summary>
        public static string UserAccessLevel = "Admin";

    }
}
