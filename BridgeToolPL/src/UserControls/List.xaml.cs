/*
 * A WPF user control that lists user accounts in dgList and has an add/edit panel (gridAdd) where
 * form-role pairs are collected in lxtFormRole before saving. The constructor fills the grid from
 * loginBO.GetDetails(""), and the same call reloads it after each delete, add or edit. The Add and
 * Edit handlers prepare the panel, btnAdd and btnRemove change the pair list, and btnSubmit checks
 * input through ValidateProvider and then writes one record per pair through loginBO. In edit mode
 * the user's existing records are first removed through a temporary-delete call, and then every
 * pair is written again. loginBO.IsAdmin decides which roles are offered and which rows may be
 * edited or deleted, and the handlers wrapped in try blocks log exceptions through ErrorLog and
 * show them through MyRibbonWindow.setErr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Windows.Controls;
using BridgeTool.BO;
using BridgeTool.BAL;
using System.Security.Cryptography;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for List.xaml
    /// </summary>
    public partial class List : UserControl
    {
        /// <summary>
        /// Public and static, so one value is shared by every instance of this control and other
        /// classes can read it without an instance.
        /// </summary>
        public static string UserAccessLevel = "Admin|BA";
        /// <summary>
        /// Reused for every status message: each handler clears it, adds one ErrorDispObj and
        /// passes it to MyRibbonWindow.setErr, so only the latest message is sent.
        /// </summary>
        private List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        public List()
        {
            // Must run before anything touches dgList, because the named XAML elements are
            // assigned during InitializeComponent.
            this.InitializeComponent();
            
            // Insert the code required on object creation below this point.
            try
            {
                loginBO log = new loginBO();
                // The same GetDetails("") call reloads the grid after add, edit and delete, so the
                // grid always shows what that call returns.
                this.dgList.ItemsSource = log.GetDetails("");
            }
            catch (Exception ex)
            {
                // If loading fails, the exception is saved and its message is shown in the ribbon
                // window. ItemsSource stays unset, so the grid starts empty.
                ErrorLog em = new ErrorLog();
                em.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }
        /// <summary>
        /// Hides the three field labels. In lst_Add_Click they are made visible again a few lines
        /// later, so on that path the panel ends with them shown.
        /// </summary>
        private void ResetAddGrid()
        {
            lblUser.Visibility = Visibility.Hidden;
            lblPassword.Visibility = Visibility.Hidden;
            lblConfirmPassword.Visibility = Visibility.Hidden;
           
        }
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps 100 pixels for the rest of the layout. Math.Max stops a negative height, which
            // WPF rejects with an exception: an ActualHeight of 80 gives 0 instead of -20.
            dgList.Height = Math.Max(0, this.ActualHeight - 100);  
        }
        /// <summary>
        /// To hash the password using MD5 hashing provided by the .net framework
        /// </summary>
        /// <param name="Password">Password to be hashed</param>
        /// <returns></returns>
        public string CalculateMD5Hash(string Password)
        {
            // Returns the MD5 digest as 32 uppercase hex characters. ASCII encoding turns any
            // non-ASCII character into '?', and a null Password makes GetBytes throw.
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(Password);
            byte[] hash = md5.ComputeHash(inputBytes);
            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" writes each byte as two uppercase hex digits with a leading zero, so 0x0A
                // becomes "0A" and the 16 bytes give 32 characters.
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Escape only hides the panel. Unlike btnCancel_Click, it leaves the pairs in lxtFormRole,
        /// but the next Add clears them.
        /// </summary>
        private void UserControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                if (gridAdd.Visibility == Visibility.Visible)
                    gridAdd.Visibility = Visibility.Hidden;
            }
        }

        private void lst_Add_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //reset grid for error although not necessory
                ResetAddGrid();
                loginBO l = new loginBO();
                // Admins get the full role list from GetUserRoles(""), while other users only get
                // the roles returned for "RA".
                if (loginBO.IsAdmin())
                {

                    cmbxRole.ItemsSource = l.GetUserRoles("");
                }
                else
                {
                    cmbxRole.ItemsSource = l.GetUserRoles("RA");
                }
                txtMode.Text = "Add UserDetails";
                // Turns back on the fields that lst_Edit_Click disables, because the panel is
                // shared by both modes.
                txtUsername.IsEnabled = true;
                pwdPassword.IsEnabled = true;
                pwdConfirmPassword.IsEnabled = true;
                lxtFormRole.IsEnabled = true;
                lblUser.Visibility = Visibility.Visible;
                lblPassword.Visibility = Visibility.Visible;
                lblConfirmPassword.Visibility = Visibility.Visible;
                gridAdd.Visibility = Visibility.Visible;
                cmbxForm.SelectedIndex = -1;
                cmbxRole.SelectedIndex = -1;
                txtUsername.Text = "";
                pwdPassword.Password = "";
                pwdConfirmPassword.Password = "";
                lblMsg.Content = "";
                // Clears any pairs left from an earlier edit, so a new user starts with an empty
                // list.
                lxtFormRole.Items.Clear();
                lxtFormRole.SelectedIndex = -1;
                lxtFormRole.DataContext = "";
                MasterList m = new MasterList();

                // In add mode the form choices come from MasterList.GetList("Form"). Edit mode
                // loads them from ProviderBAL.GetForms instead.
                cmbxForm.ItemsSource = m.GetList("Form");
            }
            catch (Exception ex)
            {
                ErrorLog em = new ErrorLog();
                em.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        private void lst_Delete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no row selected, the handler returns without showing anything.
                if (dgList.SelectedIndex < 0)
                    return;
                UserDetails det = dgList.SelectedItem as UserDetails;
                // Compares the row with the static loginBO.Username as an exact, case-sensitive
                // string, and refuses to delete that account.
                if (det.Username == loginBO.Username)
                {
                    System.Windows.MessageBox.Show("Can not delete your own Profile");
                    return;
                }
                // Admins may delete any other row once they confirm. Other users may only delete
                // rows whose RoleName is "RA", and anything else is refused.
                if (loginBO.IsAdmin())
                {
                    if (System.Windows.MessageBox.Show("Userdetails will be deleted permanently ",
                     "Confirm details Delete",
                     MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) == MessageBoxResult.Cancel)
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Delete details cancelled", "info"));
                       MyRibbonWindow.setErr(errMessage);
                        return;
                    }
                }
                else
                {
                    if (det.RoleName == "RA")
                    {
                        if (System.Windows.MessageBox.Show("Userdetails will be deleted permanently ",
                     "Confirm details Delete",
                     MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) == MessageBoxResult.Cancel)
                        {
                            errMessage.Clear();
                            errMessage.Add(new ErrorDispObj("Delete details cancelled", "info"));
                            MyRibbonWindow.setErr(errMessage);
                            return;
                        }

                    }
                    else
                    {
                        System.Windows.MessageBox.Show("You don't have rights to delete this user");
                        return;
                    }
                }

                if (det == null)
                    return;
                else
                {
                    loginBO log = new loginBO();
                    // Deletes the record by username, role and form of the selected row. On
                    // failure, loginBO.errorStr is shown in lblMsg and the grid is left as it is.
                    if (!log.DeleteDetails(det.Username,det.RoleName,det.FormName))
                        lblMsg.Content = log.errorStr;
                    else
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj("Details deleted successfully", "info"));
                        MyRibbonWindow.setErr(errMessage);

                        // The selected row is removed from the bound list and rebound, and the
                        // final assignment then replaces the list with a fresh GetDetails("")
                        // result.
                        List<UserDetails> userList = dgList.ItemsSource as List<UserDetails>;
                        userList.Remove(det);
                        dgList.ItemsSource = null;
                        dgList.ItemsSource = userList;
                        dgList.ItemsSource = log.GetDetails("");
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorLog em = new ErrorLog();
                em.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }
        private void lst_Edit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (dgList.SelectedIndex < 0)
                    return;
                UserDetails det = dgList.SelectedItem as UserDetails;
                if (det.Username == loginBO.Username)
                {
                    System.Windows.MessageBox.Show("Can not edit your own Profile");
                    return;
                }
                loginBO log = new loginBO();
                // Gets two pair lists for the user: admins see the GetListDetails result, and
                // other users see the GetListRolesDetails result.
                List<string> res = log.GetListDetails(det.Username.ToString());
                List<string> resRoles = log.GetListRolesDetails(det.Username.ToString());
                lxtFormRole.Items.Clear();
                if (loginBO.IsAdmin())
                {
                    foreach (string s in res)
                    {
                        lxtFormRole.Items.Add(s);
                    }
                }
                else
                {
                    foreach (string s in resRoles)
                    {
                        lxtFormRole.Items.Add(s);
                    }
                
                }

                if (loginBO.IsAdmin())
                { cmbxRole.ItemsSource = log.GetUserRoles(""); }
                else
                {
                    // A non-admin may only edit rows whose RoleName is "RA". Otherwise the handler
                    // returns before the panel is shown.
                    if (det.RoleName == "RA")
                        cmbxRole.ItemsSource = log.GetUserRoles("RA");
                    else
                    {
                        System.Windows.MessageBox.Show("You don't have rights to edit this user");
                        return;
                    }
                }
                txtMode.Text = "Edit UserDetails";
                // Username and passwords are locked in edit mode. Both password boxes receive
                // det.Password, so the match check in btnSubmit_Click passes.
                txtUsername.IsEnabled = false;
                pwdPassword.IsEnabled = false;
                pwdConfirmPassword.IsEnabled = false;

                txtUsername.Text = det.Username;
                pwdPassword.Password = det.Password;
                pwdConfirmPassword.Password = det.Password;
                ProviderBAL providerBal = new ProviderBAL();
                cmbxForm.ItemsSource = providerBal.GetForms();
                // Setting Text on each combo box selects the item whose text matches the row's
                // form or role, when such an item exists.
                cmbxForm.Text = det.FormName;
                cmbxRole.Text = det.RoleName;
                lblMsg.Content = "";
                gridAdd.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                ErrorLog em = new ErrorLog();
                em.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                // A pair needs both a form and a role selected. Each missing one stops the handler
                // with a message and moves focus to that box.
                if (cmbxForm.SelectedIndex < 0)
                {
                    lblMsg.Content = "Please Select a form to add";
                    cmbxForm.Focus();
                    return;
                }
                if (cmbxRole.SelectedIndex < 0)
                {
                    lblMsg.Content = "Please Select a role to add";
                    cmbxRole.Focus();
                    return;
                }

                foreach (var s in lxtFormRole.Items)
                {
                    // Duplicates are found by exact text, so "F1-R2" already in the list blocks
                    // adding F1 with R2 again.
                    if (cmbxForm.Text + "-" + cmbxRole.Text == s.ToString())
                    {
                        System.Windows.MessageBox.Show("Selected combination already exist in listbox");
                        return;
                    }

                }

                // Stores the pair as "Form-Role", for example "F1-R2". btnSubmit_Click splits on
                // '-' and uses the first two pieces, so this format must match that split.
                lxtFormRole.Items.Add(cmbxForm.Text + '-' + cmbxRole.Text);

            }
            catch (Exception ex)
            {

                ErrorLog em = new ErrorLog();
                em.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }

        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling throws away the pairs collected so far and hides the panel.
            lxtFormRole.Items.Clear();
            gridAdd.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// In "Add" mode it checks every field in order and stops at the first failure with a
        /// message and focus. In "Edit" mode it only needs at least one pair, and any other mode
        /// passes.
        /// </summary>
        private bool ValidateProvider(string mode)
        {
            if (mode == "Add")
            {
                if (txtUsername.Text == "")
                {
                    lblMsg.Content = "Please enter username";
                    txtUsername.Focus();
                    return false;
                }
                if (this.dgList.ItemsSource != null)
                {
                    // Only rows currently loaded in the grid are checked for a duplicate name.
                    List<UserDetails> objList = this.dgList.ItemsSource as List<UserDetails>;
                    foreach (UserDetails obj in objList)
                    {
                        // Both sides are upper-cased, so the match ignores case: "admin" matches
                        // an existing "Admin".
                        if (Convert.ToString(obj.Username).ToUpper() == txtUsername.Text.ToUpper())
                        {
                            lblMsg.Content = "Username already exists";
                            txtUsername.Text = "";
                            pwdPassword.Password = "";
                            pwdConfirmPassword.Password = "";
                            // On a duplicate name, the name, both passwords and the collected
                            // pairs are cleared, so the user starts the entry again.
                            lxtFormRole.Items.Clear();
                            return false;
                        }
                    }
                }

                if (pwdPassword.Password == "")
                {
                    lblMsg.Content = "Please enter the password";
                    pwdPassword.Focus();
                    return false;
                }
                if (pwdConfirmPassword.Password == "")
                {
                    lblMsg.Content = "Please confirm the password";
                    pwdConfirmPassword.Focus();
                    return false;
                }
                // The form and role boxes must still hold a selection even when pairs are already
                // in the list.
                if (cmbxForm.SelectedIndex < 0)
                {
                    lblMsg.Content = "Please select a form";
                    cmbxForm.Focus();
                    return false;
                }
                if (cmbxRole.SelectedIndex < 0)
                {
                    lblMsg.Content = "Please select a Role";
                    cmbxRole.Focus();
                    return false;
                }
                if (lxtFormRole.Items.Count == 0)
                {
                    lblMsg.Content = "Please add a form and role to this user";
                    lxtFormRole.Focus();
                    return false;
                }
            }
            if (mode == "Edit" )
            {
                if (lxtFormRole.Items.Count == 0)
                {
                    lblMsg.Content = "Please add a form and role to this user";
                    lxtFormRole.Focus();
                    return false;
                }
            }
            return true;

        }

        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                // The mode comes from the panel header set by lst_Add_Click or lst_Edit_Click, and
                // any text other than "Add UserDetails" counts as Edit.
                string mode = txtMode.Text == "Add UserDetails" ? "Add" : "Edit";
                bool isValid = ValidateProvider(mode);
                if (!isValid)
                    return;
                if (isValid == true)
                {

                    // Edit mode relies on the grid selection still being the row that
                    // lst_Edit_Click loaded into the panel.
                    UserDetails det = dgList.SelectedItem as UserDetails;
                    loginBO log = new loginBO();
                                //check condition to check password is same as conf password
                    string encPassword = pwdPassword.Password;
                    string encConfirmPassword = pwdConfirmPassword.Password;
                    if (txtMode.Text == "Edit UserDetails")
                    {

                        if (det == null)
                            return;
                        else
                        {
                            // If Admin Edit any user other than himself.
                            if (loginBO.IsAdmin())
                            {
                                // Admins clear the user's existing records with
                                // TemperoryDeleteDetails, and other users with
                                // TemperoryDeleteRoleDetails. The row is then dropped from the
                                // bound list, and the loop below writes each pair again through
                                // EditUsers.
                                if (!log.TemperoryDeleteDetails(det.Username))
                                    lblMsg.Content = log.errorStr;
                                else
                                {
                                    errMessage.Clear();
                                    errMessage.Add(new ErrorDispObj("Details deleted successfully", "info"));
                                    MyRibbonWindow.setErr(errMessage);
                                    List<UserDetails> userList = dgList.ItemsSource as List<UserDetails>;
                                    userList.Remove(det);
                                    dgList.ItemsSource = null;
                                    dgList.ItemsSource = userList;
                                }
                            }
                            // If a non-admin edits another user
                            else
                            { if (!log.TemperoryDeleteRoleDetails(det.Username))
                                    lblMsg.Content = log.errorStr;
                                else
                                {
                                    errMessage.Clear();
                                    errMessage.Add(new ErrorDispObj("Details deleted successfully", "info"));
                                    MyRibbonWindow.setErr(errMessage);
                                    List<UserDetails> userList = dgList.ItemsSource as List<UserDetails>;
                                    userList.Remove(det);
                                    dgList.ItemsSource = null;
                                    dgList.ItemsSource = userList;
                                }                            
                        }
                      }
                    }
                        // When the passwords differ, every entry and pair is cleared and nothing
                        // is written.
                        if (encPassword != encConfirmPassword)
                        {
                            lblMsg.Content = " Password does not match";
                            txtUsername.Text = "";
                            pwdPassword.Password = "";
                            pwdConfirmPassword.Password = "";
                            lxtFormRole.Items.Clear();
                            return;

                        }
                        bool isCheck = false;
                        //check number of records in list box according to that insert data to database
                        if (txtMode.Text == "Add UserDetails")
                        {
                            // Writes one AddUsers call per pair, in list order.
                            for (int i = 0; i < lxtFormRole.Items.Count; i++)
                            {

                                string[] strStatus = lxtFormRole.Items[i].ToString().Split('-');

                                // Only the first pair gets isCheck true. For pairs "F1-R1" and
                                // "F2-R2", the calls pass true and then false.
                                if (i == 0)
                                    isCheck = true;
                                else
                                    isCheck = false;

                                // A failure stops at that pair with loginBO.errorStr shown, and
                                // pairs written before it stay written.
                                if (!log.AddUsers(txtUsername.Text, pwdPassword.Password, strStatus[0], strStatus[1], isCheck))
                                {
                                    lblMsg.Content = log.errorStr;
                                    return;
                                }
                                else
                                {
                                    lblMsg.Content = "";
                                    errMessage.Clear();
                                    errMessage.Add(new ErrorDispObj("Details added successfully", "info"));
                                    gridAdd.Visibility = Visibility.Hidden;
                                    MyRibbonWindow.setErr(errMessage);
                                    // This runs after every successful pair, so the grid is
                                    // reloaded once per pair and ends with the state after the
                                    // last one.
                                    dgList.ItemsSource = log.GetDetails("");
                                }
                            }
                        }
                        //If mode is edit
                        else
                        {
                            for (int i = 0; i < lxtFormRole.Items.Count; i++)
                            {

                                string[] strStatus = lxtFormRole.Items[i].ToString().Split('-');
                                // In edit mode every pair is written with isCheck false.
                                isCheck = false;

                                if (!log.EditUsers(txtUsername.Text, pwdPassword.Password, strStatus[0], strStatus[1], isCheck))
                                {
                                    lblMsg.Content = log.errorStr;
                                    return;
                                }
                                else
                                {
                                    lblMsg.Content = "";
                                    errMessage.Clear();
                                    errMessage.Add(new ErrorDispObj("Details added successfully", "info"));
                                    gridAdd.Visibility = Visibility.Hidden;
                                    MyRibbonWindow.setErr(errMessage);
                                    dgList.ItemsSource = log.GetDetails("");
                                }
                            }

                        }

                }

            }

            catch (Exception ex)
            {
                ErrorLog em = new ErrorLog();
                em.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            // Runs after normal completion or a caught exception, but the early returns inside the
            // try skip it, so the pairs stay in the list for correction.
            lxtFormRole.Items.Clear();
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            // Removes the selected items one at a time from index 0, because SelectedItems shrinks
            // with each removal. A foreach over it would change the collection while it is being
            // enumerated.
            while (lxtFormRole.SelectedItems.Count > 0)
            {
                lxtFormRole.Items.Remove(lxtFormRole.SelectedItems[0]);
            }
        }
    }
}
