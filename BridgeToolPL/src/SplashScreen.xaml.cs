using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading;
using BridgeTool.BAL;
using ClientReg;

namespace BridgeTool.PL
{
    public partial class SplashScreen : Window
    {
        BackgroundWorker _bgWorker = null;
        public SplashScreen()
        {
            InitializeComponent();
            ClientReg.ClientReg r = new ClientReg.ClientReg("iDEAL");
            ClientReg.RegisterCheck reg = r.IsClientValid();
            if (!reg.isValid)
            {
                MessageBox.Show("iDEAL Installation not valid" + Environment.NewLine + reg.Message);                
                // Shutdown is only requested here, so the constructor still returns. The else
                // branch, which sets the size and text, is skipped.
                Application.Current.Shutdown();
            }
            else
            {
                // A valid check can still carry a message, and it is shown only when it is
                // non-empty.
                if (reg.Message != "")
                {
                    MessageBox.Show(reg.Message);
                }
                this.Width = LayoutRoot.Width;
                this.Height = LayoutRoot.Height;
                // A missing Version setting gives null, so the text shows just "v".
                txtVersion.Text = "v" + TrialVersion.GetVersion();
                cpyTxt.Text = Convert.ToChar(169) + " " + DateTime.Now.Year + " Northwind Software. All Rights Reserved.";
                lblTrial.Visibility = System.Windows.Visibility.Hidden;
                // The label is hidden first and made visible only when CheckTrial finds the trial
                // key in the registry.
                if (TrialVersion.CheckTrial()) lblTrial.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this._bgWorker = new BackgroundWorker();
            this._bgWorker.DoWork += new DoWorkEventHandler(_bgWorker_DoWork);
            this._bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgWorker_RunWorkerCompleted);
            this._bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// This runs back on the UI thread after DoWork ends, so it can create the login window.
        /// The splash window is hidden here, not closed.
        /// </summary>
        void _bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            login lgn = new login();
            lgn.Show();            
            this.Hide();
        }

        void _bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The sleep keeps the splash screen up for two seconds without blocking the UI thread.
            Thread.Sleep(2000);
        }        
    }
}
