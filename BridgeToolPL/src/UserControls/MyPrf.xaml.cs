/*
 * Shows the logged-in user's details in a grid and lets the user change their password through an
 * inline panel (gridAdd). The constructor loads rows from loginBO.GetDetails for the static
 * BO.loginBO.Username. With a row selected, the change-password command clears the panel and shows
 * it. btnOK_Click then checks the three boxes with VaildateProvider and compares the MD5 hex of
 * the old entry with the row's stored Password. If they match, it calls loginBO.UpdateUserLogin
 * and reloads the grid. Every failure is logged through ErrorLog and reported by handing the
 * shared errMessage list to MyRibbonWindow.setErr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.IO;
using BridgeTool.BO;


namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for MyPrf.xaml
    /// </summary>
    public partial class MyPrf : UserControl
    {
        /// <summary>
        /// Shared by every report in this control; each report clears it first, so it always holds
        /// exactly one message when passed to setErr.
        /// </summary>
        List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        public MyPrf()
        {
            InitializeComponent();
            try
            {

                BO.loginBO loginBO = new BO.loginBO();
                // Reads the static BO.loginBO.Username, so the login step must have set it before
                // this control is built; on failure the grid stays empty and the error is reported
                // instead of thrown.
                this.dgList.ItemsSource = loginBO.GetDetails(BO.loginBO.Username);
            }
            catch (Exception ex)
            {
                ErrorLog errlog = new ErrorLog();
                errlog.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        /// <summary>
        /// Hides the three field labels; prov-style callers make them visible again right after, so
        /// the panel never shows stale label state.
        /// </summary>
        private void ResetAddGrid()
        {
            lblOld.Visibility = Visibility.Hidden;
            lblNew.Visibility = Visibility.Hidden;
            lblConfirm.Visibility = Visibility.Hidden;
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Reserves 100 pixels for the rest of the layout; Math.Max keeps the height from going
            // negative, e.g. ActualHeight 80 gives 0 instead of -20.
            this.dgList.Height = Math.Max(0, this.ActualHeight - 100);
        }

        /// <summary>
        /// Produces 32 uppercase hex characters, two per digest byte via "X2" (byte 0x0a becomes
        /// "0A"); ASCII encoding turns any non-ASCII character into '?', and the later comparison
        /// is ordinal, so the stored Password must use this exact uppercase form to match.
        /// </summary>
        public string CalculateMD5Hash(string Password)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            //compute hash from the bytes of text  
            byte[] aa = System.Text.Encoding.ASCII.GetBytes(Password);
            byte[] md5data = md5.ComputeHash(aa);

            //get hash result after compute it
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            for (int i = 0; i < md5data.Length; i++)
            {
                //change it into 2 hexadecimal digits
                //for each byte
                builder.Append(md5data[i].ToString("X2"));
            }
            return builder.ToString();
        }

        private void UserControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape closes the panel without saving; the typed passwords stay in the boxes until
            // the panel is reopened, which clears them.
            if (e.Key == Key.Escape)
            {
                if (gridAdd.Visibility == System.Windows.Visibility.Visible)
                    gridAdd.Visibility = Visibility.Hidden;
            }
        }

        private void prf_ChangePassword_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A selected row is required because btnOK_Click reads the old stored password
                // from the selected UserDetails.
                if (dgList.SelectedIndex < 0)
                    return;

                ResetAddGrid();

                txtMode.Text = "Change Password";
                lblOld.Visibility = System.Windows.Visibility.Visible;
                lblNew.Visibility = System.Windows.Visibility.Visible;
                lblConfirm.Visibility = System.Windows.Visibility.Visible;
                gridAdd.Visibility = System.Windows.Visibility.Visible;
                pwdOld.Password = "";
                pwdNew.Password = "";
                pwdConfirm.Password = "";
                lblMsg.Content = "";
            }
            catch (Exception ex)
            {
                ErrorLog errlog = new ErrorLog();
                errlog.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // VaildateProvider has already set lblMsg and moved focus on failure, so the empty
                // branch only skips the save.
                if (!VaildateProvider("ChangePassword"))
                {
                }
                else
                {
                    lblMsg.Content = "";
                    BO.UserDetails userdetails = dgList.SelectedItem as BO.UserDetails;
                    // With no row selected the click does nothing and the panel stays open.
                    if (userdetails == null)
                        return;

                    BO.loginBO loginBO = new BO.loginBO();
                    string OldMd5 = CalculateMD5Hash(pwdOld.Password);
                    string NewMd5 = CalculateMD5Hash(pwdNew.Password);
                    string ConfirmMd5 = CalculateMD5Hash(pwdConfirm.Password);

                    // The typed old password is hashed and compared with the selected row's stored
                    // value; new and confirm are compared as hashes, so two entries that differ
                    // only in non-ASCII characters count as equal.
                    if (userdetails.Password == OldMd5)
                    {
                        if (NewMd5 != ConfirmMd5)
                        {
                            // On a mismatch all three boxes are cleared, so the user must retype
                            // the old password as well.
                            lblMsg.Content = "New Password and confirm password does not match";
                            pwdOld.Password = "";
                            pwdNew.Password = "";
                            pwdConfirm.Password = "";
                            return;
                        }

                        // Passes the new password as typed, not its hash; on false the BO's
                        // errorStr is shown in the panel, which stays open.
                        if (!loginBO.UpdateUserLogin(userdetails.Username, pwdNew.Password))
                        {
                            lblMsg.Content = loginBO.errorStr;
                            return;
                        }

                        lblMsg.Content = "";
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Password Changed successfully", "info"));
                        gridAdd.Visibility = System.Windows.Visibility.Hidden;
                        MyRibbonWindow.setErr(errMessage);
                        // Reloading the grid gives the row the newly stored Password, so a second
                        // change in the same session checks against it.
                        this.dgList.ItemsSource = loginBO.GetDetails(BO.loginBO.Username);
                    }
                    else
                    {
                        lblMsg.Content = "Incorrect Old Password";
                        pwdOld.Password = "";
                        pwdNew.Password = "";
                        pwdConfirm.Password = "";
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog errlog = new ErrorLog();
                errlog.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            gridAdd.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Only the "ChangePassword" mode is checked, and any other mode returns true; the boxes
        /// are checked in the order old, new, confirm, stopping at the first empty one so only one
        /// message appears.
        /// </summary>
        private bool VaildateProvider(string mode)
        {
            if (mode == "ChangePassword")
            {
                if (pwdOld.Password == "")
                {
                    lblMsg.Content = "Please enter old password";
                    pwdOld.Focus();
                    return false;
                }
                if (pwdNew.Password == "")
                {
                    lblMsg.Content = "Please enter new password";
                    pwdNew.Focus();
                    return false;
                }
                if (pwdConfirm.Password == "")
                {
                    lblMsg.Content = "Please cofirm the password";
                    pwdConfirm.Focus();
                    return false;
                }
            }
            return true;
        }


    }
}
