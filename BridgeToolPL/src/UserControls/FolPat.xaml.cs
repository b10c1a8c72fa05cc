/*
 * Loads folder-path records from FolderPathBAL into a grid, lets the user edit them, and writes
 * the whole DataSet back when the button is pressed. Load and save failures are logged through
 * ErrorLog and shown through MyRibbonWindow.setErr, which receives a freshly cleared list each
 * time so only the latest message is passed. Beginning a cell edit sets MyRibbonWindow.canMoveAway
 * to false, and any save attempt, whether it succeeds or not, sets it back to true.
 * FolderValidationRule checks a row as its binding group is committed and rejects the row while
 * its Location is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Win32;
using System.Data;
using BridgeTool.BO;
using BridgeTool.BAL;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for FolPat.xaml
    /// </summary>
    public partial class FolPat
    {
        public static string UserAccessLevel = "Admin";
        /// <summary>
        /// Reused for every report; each path clears it first so earlier messages are not shown
        /// again.
        /// </summary>
        List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        public FolPat()
        {
            try
            {
                InitializeComponent();
                FolderPathBAL fpBal = new FolderPathBAL();
                DataSet dsFolders = fpBal.GetFolderPaths();
                // A null DataSet is how a load failure is reported, with the reason in
                // fpBal.errorStr; the grid then stays without data.
                if (dsFolders == null)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(fpBal.errorStr, "error"));
                    new ErrorLog().StringSave(fpBal.errorStr);
                    MyRibbonWindow.setErr(errMessage);
                }
                else
                {
                    // The grid edits this DataSet in place, and Button_Click reads the same object
                    // back from DataContext, so saving sends the user's edits.
                    dgFolPat.DataContext = dsFolders;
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



        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FolderPathBAL fpBal = new FolderPathBAL();
                DataSet ds = dgFolPat.DataContext as DataSet;
                if (!fpBal.SaveFolderPaths(ds))
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Error saving folder paths : " + fpBal.errorStr, "error"));
                    new ErrorLog().StringSave("Error saving folder paths : " + fpBal.errorStr);
                    MyRibbonWindow.setErr(errMessage);
                }
                else
                {

                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Saved folder paths", "info"));
                    MyRibbonWindow.setErr(errMessage);
                }
            }
            catch (Exception ex)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                ErrorLog log = new ErrorLog();
                log.Save(ex);
                MyRibbonWindow.setErr(errMessage);
            }
            // Sits outside the try, so it runs after success, a reported failure or an exception.
            MyRibbonWindow.canMoveAway = true;
        }

        private void dgFolPat_BeginningEdit(object sender, Microsoft.Windows.Controls.DataGridBeginningEditEventArgs e)
        {
            MyRibbonWindow.canMoveAway = false;
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // 140 pixels are left for the rest of the control; Math.Max stops a negative height,
            // e.g. ActualHeight 100 gives 0 rather than -40.
            dgFolPat.Height = Math.Max(0, this.ActualHeight - 140);
        }
    }

    /// <summary>
    /// Expects a BindingGroup whose first item is a DataRowView, which is the row being committed.
    /// </summary>
    public class FolderValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = ValidationResult.ValidResult;
            BindingGroup group = (BindingGroup)value;
            System.Collections.IList items = group.Items;
            DataRowView drvNew = items[0] as DataRowView;
            // A row that is not being edited passes, and setErr(null) clears any message left from
            // an earlier rejection.
            if (!drvNew.IsEdit)
            {
                MyRibbonWindow.setErr(null);
                return result;
            }

            List<ErrorDispObj> errListDisp=new List<ErrorDispObj>();
            
            // DBNull converts to an empty string through ToString, so a null Location is rejected
            // the same way as an empty one.
            if(drvNew["Location"].ToString()=="")
            {
                errListDisp.Add(new ErrorDispObj("Location of a file cannot be empty", "error"));
                MyRibbonWindow.setErr(errListDisp);
                // Returning an invalid result keeps the row in edit mode until it is fixed or the
                // edit is cancelled with Esc.
                return new System.Windows.Controls.ValidationResult(false,
                string.Format("Location of a file cannot be empty. " + 
                "Press Esc to cancel editing"));
            }

            return result;
        }
    }
}
