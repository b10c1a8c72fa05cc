/*
 * Fills the about panel from the BAL helpers: the licence type, version, registered email and
 * product key, plus the days remaining for a trial. All of it is read once, in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BridgeTool.BAL;


namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for AbtTool.xaml
    /// </summary>
    public partial class AbtTool : UserControl
    {
        #region AbtTool Members
        public AbtTool()
        {
            InitializeComponent();

            if (TrialVersion.CheckTrial())
                txtTriF.Text = "Trial";
            else
            {
                // If the install is neither trial nor full, the label is left empty.
                if (TrialVersion.CheckFull())
                    txtTriF.Text = "Full";
                else
                    txtTriF.Text = "";
            }

            txtVersion.Text = TrialVersion.GetVersion();
            txtEmail.Text = CommonFunctions.GetRegistryValues(MyRegKeys.RegisteredTo);
            lblProdKey.Text = CommonFunctions.GetRegistryValues(MyRegKeys.RegistryKey);

            spTrial.Visibility = Visibility.Collapsed;
            if (TrialVersion.CheckTrial())
            {
                spTrial.Visibility = Visibility.Visible;
                
                string strDaysRegistered = CommonFunctions.GetRegistryValues(MyRegKeys.DateDiff);
                // Days left are 30 minus the stored DateDiff, rounded; a stored "12.4" gives 17.6,
                // shown as "18". double.Parse uses the current culture.
                txtDays.Text = Math.Round((30 - double.Parse(strDaysRegistered))).ToString();
            }
            else 
            {
            }
        }
             
        private void btnUpdateTool_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion
    }
}
