/*
 * Login window. It checks that both fields are filled, then validates the credentials through
 * loginBO. On success it stores the username and access level in loginBO's static properties and
 * opens MyRibbonWindow. The toCloseApp flag decides whether closing this window shuts the whole
 * application down.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BridgeTool.BO;
using BridgeTool.BAL;

namespace BridgeTool.PL
{
    /// <summary>
    /// Interaction logic for login.xaml
    /// </summary>
    public partial class login : Window
    {
        public String errorStr = "";
        /// <summary>
        /// Read by login_Closed; it stays true unless a login succeeds.
        /// </summary>
        bool toCloseApp = false;

        public login()
        {
            InitializeComponent();
            this.Closed += new EventHandler(login_Closed);
            // Set so that closing through the title bar also exits the application.
            toCloseApp = true;
        }
        void login_Closed(object sender, EventArgs e)
        {
            // close the application only if close button is pressed
            if (toCloseApp)
                Application.Current.Shutdown();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            string username = textBox1.Text;
            string password = passwordBox1.Password;
            if (username == "")
            {
                MessageBox.Show("Username cannot be empty");
            }
            else if (password == "")
            {
                MessageBox.Show("Password cannot be empty");
            }
            else
            {
                loginBO lob = new loginBO();
                if (lob.ValidateLogin(username, password))
                {
                    BO.loginBO.Username = textBox1.Text;
                    // The access level is looked up by the same username only after validation has
                    // passed.
                    BO.loginBO.UserAccessLev = lob.GetDetails(textBox1.Text);
                    MyRibbonWindow win = new MyRibbonWindow();
                    win.Show();
                    // This must be cleared before Close, because Close raises Closed and
                    // login_Closed would otherwise shut down the application, taking the new main
                    // window with it.
                    toCloseApp = false;
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Invalid Username or Password");
                }
            }
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Keeps the flag true, so Cancel exits the whole application rather than just hiding
            // the login.
            toCloseApp = true;
            this.Close();
        }
    }
}
