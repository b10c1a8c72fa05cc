/*
 * Drives the product registration window. add_Click validates the form, builds a Registration from
 * the text boxes, sends it to the service client and, when the reply code is 0 or 407, writes the
 * returned key data to the registry, sets up the trial if one is reported, and moves on to a
 * splash screen. onError, onInit and the service call must run in that order, because onInit fills
 * the shared reg field that the call sends. A proxy, when chosen, becomes the process-wide default
 * before the client is created. The TextChanged handlers and onError share labelmsg as the single
 * prompt line.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Net;
using System.ServiceModel;
using System.Text.RegularExpressions;
using BridgeTool.BAL;
using BridgeTool.BO;

namespace BridgeTool.PL
{
    /// <summary>
    /// Interaction logic for ProductReg.xaml
    /// </summary>
    public partial class ProductReg : Window
    {
        /// <summary>
        /// Rebuilt by onInit on each submit and passed to RegisterProduct.
        /// </summary>
        private BridgeToolService.Registration reg;
        
        private string RegistryCheck = string.Empty;
        public ProductReg()
        {
            InitializeComponent();

            // The footer text uses the current year at the time the window is constructed.
            this.text1.Text = Convert.ToChar(169).ToString() + " "  + DateTime.Now.Year + " Sample Software Ltd. All Rights Reserved"; 
            // Focus starts on the registration email box, which is the second field onError
            // checks.
            this.txtRegEmailID.Focus();
        }

        /// <summary>
        /// A new client is created on every submit and stored here, replacing any earlier instance.
        /// </summary>
        BridgeToolService.ServiceClient Client;
        private void add_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // onError returns true only when every check passes, so the rest runs only for a
                // complete form.
                if (onError())
                {
                    // Must run after validation and before the service call, because it fills reg
                    // from the current field values.
                    onInit();
                    if (chkProxy.IsChecked == true)
                    {
                        // Convert.ToInt32 throws on a non-numeric port, and the outer catch shows
                        // that as the technical-problem message. The proxy is assigned to
                        // WebRequest.DefaultWebProxy, so it stays in place for the rest of the
                        // process.
                        WebRequest.DefaultWebProxy = new WebProxy(txtProxyAddress.Text, Convert.ToInt32(txtProxyPort.Text))
                        {
                            Credentials = new NetworkCredential(txtProxyUserName.Text, txtProxyPassword.Password)
                        };
                    }
                    Client = new BridgeToolService.ServiceClient();
                    // The reply is a separate Registration whose ErrorCode picks the branch: 0 and
                    // 407 both count as success, and any other value is shown as an error.
                    BridgeToolService.Registration servicereg = Client.RegisterProduct(reg);
                    /*----------------Error Code Starts Here*------*/
                    if (servicereg.ErrorCode == 0 || servicereg.ErrorCode == 407)
                    {
                        // The hive is chosen by the radio buttons before any value is written; if
                        // current-user is not checked, local machine is used.
                        if (rdBtnCurr.IsChecked.Value)
                            CommonFunctions.SetRegistryRoot("CurrentUser");
                        else
                            CommonFunctions.SetRegistryRoot("LocalMachine");
                        // The four returned values are stored as received, each under its own key.
                        CommonFunctions.SetRegistryValue(MyRegKeys.MacAdrress, servicereg.MacAddress);
                        CommonFunctions.SetRegistryValue(MyRegKeys.RegistryKey, servicereg.RegistrationKey);
                        CommonFunctions.SetRegistryValue(MyRegKeys.RegisteredTo, servicereg.RegisteredEmailID);
                        CommonFunctions.SetRegistryValue(MyRegKeys.ExcelKey, servicereg.ExcelPassword);

                        // The MAC value, encrypted with the registration key, is stored as a
                        // further value alongside the two plain ones.
                        string strValue = EncryptDecrypt.Encrypt(servicereg.MacAddress, servicereg.RegistrationKey);
                        CommonFunctions.SetRegistryValue(MyRegKeys.Value, strValue);
                        
                       
                        // Trial setup runs only when CheckTrial reports a trial, and only after
                        // the registration values are in place.
                        if (TrialVersion.CheckTrial())
                        {
                            TrialVersion.InitTrialVersion();
                        }

                        if (servicereg.ErrorCode == 0)
                        {
                            MessageBox.Show("Congratulations. The iDEAL Tool has been registered successfully with " + servicereg.RegisteredEmailID + ".\n" +
                            "Login credentials have been sent to your email-id to log to ideal tool website", "Registration Confirmed", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                        else if (servicereg.ErrorCode == 407)
                        {
                            // For 407, ErrorDesc carries the user name and password joined by
                            // ":::". Regex.Split treats ":::" literally, so "abc:::xyz" gives
                            // "abc" and "xyz". The split is done twice, once for each part.
                            string UserName = Regex.Split(servicereg.ErrorDesc, ":::")[0];
                            string Password = Regex.Split(servicereg.ErrorDesc, ":::")[1];
                            MessageBox.Show("Congratulations. The iDEAL Tool has been registered successfully with " + servicereg.RegisteredEmailID + ".\n" +
                            "Login credentials are UserName: " + UserName + " , Password: " + Password, "Error !!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }

                        // On success the window is hidden, not closed, because Window_Closed shuts
                        // the whole application down.
                        SplashScreen w = new SplashScreen();
                        w.Show();
                        this.Hide();
                    }
                    else
                    {
                        // Code 100 adds a retry hint to the server's text; every other failure
                        // code shows ErrorDesc alone, and focus then returns to the registration
                        // email box.
                        if (servicereg.ErrorCode == 100)
                        {
                            MessageBox.Show(servicereg.ErrorDesc + " Please try again later" , "Error !!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                        else
                        {
                            MessageBox.Show(servicereg.ErrorDesc, "Error !!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }                    
                        txtRegEmailID.Focus();
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception from the proxy setup, the service call, the registry writes or the
                // split above ends here, with the exception message appended to a generic prompt.
                MessageBox.Show("Due to some technical problem your request could not be processed. Please try again later" + ex.Message, "Error !!", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
          
        }
        private void onInit()
        {
            // A new object per submit means no values linger from an earlier attempt.
            reg = new BridgeToolService.Registration();
            reg.ClientAddress = TxtAddress.Text;
            // MacAddress is filled from GetProcessorID(false) rather than from a form field.
            reg.MacAddress = CommonFunctions.GetProcessorID(false);
            reg.ClientName = TxtName.Text;
            reg.ClientAddress = TxtAddress.Text;
            reg.ClientContactNo = TxtContact.Text;
            reg.EmailID = TxtEmail.Text;
            reg.CompanyName = TxtComp.Text;
            reg.Designation = txtDesg.Text;
            reg.RegisteredEmailID = txtRegEmailID.Text;
            // IsFull is sent as 1 when the full-version radio button is checked, otherwise 0.
            reg.IsFull = (int)(rbFull.IsChecked.Value ? 1 : 0);
        }
       
        private void Window_Closed(object sender, EventArgs e)
        {
         // Closing this window by any means shuts the application down.
         Application.Current.Shutdown();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            ResetForm();
        }
        /// <summary>
        /// Clears every text and password box, including the proxy ones, but leaves the radio
        /// buttons and the proxy checkbox as they are; it then returns focus and the prompt to the
        /// name field.
        /// </summary>
        private void ResetForm()
        {
            this.TxtName.Text = string.Empty;
            this.TxtEmail.Text = string.Empty;
            this.TxtComp.Text = string.Empty;
            this.TxtAddress.Text = string.Empty;
            this.TxtContact.Text = string.Empty;
            this.txtRegEmailID.Text = string.Empty;
            this.txtProxyAddress.Text = string.Empty;
            this.txtProxyPassword.Password = string.Empty;
            this.txtProxyUserName.Text = string.Empty;
            this.txtProxyPort.Text = string.Empty;
            this.txtDesg.Text = string.Empty;

            this.TxtName.Focus();
            this.labelmsg.Content = "Enter your name";
        }

        private void buttonLater_Click(object sender, RoutedEventArgs e)
        {
            // Choosing to register later exits the application outright.
            Application.Current.Shutdown();
        }
        private void btnPrxOk_Click(object sender, RoutedEventArgs e)
        {
            // Hides the proxy panel opened by Button_Click; the entered proxy values are kept for
            // the next submit.
            this.spProxy.Visibility = Visibility.Hidden;
            txtProxyAddress.Focus();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.spProxy.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Checks fields in a fixed order and stops at the first failure, setting labelmsg,
        /// focusing that field and returning false, so only one message shows at a time. The order
        /// is name, registration email, email, company, designation, address and contact, then the
        /// proxy fields when the checkbox is ticked.
        /// </summary>
        private bool onError()
        {
            string pattern = String.Empty;
            Regex regex = new Regex(@"^[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$");

            if (TxtName.Text.Length == 0) 
            {
                this.labelmsg.Content = "Enter your name";
                this.TxtName.Focus();
                return false;
            }
            else if (this.txtRegEmailID.Text.Length == 0)
            {
                this.labelmsg.Content = "Enter Registered EmailID";
                this.txtRegEmailID.Focus();
                return false;
            }
            else if (!regex.IsMatch(txtRegEmailID.Text))
            {
                this.labelmsg.Content = "Enter valid Registered EmailID";
                this.txtRegEmailID.Focus();
                // SelectAll lets the user overwrite an invalid address in one go.
                this.txtRegEmailID.SelectAll();
                return false;
            }
            else if (this.TxtEmail.Text.Length == 0)
            {
                this.labelmsg.Content = "Enter email id";
                this.TxtEmail.Focus();
                return false;
            }
            else if (!regex.IsMatch(TxtEmail.Text))
            {
                this.labelmsg.Content = "Enter valid email Id";
                this.TxtEmail.Focus();
                this.TxtEmail.SelectAll();
                return false;
            }
            else if (TxtComp.Text.Length == 0)
            {
                this.labelmsg.Content = "Enter bank name";
                this.TxtComp.Focus();
                return false;
            }
            else if (txtDesg.Text.Length == 0)
            {
                this.labelmsg.Content = "Enter your designation";
                this.txtDesg.Focus();
                return false;
            }
            else if (TxtAddress.Text.Length == 0)
            {
                this.labelmsg.Content = "Enter address of the bank";
                this.TxtAddress.Focus();
                return false;
            }
            else if (TxtContact.Text.Length == 0) 
            {
                this.labelmsg.Content = "Enter contact number";
                this.TxtContact.Focus();
                return false;
            }
            else
            {
                // Proxy fields are checked only when the proxy box is ticked, and all four must be
                // filled. Unlike the form fields, no box receives focus on failure.
                if (chkProxy.IsChecked == true)
                {
                    if (txtProxyAddress.Text == "" || txtProxyPort.Text == "") 
                    {
                        this.labelmsg.Content = "Proxy address or proxy port is blank";
                        return false;
                    }
                    if (txtProxyUserName.Text.Length == 0 || txtProxyPassword.Password.Length == 0)
                    {
                        this.labelmsg.Content = "Proxy user name or password is blank";
                        return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Each TextChanged handler clears labelmsg when its box has text and shows that box's
        /// prompt when it is empty. They share one label, so the box edited last decides the
        /// message.
        /// </summary>
        private void TxtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TxtName.Text.Length > 0)
                this.labelmsg.Content = "";
            else
                this.labelmsg.Content = "Enter your name";
        }
        private void TxtEmail_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TxtEmail.Text.Length > 0)
                this.labelmsg.Content = "";
            else
                this.labelmsg.Content = "Enter email id";
        }
        private void TxtComp_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TxtComp.Text.Length > 0)
                this.labelmsg.Content = "";
            else
                this.labelmsg.Content = "Enter bank name";
        }
        private void TxtContact_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TxtContact.Text.Length > 0)
                this.labelmsg.Content = "";
            else
                this.labelmsg.Content = "Enter contact number";
        }

        private void txtRegEmailID_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtRegEmailID.Text.Length > 0)
                this.labelmsg.Content = "";
            else
                this.labelmsg.Content = "Enter Registered EmailID";
        }

        private void txtDesg_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtDesg.Text.Length > 0)
                this.labelmsg.Content = "";
            else
                this.labelmsg.Content = "Please enter your designation";
        }
    }
}
