/*
 * Lets the user pick a form from ProviderBAL.GetForms, then list, delete or save that form's
 * generated report files through ReportMasterBAL. Choosing a different form hides the file grid
 * until Submit is clicked, which fetches the ReportBO list for the form's text. Delete and save
 * act on the selected grid row and reload the list after success. Their BAL failures go to lblMsg,
 * while other outcomes and exceptions go to MyRibbonWindow.setErr.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BridgeTool.BAL;
using BridgeTool.BO;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for ViewInstance.xaml
    /// </summary>
    public partial class ViewInstance
    {
        /// <summary>
        /// Cleared before each use so setErr receives only the current message.
        /// </summary>
        List<ErrorDispObj> errMessage = new List<ErrorDispObj>();

        public ViewInstance()
        {
            try
            {
                InitializeComponent();
                ProviderBAL pBAL = new ProviderBAL();
                cmbxForm.ItemsSource = pBAL.GetForms();
            }
            catch (Exception ex)
            {
                ErrorLog log = new ErrorLog();
                log.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            // Outside the try, so navigation is allowed even when loading forms fails.
            MyRibbonWindow.canMoveAway = true;
        }

        private void cmbxForm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An index of -1 means nothing is selected; the grids are then left as they are.
            if (cmbxForm.SelectedIndex < 0) return;
            // Hides results from the previously chosen form until Submit loads the new form's
            // files.
            dgViewFiles.Visibility = Visibility.Hidden;
            gridViewFiles.Visibility = Visibility.Hidden;
        }

        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (cmbxForm.SelectedIndex < 0)
                {
                    MessageBox.Show("Please select a form to view generated files");
                    return;
                }

                // Both are shown first; the file grid is hidden again below when the form has no
                // files.
                gridViewFiles.Visibility = Visibility.Visible; dgViewFiles.Visibility = Visibility.Visible;
                ReportMasterBAL rmBal = new ReportMasterBAL();
                List<ReportBO> rptBoList = rmBal.GetDetails(cmbxForm.SelectedItem.ToString());
                // An empty list is reported as an error rather than shown as an empty grid.
                if (rptBoList.Count > 0)
                {
                    dgViewFiles.Visibility = Visibility.Visible;
                    dgViewFiles.ItemsSource = rptBoList;
                }
                else
                {
                    dgViewFiles.Visibility = Visibility.Hidden;
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Instance document doesnot exist for selected form", "error"));
                    MyRibbonWindow.setErr(errMessage);
                }
            }
            catch (Exception ex)
            {
                ErrorLog log = new ErrorLog();
                log.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }
        private void btnDelFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no row selected the click does nothing and no confirmation is asked.
                if (dgViewFiles.SelectedIndex < 0) return;
                // Only Cancel stops the delete; with OKCancel, closing the box also returns
                // Cancel.
                if (MessageBox.Show("This File will be deleted permanently ",
                    "Confirm File Delete",
                    MessageBoxButton.OKCancel, MessageBoxImage.Warning)
                    == MessageBoxResult.Cancel)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Delete File canceled", "info"));
                    MyRibbonWindow.setErr(errMessage);
                    return;
                }
                ReportBO rptBo = dgViewFiles.SelectedItem as ReportBO;
                // A selection that is not a ReportBO ends the click without a message.
                if (rptBo == null) return;
                ReportMasterBAL rmBal = new ReportMasterBAL();
                if (!rmBal.DeleteFile(rptBo, cmbxForm.SelectedItem.ToString()))
                {
                    // BAL failures are shown in lblMsg, not through setErr.
                    lblMsg.Content = rmBal.errorStr;
                }
                else
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("File deleted successfully", "info"));
                    MyRibbonWindow.setErr(errMessage);

                    // The deleted item is removed from the old list, then ItemsSource is cleared
                    // and refilled with a fresh query, so the grid shows the stored state.
                    List<ReportBO> temp = dgViewFiles.ItemsSource as List<ReportBO>;
                    temp.Remove(rptBo);
                    dgViewFiles.ItemsSource = null;
                    dgViewFiles.ItemsSource = rmBal.GetDetails(cmbxForm.SelectedItem.ToString());
                }
            }
            catch (Exception ex)
            {
                ErrorLog log = new ErrorLog();
                log.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        private void btnSaveFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (dgViewFiles.SelectedIndex < 0) return;
                ReportBO rptBo = dgViewFiles.SelectedItem as ReportBO;
                if (rptBo == null) return;
                ReportMasterBAL rmBal = new ReportMasterBAL();
                if (!rmBal.SaveFile(rptBo, cmbxForm.SelectedItem.ToString()))
                {
                    // As with delete, the BAL's reason goes to lblMsg.
                    lblMsg.Content = rmBal.errorStr;
                }
                else
                {
                    
                    // Success reloads the list from ReportMasterBAL but shows no confirmation
                    // message.
                    dgViewFiles.ItemsSource = rmBal.GetDetails(cmbxForm.SelectedItem.ToString());
                }
            }
            catch (Exception ex)
            {
                ErrorLog log = new ErrorLog();
                log.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }


    }
}
