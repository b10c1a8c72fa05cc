/*
 * Manages saved database connection aliases in a grid with an inline add/edit panel (gridAdd). The
 * constructor fills the grid from ProvDBBAL.GetAlias and the type combo from GetDbTypes. The
 * grid's ItemsSource is then treated as a List<BO.DbConnBO> and kept in step with the store by
 * hand after each delete or save. txtMode.Text doubles as the panel's mode flag: "Add Alias" or
 * "Edit Alias" decides both the duplicate-name check and the Add/Edit argument passed to
 * SaveAlias. The combo's type, "Oracle" or "SQL Server", drives which fields are shown, validated,
 * saved and put into a test connection string.
 */
using BridgeTool.BAL;
using BridgeTool.BO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for ProvDB.xaml
    /// </summary>
    public partial class ProvDB : UserControl
    {
        public static string UserAccessLevel = "Admin";
        List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        public ProvDB()
        {
            InitializeComponent();
            // Exceptions from GetAlias or GetDbTypes are not caught here and escape the
            // constructor; later handlers cast ItemsSource to List<BO.DbConnBO>, so GetAlias must
            // return that type or those casts yield null.
            BridgeTool.BAL.ProvDBBAL dbpro = new BridgeTool.BAL.ProvDBBAL();
            this.dgProvDb.ItemsSource = dbpro.GetAlias();
            cmbxDbType.ItemsSource = dbpro.GetDbTypes();
        }

        /// <summary>
        /// Hides every type-specific field and label but leaves the alias name and type combo
        /// visible; cmbxDbType_SelectionChanged then shows only the chosen type's set, so switching
        /// types never leaves the other type's fields on screen.
        /// </summary>
        private void ResetAddGrid()
        {
            txtServerAddress.Visibility = Visibility.Hidden;
            txtPortNo.Visibility = Visibility.Hidden;
            txtSID.Visibility = Visibility.Hidden;
            txtServiceName.Visibility = Visibility.Hidden;
            txtDbName.Visibility = Visibility.Hidden;
            txtUserID.Visibility = Visibility.Hidden;
            txtDbPassword.Visibility = Visibility.Hidden;
            lblSerName.Visibility = Visibility.Hidden;
            lblPort.Visibility = Visibility.Hidden;
            spSerName.Visibility = Visibility.Hidden;
            spSID.Visibility = Visibility.Hidden;
            lblDbName.Visibility = Visibility.Hidden;
            lblUserId.Visibility = Visibility.Hidden;
            lblPwd.Visibility = Visibility.Hidden;
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Reserves 100 pixels for the rest of the layout; Math.Max keeps the height from going
            // negative when the control is shorter than that.
            this.dgProvDb.Height = System.Math.Max(0, this.ActualHeight - 100);
        }

        private void prov_Add_Click(object sender, RoutedEventArgs e)
        {
                // ResetAddGrid together with the -1 combo selection leaves only the name and type
                // visible until a type is picked.
                ResetAddGrid();

                txtMode.Text = "Add Alias";
                // The name is editable only when adding; edit mode locks it because the name is
                // the key SaveAlias and the grid update use to find the existing alias.
                txtALiasName.IsReadOnly = false;
                txtALiasName.Text = "";
                cmbxDbType.SelectedIndex = -1;
                txtServerAddress.Text = "";
                txtPortNo.Text = "";
                txtSID.Text = "";
                txtServiceName.Text = "";
                txtDbName.Text = "";
                txtUserID.Text = "";
                txtDbPassword.Password = "";
                // Service name is the default Oracle choice for a new alias.
                rdBtnServ.IsChecked = true;
                lblMsg.Text = "";
                gridAdd.Visibility = System.Windows.Visibility.Visible;
        }

        private void prov_Edit_Click(object sender, RoutedEventArgs e)
        {
                if (dgProvDb.SelectedIndex < 0)
                    return;

                ResetAddGrid();

                BO.DbConnBO dbconn = dgProvDb.SelectedItem as BO.DbConnBO;
                txtMode.Text = "Edit Alias";
                txtALiasName.IsReadOnly = true;
                txtALiasName.Text = dbconn.Name;
                // Clearing to -1 first makes the following SelectedValue assignment raise
                // SelectionChanged even when the type equals the previous selection, so the right
                // fields are shown; a DbType not among the combo items leaves the selection at -1
                // and no fields visible.
                cmbxDbType.SelectedIndex = -1;
                cmbxDbType.SelectedValue = dbconn.DbType;
                if (dbconn.DbType == "Oracle")
                {
                    // Service name wins when both values are filled, and a null ServiceName also
                    // passes this test; if both are empty, the radio state from earlier use is
                    // kept.
                    if (dbconn.ServiceName != "")
                        rdBtnServ.IsChecked = true;
                    else if (dbconn.Sid != "")
                        rdBtnSID.IsChecked = true;
                }
                // All fields are filled regardless of type; hidden ones keep their values, but on
                // save only the chosen type's fields are copied into the new DbConnBO.
                txtServerAddress.Text = dbconn.ServerName;
                txtPortNo.Text = dbconn.PortNo;
                txtSID.Text = dbconn.Sid;
                txtServiceName.Text = dbconn.ServiceName;
                txtDbName.Text = dbconn.DbName;
                txtUserID.Text = dbconn.UserID;
                txtDbPassword.Password = dbconn.Password;
                lblMsg.Text = "";
                gridAdd.Visibility = System.Windows.Visibility.Visible;
        }

        private void cmbxDbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ResetAddGrid();
            // -1 occurs when the add and edit handlers reset the combo; the fields are already
            // hidden by ResetAddGrid above.
            if (cmbxDbType.SelectedIndex < 0)
            {
                return;
            }
            else if (cmbxDbType.SelectedItem.ToString() == "Oracle")
            {
                // Oracle shows host, port, the SID/service-name choice, user and password, but not
                // the database name.
                lblSerName.Visibility = Visibility.Visible;
                lblPort.Visibility = Visibility.Visible;
                spSerName.Visibility = Visibility.Visible;
                spSID.Visibility = Visibility.Visible;
                lblUserId.Visibility = Visibility.Visible;
                lblPwd.Visibility = Visibility.Visible;
                txtServerAddress.Visibility = Visibility.Visible;
                txtPortNo.Visibility = Visibility.Visible;
                txtSID.Visibility = Visibility.Visible;
                txtServiceName.Visibility = Visibility.Visible;
                txtUserID.Visibility = Visibility.Visible;
                txtDbPassword.Visibility = Visibility.Visible;
            }
            else if (cmbxDbType.SelectedItem.ToString() == "SQL Server")
            {
                // SQL Server shows host, database name, user and password; port and
                // SID/service-name stay hidden and are not saved for this type.
                lblSerName.Visibility = Visibility.Visible;
                lblDbName.Visibility = Visibility.Visible;
                lblUserId.Visibility = Visibility.Visible;
                lblPwd.Visibility = Visibility.Visible;
                txtServerAddress.Visibility = Visibility.Visible;
                txtDbName.Visibility = Visibility.Visible;
                txtUserID.Visibility = Visibility.Visible;
                txtDbPassword.Visibility = Visibility.Visible;
            }
        }

        private void prov_Delete_Click(object sender, RoutedEventArgs e)
        {
                if (dgProvDb.SelectedIndex < 0)
                    return;

                // Cancel aborts the delete; only OK goes on.
                if (MessageBox.Show("This alias will be deleted permanently", "Confirm Alias Delete", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.Cancel)
                    return;

                BO.DbConnBO dbconn = dgProvDb.SelectedItem as BO.DbConnBO;
                BridgeTool.BAL.ProvDBBAL dbpro = new BridgeTool.BAL.ProvDBBAL();
                // Deletes by Name, the alias key; on failure the grid is left unchanged and
                // errorStr is both shown and logged.
                if (!dbpro.DeleteAlias(dbconn.Name))
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(dbpro.errorStr, "error"));
                    ErrorLog errlog = new ErrorLog();
                    errlog.StringSave(dbpro.errorStr);
                    MyRibbonWindow.setErr(errMessage);

                    return;
                }

                // Removes the same instance that is selected in the grid; ItemsSource is set to
                // null and back because a List<T> raises no change notifications, so the grid
                // would not redraw otherwise.
                List<BO.DbConnBO> l = this.dgProvDb.ItemsSource as List<BO.DbConnBO>;
                l.Remove(dbconn);
                dgProvDb.ItemsSource = null;
                dgProvDb.ItemsSource = l;

                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Alias deleted successfully", "info"));
                MyRibbonWindow.setErr(errMessage);
        }

        private void btnSaveAlias_Click(object sender, RoutedEventArgs e)
        {
            // Validation runs first, so SelectedItem is known to be non-null in the lines below.
            if (!ValidateAliasForm())
                return;

            // Builds a fresh object from the visible fields of the chosen type only; properties of
            // the other type are never set, e.g. a SQL Server alias gets no PortNo.
            BO.DbConnBO dbconn = new BO.DbConnBO();
            dbconn.Name = txtALiasName.Text;
            dbconn.DbType = cmbxDbType.SelectedItem.ToString();
            dbconn.ServerName = txtServerAddress.Text;
            dbconn.UserID = txtUserID.Text;
            dbconn.Password = txtDbPassword.Password;
            if (dbconn.DbType == "SQL Server")
            {
                dbconn.DbName = txtDbName.Text;
            }
            else if (dbconn.DbType == "Oracle")
            {
                dbconn.PortNo = txtPortNo.Text;
                // Only the checked option's text is saved, so an Oracle alias stores either
                // ServiceName or Sid, not both.
                if (rdBtnServ.IsChecked.Value)
                    dbconn.ServiceName = txtServiceName.Text;
                else if (rdBtnSID.IsChecked.Value)
                    dbconn.Sid = txtSID.Text;
            }

            // The mode comes from the panel title set by prov_Add_Click or prov_Edit_Click; any
            // title other than "Add Alias" counts as Edit.
            string mode = txtMode.Text == "Add Alias" ? "Add" : "Edit";

            BridgeTool.BAL.ProvDBBAL dbpro = new BridgeTool.BAL.ProvDBBAL();
            if (!dbpro.SaveAlias(dbconn, mode))
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(dbpro.errorStr, "error"));
                ErrorLog errlog = new ErrorLog();
                errlog.StringSave(dbpro.errorStr);
                MyRibbonWindow.setErr(errMessage);

                return;

            }

            // The panel closes only after the store accepts the save; on failure it stays open
            // with the entries intact.
            gridAdd.Visibility = System.Windows.Visibility.Hidden;

            List<BO.DbConnBO> l = this.dgProvDb.ItemsSource as List<BO.DbConnBO>;

            // Add appends the new object; Edit copies fields onto the existing item with the same
            // Name, which still matches because the name is read-only in edit mode; if no item
            // matches, the list is unchanged.
            if (mode == "Add")
            {
                l.Add(dbconn);
            }
            else if (mode == "Edit")
            {
                foreach (BO.DbConnBO db in l)
                {
                    if (db.Name == dbconn.Name)
                    {
                        db.DbName = dbconn.DbName;
                        db.DbType = dbconn.DbType;
                        db.Password = dbconn.Password;
                        db.PortNo = dbconn.PortNo;
                        db.ServerName = dbconn.ServerName;
                        db.ServiceName = dbconn.ServiceName;
                        db.Sid = dbconn.Sid;
                        db.UserID = dbconn.UserID;
                        break;
                    }
                }
            }
            // Same null-then-reassign refresh as in the delete handler, needed because the list
            // raises no change events.
            dgProvDb.ItemsSource = null;
            dgProvDb.ItemsSource = l;


            errMessage.Clear();
            errMessage.Add(new ErrorDispObj("Alias saved successfully", "info"));
            MyRibbonWindow.setErr(errMessage);
        }

        private bool ValidateAliasForm()
        {

            // Red is set up front because btnTestCon_Click may have turned lblMsg green on an
            // earlier pass.
            lblMsg.Foreground = new SolidColorBrush(Colors.Red);

            // The common fields are checked in panel order and stop at the first empty one,
            // focusing that control; type-specific fields are checked only after all of these
            // pass.
            if (txtALiasName.Text == "")
            {
                lblMsg.Text = "Must add name for the alias";
                txtALiasName.Focus();
                return false;
            }

            if (cmbxDbType.SelectedIndex < 0)
            {
                lblMsg.Text = "Must select database type for the alias";
                cmbxDbType.Focus();
                return false;
            }

            if (txtServerAddress.Text == "")
            {
                lblMsg.Text = "Must add server address for the alias";
                txtServerAddress.Focus();
                return false;
            }

            if (txtUserID.Text == "")
            {
                lblMsg.Text = "Must add userid for the alias";
                txtUserID.Focus();
                return false;
            }

            if (txtDbPassword.Password == "")
            {
                lblMsg.Text = "Must add password for the alias";
                txtDbPassword.Focus();
                return false;
            }

            if (cmbxDbType.SelectedItem.ToString() == "Oracle")
            {
                if (txtPortNo.Text == "")
                {
                    lblMsg.Text = "Must add port no. for the alias";
                    txtPortNo.Focus();
                    return false;
                }

                // Guards the case where neither option is checked, so the SID or service-name text
                // below is always the one that will be saved.
                if (rdBtnServ.IsChecked.Value == false && rdBtnSID.IsChecked.Value == false)
                {
                    lblMsg.Text = "Must enter either Service-ID or Service-Name for the alias";
                    rdBtnServ.Focus();
                    return false;
                }

                if (rdBtnServ.IsChecked.Value && txtServiceName.Text == "")
                {
                    lblMsg.Text = "Must add service-name for the alias";
                    txtServiceName.Focus();
                    return false;
                }

                if (rdBtnSID.IsChecked.Value && txtSID.Text == "")
                {
                    lblMsg.Text = "Must add Service-ID for the alias";
                    txtSID.Focus();
                    return false;
                }
            }
            else if (cmbxDbType.SelectedItem.ToString() == "SQL Server")
            {
                if (txtDbName.Text == "")
                {
                    lblMsg.Text = "Must add database name for the alias";
                    txtDbName.Focus();
                    return false;
                }
            }

            // The duplicate check runs only when adding; == is ordinal and case-sensitive, so
            // names such as "Prod" and "prod" can both exist.
            if (txtMode.Text == "Add Alias")
            {
                List<BO.DbConnBO> l = this.dgProvDb.ItemsSource as List<BO.DbConnBO>;
                foreach (BO.DbConnBO db in l)
                {
                    if (db.Name == txtALiasName.Text)
                    {
                        lblMsg.Text = "Alias with name " + txtALiasName.Text + " already exists";
                        txtALiasName.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        private void btnCancelAlias_Click(object sender, RoutedEventArgs e)
        {
            gridAdd.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Runs the full form validation first, including the duplicate-name check in add mode, so
        /// testing a new alias under an existing name is refused.
        /// </summary>
        private void btnTestCon_Click(object sender, RoutedEventArgs e)
        {
            if (!ValidateAliasForm())
                return;

            BridgeTool.BAL.ProvDBBAL dbpro = new BridgeTool.BAL.ProvDBBAL();

            // The connection string is built from the current form values, not from a saved alias;
            // the Oracle branch puts host and port in a TNS descriptor and uses SERVICE_NAME or
            // SID according to the radio.
            string connstr = "";

            if (cmbxDbType.SelectedItem.ToString() == "Oracle")
            {
                connstr = "Data Source = (DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + txtServerAddress.Text + ")(PORT = " + txtPortNo.Text + ")))" +
                                    (rdBtnServ.IsChecked.Value ? "(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + txtServiceName.Text + ")));" : "(CONNECT_DATA = (SERVER = DEDICATED)(SID = " + txtSID.Text + ")));") +
                                    " User Id = " + txtUserID.Text + "; Password = " + txtDbPassword.Password + ";";
                // The outcome is shown only in lblMsg, green on pass and red with errorStr on
                // failure; nothing is saved.
                if (!dbpro.TestConnection(cmbxDbType.SelectedItem.ToString(), connstr))
                {
                    lblMsg.Text = "Test Connection Failed:" + dbpro.errorStr;
                    lblMsg.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    lblMsg.Text = "Test Connection Passed";
                    lblMsg.Foreground = new SolidColorBrush(Colors.DarkGreen);
                }
            }
            else if (cmbxDbType.SelectedItem.ToString() == "SQL Server")
            {
                // SQL Server uses the server address as Data Source; no port field takes part.
                connstr = "Data Source = " + txtServerAddress.Text + "; Initial Catalog = " + txtDbName.Text + "; User Id = " + txtUserID.Text + "; Password = " + txtDbPassword.Password + ";";
                if (!dbpro.TestConnection(cmbxDbType.SelectedItem.ToString(), connstr))
                {
                    lblMsg.Text = "Test Connection Failed:" + dbpro.errorStr;
                    lblMsg.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    lblMsg.Text = "Test Connection Passed";
                    lblMsg.Foreground = new SolidColorBrush(Colors.DarkGreen);
                }
            }
        }

        private void UserControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape closes the panel without saving; the leftover entries are overwritten the
            // next time add or edit refills it.
            if (e.Key == Key.Escape)
            {
                if (gridAdd.Visibility == System.Windows.Visibility.Visible)
                    gridAdd.Visibility = Visibility.Hidden;
            }

        }

    }
}
