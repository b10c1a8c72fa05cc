/*
 * A WPF user control for managing the providers attached to a form and for creating the database
 * aliases that DB-type providers use. Choosing a form loads its providers into dgProvLs, leaving
 * out the Excel text-box providers. Add and Edit open gridAdd, where the data source choice
 * switches the name box between free text and the alias list, which the constructor loads once.
 * Save validates, calls ProviderBAL, then edits the grid's in-memory list instead of reloading it.
 * The alias dialog gridDbAl shows the fields for each database type, can test a connection, and on
 * save adds the new name to that shared alias list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using BridgeTool.BAL;
using BridgeTool.BO;
using System.ServiceModel;
using System.Xml.Linq;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for ProvLs.xaml
    /// </summary>
    public partial class ProvLs : UserControl
    {
        /// <summary>
        /// Two role names separated by a pipe, held as a static string.
        /// </summary>
        public static string UserAccessLevel = "Admin|BA";
        /// <summary>
        /// One list reused for every ribbon message: each use clears it before adding one entry, so
        /// setErr gets a single message at a time.
        /// </summary>
        private List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        /// <summary>
        /// Alias names loaded once by the constructor. The same list is the items source of
        /// cmbxProvAlias for DB providers, is added to by btnSaveAlias_Click and is checked for
        /// duplicates by ValidateAliasForm. It stays null if the constructor throws before loading
        /// it.
        /// </summary>
        private List<string> alias = null;
        /// <summary>
        /// Lets cmbxDataSource_SelectionChanged ignore the selection changes it makes itself when
        /// it puts back a blocked choice; without it, setting SelectedItem would run the handler
        /// again.
        /// </summary>
        private Boolean dataSourceHandlerEnabled = true;
        /// <summary>
        /// Fills the form, data source, multiplier and database type combo boxes and loads the
        /// aliases. Admins get every form from ProviderBAL; other users get the forms from
        /// loginBO.GetFormsForBA. Any exception during loading is logged and shown on the ribbon.
        /// </summary>
        public ProvLs()
        {
            try
            {
                this.InitializeComponent();
                ProviderBAL provBAL = new ProviderBAL();
                if (loginBO.IsAdmin())
                    cmbxForm.ItemsSource = provBAL.GetForms();
                else
                    cmbxForm.ItemsSource = loginBO.GetFormsForBA();
                cmbxDataSource.ItemsSource = provBAL.GetDataSources();
                cmbxMultiplier.ItemsSource = provBAL.GetMultipliers();
                ProvDBBAL provDbBAL = new ProvDBBAL();
                cmbxDbType.ItemsSource = provDbBAL.GetDbTypes();
                alias = provBAL.GetAlias("");

                // Called with null only after every load succeeds; the catch block passes the
                // error list instead.
                MyRibbonWindow.setErr(null);
            }
            catch (Exception e)
            {
                ErrorLog el = new ErrorLog();
                el.Save(e);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(e.Message, "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            // Placed outside the try, so it runs even when loading threw.
            MyRibbonWindow.canMoveAway = true;

        }

        private void cmbxForm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A negative index means nothing is selected, so there is no form to load.
            if (cmbxForm.SelectedIndex < 0)
                return;
            
            //Removing excel textbox providers from provider list
            ExcelMappingBAL exlBAL = new ExcelMappingBAL();
            List<string> excelProviders = exlBAL.GetExcelTextProvider(cmbxForm.SelectedValue.ToString());
            ProviderBAL provBAL = new ProviderBAL();
            List<ProviderBO> pls = provBAL.GetProviderLists(cmbxForm.SelectedItem.ToString());

            if (excelProviders != null)
            {
                foreach (string s in excelProviders)
                {
                    // Removes every provider whose name matches an Excel text-box provider. The
                    // pI-- after RemoveAt keeps the index on the item that moved into the freed
                    // slot. Example: in [A,B,C], removing B at index 1 sets pI to 0, the loop
                    // raises it to 1, and C, now at 1, is still checked.
                    for (int pI = 0; pI < pls.Count; pI++)
                    {
                        if (pls[pI].Name == s)
                        {
                            pls.RemoveAt(pI);
                            pI--;
                        }
                    }
                }
            }
    
            // The grid is bound to this List<ProviderBO> itself; delete, save and validation later
            // cast ItemsSource back to List<ProviderBO> and change it in place.
            dgProvLs.ItemsSource = pls;
        }

        /// <summary>
        /// In edit mode, stops a provider from moving between DB and non-DB data sources. Otherwise
        /// it sets up the alias box for the chosen source.
        /// </summary>
        private void cmbxDataSource_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!dataSourceHandlerEnabled)
                return;
            if (cmbxDataSource.SelectedIndex < 0)
                return;
            
            //check if provider is already a DB provider
            if (txtMode.Text == "Edit Provider")
            {
                // Edit mode is entered only through prov_Edit_Click, which sets txtMode only when
                // a grid row is selected.
                ProviderBO p = dgProvLs.SelectedItem as ProviderBO;

                if (p.DataSource == "DB" && cmbxDataSource.SelectedItem.ToString() != "DB")
                {
                    // The handler is switched off while the old value is put back, so that change
                    // returns at the first check; it is then switched on again. Example: for a DB
                    // provider, picking any other source puts "DB" back and shows the message.
                    dataSourceHandlerEnabled = false;
                    cmbxDataSource.SelectedItem = "DB";
                    lblMsg.Content = "Cannot change from DB datasource to other datasoucrces";
                    dataSourceHandlerEnabled = true;
                    return;
                }
                
                if (p.DataSource != "DB" && cmbxDataSource.SelectedItem.ToString()=="DB")
                {
                    dataSourceHandlerEnabled = false;
                    cmbxDataSource.SelectedItem = p.DataSource;
                    lblMsg.Content = "Cannot change from other datasoucrces to DB datasource";
                    dataSourceHandlerEnabled = true;
                    return;
                }
            }
            // Resets the alias box to free-text provider-name mode; the DB branch below overrides
            // this.
            lblMsg.Content = "";
            cmbxProvAlias.IsEditable = true;
            cmbxProvAlias.ItemsSource = null;
            txtProvAlias.Text = "Provider";
            createAlias.Visibility = Visibility.Hidden;

            // A DB provider's name must be one of the existing aliases, so the box is not editable
            // and the create-alias button is shown for adding a new one.
            if (cmbxDataSource.SelectedItem.ToString() == "DB")
            {
                txtProvAlias.Text = "DB-Alias";
                cmbxProvAlias.ItemsSource = alias;
                cmbxProvAlias.IsEditable = false;
                createAlias.Visibility = Visibility.Visible;
            }
        }
        
        /// <summary>
        /// Needs a selected form. It clears the editor and sets the mode text, which
        /// ValidateProvider and btnSaveProv_Click read to choose the Add path. Resetting
        /// cmbxDataSource to -1 fires its handler, which returns at the negative index.
        /// </summary>
        private void prov_Add_Click(object sender, RoutedEventArgs e)
        {
            if (cmbxForm.SelectedIndex < 0)
                return;
            txtMode.Text = "Add Provider";
            cmbxProvAlias.Text = "";
            cmbxMultiplier.Text = "";
            cmbxDataSource.SelectedIndex = -1;
            cmbxMultiplier.SelectedIndex = -1;
            cmbxProvAlias.SelectedIndex = -1;
            cmbxProvAlias.IsEnabled = true;
            txtProvAlias.Text = "Provider";
            lblMsg.Content = "";
            createAlias.Visibility = Visibility.Hidden;
            gridAdd.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The mode text is set first, so the selection change caused by setting cmbxDataSource
        /// passes both edit-mode guards and sets up the alias box for the provider's own source.
        /// The name box is disabled because save matches the row to update by name.
        /// </summary>
        private void prov_Edit_Click(object sender, RoutedEventArgs e)
        {
            if (dgProvLs.SelectedIndex < 0)
                return;
            txtMode.Text = "Edit Provider";

            ProviderBO p = dgProvLs.SelectedItem as ProviderBO;
           
            cmbxDataSource.SelectedItem = p.DataSource;
            cmbxProvAlias.Text = p.Name;
            cmbxProvAlias.IsEnabled = false;
            cmbxMultiplier.Text = p.Multiplier.ToString();
            lblMsg.Content = "";
            gridAdd.Visibility = Visibility.Visible;
            
           
        }

        /// <summary>
        /// Asks for confirmation; cancelling only posts an info message. The provider is deleted
        /// through ProviderBAL for the selected form. Failure shows errorStr in lblMsg; success
        /// removes the row from the bound list.
        /// </summary>
        private void prov_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (dgProvLs.SelectedIndex < 0)
                return;
            if (MessageBox.Show("This provider will be deleted permanently ", "Confirm Provider Delete", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.Cancel)
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Delete provider canceled","info"));
                MyRibbonWindow.setErr(errMessage);
                return;
            }

            ProviderBO p = dgProvLs.SelectedItem as ProviderBO;
            if (p == null) return;
            ProviderBAL provBal = new ProviderBAL();
            if (!provBal.DeleteProvider(p, cmbxForm.SelectedItem.ToString()))
                lblMsg.Content = provBal.errorStr;
            else
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Provider deleted successfully", "info"));
                MyRibbonWindow.setErr(errMessage);
                List<ProviderBO> pls = dgProvLs.ItemsSource as List<ProviderBO>;
                pls.Remove(p);
                // A plain List raises no change notifications, so clearing ItemsSource and setting
                // it again makes the grid read the list afresh.
                dgProvLs.ItemsSource = null;
                dgProvLs.ItemsSource = pls;
            }
        }

        /// <summary>
        /// Builds a new ProviderBO from the editor, saves it in Add or Edit mode, and on success
        /// updates the bound list and hides the editor. Any exception, from conversion or the BAL
        /// call, is logged and shown on the ribbon.
        /// </summary>
        private void btnSaveProv_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ValidateProvider())
                    return;
                ProviderBAL provBAL = new ProviderBAL();
                ProviderBO provider = new ProviderBO();
                provider.DataSource = cmbxDataSource.SelectedItem.ToString();
                // A DB provider takes the selected alias as its name; other providers take the
                // typed text.
                if (provider.DataSource == "DB")
                {
                    provider.Name = cmbxProvAlias.SelectedItem.ToString();
                }
                else
                {
                    provider.Name = cmbxProvAlias.Text;
                }
            
                // Uses the typed text when nothing is picked from the list, otherwise the picked
                // item. ValidateProvider has already checked that typed text converts.
                if (cmbxMultiplier.SelectedIndex < 0)
                    provider.Multiplier = Convert.ToDouble(cmbxMultiplier.Text);
                else
                    provider.Multiplier = Convert.ToDouble(cmbxMultiplier.SelectedItem.ToString());
                // Any mode text other than "Add Provider" is treated as Edit.
                string sMode = txtMode.Text == "Add Provider" ? "Add" : "Edit";
                if (!provBAL.SaveProvider(provider, cmbxForm.SelectedItem.ToString(), sMode))
                    lblMsg.Content = provBAL.errorStr;
                else
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Provider Added successfully", "info"));
                    MyRibbonWindow.setErr(errMessage);
                    List<ProviderBO> pls = dgProvLs.ItemsSource as List<ProviderBO>;
                    if (sMode=="Add")
                    {
                        pls.Add(provider);
                    }
                    else if (sMode == "Edit")
                    {
                        // Edit finds the existing row by name and copies the new values. The
                        // multiplier is rounded to two places, so 1.2345 becomes 1.23, while the
                        // Add path stores the value unrounded.
                        foreach (ProviderBO p in pls)
                        {
                            if (provider.Name == p.Name)
                            {
                                p.DataSource = provider.DataSource;
                                p.Multiplier = Math.Round(provider.Multiplier, 2);
                                break;
                            }
                        }
                    }
                    dgProvLs.ItemsSource = null;
                    dgProvLs.ItemsSource = pls;
                    gridAdd.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.Save(ex);
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(ex.Message, "error"));
                MyRibbonWindow.setErr(errMessage);

            }
        }

        /// <summary>
        /// Checks in order: data source, then the multiplier (only when typed), then the alias or
        /// name, then duplicates on Add. The first failure writes lblMsg, moves focus to the field
        /// and returns false.
        /// </summary>
        private Boolean ValidateProvider()
        {
            if (cmbxDataSource.SelectedIndex < 0)
            {
                lblMsg.Content = "Must select datasource type for the provider";
                cmbxDataSource.Focus();
                return false;
            }
            if (cmbxMultiplier.SelectedIndex < 0)
            {
                try
                {
                    Double multiplier = Convert.ToDouble(cmbxMultiplier.Text);
                }
                catch
                {
                    lblMsg.Content = "Must enter a numeric value for multiplier";
                    cmbxMultiplier.Focus();
                    return false;
                }
            }

            if (cmbxDataSource.SelectedItem.ToString() == "DB")
            {
                if (cmbxProvAlias.SelectedIndex < 0)
                {
                    lblMsg.Content = "Must select a db-alias for Db-type provider";
                    cmbxProvAlias.Focus();
                    return false;
                }
            }
            else
            {
                if (cmbxProvAlias.Text == "")
                {
                    lblMsg.Content = "Must enter name for the provider";
                    cmbxProvAlias.Focus();
                    return false;
                }
            }
            // Duplicate checks run only on Add, since Edit keeps the existing name.
            if (txtMode.Text == "Add Provider" && dgProvLs.ItemsSource!=null)
            {
                List<ProviderBO> pls = dgProvLs.ItemsSource as List<ProviderBO>;
                foreach (ProviderBO p in pls)
                {
                    // Only one DB provider is allowed per form. This check comes before the name
                    // check, so with a DB provider "X" in the list, adding a DB provider "Y" fails
                    // with this message.
                    if (p.DataSource == "DB" && cmbxDataSource.SelectedItem.ToString() == "DB")
                    {
                        lblMsg.Content = "Can add only one provider of DB type";
                        return false;
                    }
                    if (cmbxDataSource.SelectedItem.ToString() == "DB")
                    {
                        // SelectedItem is not null here, because the DB check above already
                        // required a selected alias.
                        if (p.Name == cmbxProvAlias.SelectedItem.ToString())
                        {
                            lblMsg.Content = "Provider with selected db-alias already exists";
                            return false;
                        }
                    }
                    else
                    {
                        if (p.Name == cmbxProvAlias.Text)
                        {
                            lblMsg.Content = "Provider with selected name already exists";
                            return false;
                        }
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Clears the editor's selections and hides it. Resetting cmbxDataSource fires its handler,
        /// which returns at the negative index. Escape in UserControl_KeyUp does the same steps.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            cmbxMultiplier.SelectedIndex = -1;
            cmbxMultiplier.SelectedValue = "";
            cmbxProvAlias.SelectedIndex = -1;
            cmbxProvAlias.SelectedValue = "";
            cmbxDataSource.SelectedIndex = -1;
            gridAdd.Visibility = Visibility.Hidden;
        }
        private Boolean CheckAllowedChars(String p)
        {
            foreach (Char c in p)
            {
                if (!((c >= 'A' && c <= 'Z') || c=='_' || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9')))
                    return false;
            }
            return true;

        }

        /// <summary>
        /// Opens the alias dialog with all connection fields hidden and emptied, and with service
        /// name as the default Oracle option.
        /// </summary>
        private void createAlias_Click(object sender, RoutedEventArgs e)
        {
            gridDbAl.Visibility = Visibility.Visible;
            ResetAddGrid();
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
            rdBtnServ.IsChecked = true;
            lblMsg1.Text = "";
        }
        /// <summary>
        /// Hides every connection field and label. cmbxDbType_SelectionChanged calls this first and
        /// then shows only the chosen type's fields, so no fields from the previous type stay
        /// visible.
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

        private void cmbxDbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ResetAddGrid();
            if (cmbxDbType.SelectedIndex < 0)
                return;
            // Oracle shows the server, port, SID and service-name fields, user and password, but
            // no database name. SQL Server shows the server, database name, user and password. Any
            // other type leaves everything hidden.
            if (cmbxDbType.SelectedItem.ToString() == "Oracle")
            {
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

        /// <summary>
        /// Builds a DbConnBO holding only the fields for the chosen type and saves it in Add mode.
        /// Failure logs and shows errorStr. Success adds the name to the alias list so it can be
        /// picked at once. The dialog closes either way.
        /// </summary>
        private void btnSaveAlias_Click(object sender, RoutedEventArgs e)
        {
            if (!ValidateAliasForm())
                return;
            DbConnBO conn = new DbConnBO();
            conn.Name = txtALiasName.Text;
            conn.DbType = cmbxDbType.SelectedItem.ToString();
            conn.ServerName = txtServerAddress.Text;
            conn.UserID = txtUserID.Text;
            conn.Password = txtDbPassword.Password;
            if (conn.DbType == "SQL Server")
            {
                conn.DbName = txtDbName.Text;
            }
            else if (conn.DbType == "Oracle")
            {
                conn.PortNo = txtPortNo.Text;
                // Only one of ServiceName or Sid is filled in, following the checked radio button.
                if (rdBtnServ.IsChecked.Value)
                    conn.ServiceName = txtServiceName.Text;
                else if (rdBtnSID.IsChecked.Value)
                    conn.Sid = txtSID.Text;
            }
            
            string Mode = "Add";
            
            ProvDBBAL dbBAL = new ProvDBBAL();
            if (!dbBAL.SaveAlias(conn, Mode))
            {
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj(dbBAL.errorStr, "error"));
                ErrorLog er = new ErrorLog();
                er.StringSave(dbBAL.errorStr);
                MyRibbonWindow.setErr(errMessage);
            }
            else
            {
                alias.Add(conn.Name);
                // The list is rebound because changes to a plain List are not seen by the combo
                // box.
                cmbxProvAlias.ItemsSource = null;
                cmbxProvAlias.ItemsSource = alias;
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Alias created successfully", "info"));
                MyRibbonWindow.setErr(errMessage);
            }
            gridDbAl.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Used by both save and test connection. The red colour is set first because a passed test
        /// leaves lblMsg1 green. Shared fields are checked first, then the fields for the type,
        /// then the duplicate name.
        /// </summary>
        private Boolean ValidateAliasForm()
        {
            lblMsg1.Foreground = new SolidColorBrush(Colors.Red);
            if (txtALiasName.Text == "")
            {
                lblMsg1.Text = "Must add name for the alias";
                txtALiasName.Focus();
                return false;
            }
            if (cmbxDbType.SelectedIndex < 0)
            {
                lblMsg1.Text = "Must select database type for the alias";
                cmbxDbType.Focus();
                return false;
            }
            if (txtServerAddress.Text == "")
            {
                lblMsg1.Text = "Must add server address for the alias";
                txtServerAddress.Focus();
                return false;
            }

            if (txtUserID.Text == "")
            {
                lblMsg1.Text = "Must add userid for the alias";
                txtUserID.Focus();
                return false;
            }
            if (txtDbPassword.Password == "")
            {
                lblMsg1.Text = "Must add password for the alias";
                txtDbPassword.Focus();
                return false;
            }
            if (cmbxDbType.SelectedItem.ToString() == "Oracle")
            {
                if (txtPortNo.Text == "")
                {
                    lblMsg1.Text = "Must add port no. for the alias";
                    txtPortNo.Focus();
                    return false;
                }
            
                // One of the two radio buttons must be checked, and the text box of the checked
                // one must not be empty.
                if (!rdBtnServ.IsChecked.Value && !rdBtnSID.IsChecked.Value)
                {
                    lblMsg1.Text = "Must enter either Service-ID or Service-Name for the alias";
                    rdBtnServ.Focus();
                    return false;
                }
                if (rdBtnServ.IsChecked.Value)
                {
                    if (txtServiceName.Text == "")
                    {
                        lblMsg1.Text = "Must add service-name for the alias";
                        txtServiceName.Focus();
                        return false;
                    }
                }
                if (rdBtnSID.IsChecked.Value)
                {
                    if (txtSID.Text == "")
                    {
                        lblMsg1.Text = "Must add Service-ID for the alias";
                        txtSID.Focus();
                        return false;
                    }
                }
            }
            else if (cmbxDbType.SelectedItem.ToString() == "SQL Server")
            {
                if (txtDbName.Text == "")
                {
                    lblMsg1.Text = "Must add database name for the alias";
                    txtDbName.Focus();
                    return false;
                }
            }

            // The alias dialog only adds new aliases, so the duplicate-name check runs whenever
            // the alias list is loaded.
            if (alias != null)
            {
                // The comparison is exact and case-sensitive, so "Sales" and "sales" count as
                // different aliases.
                foreach (String s in alias)
                {
                    if (s == txtALiasName.Text)
                    {
                        lblMsg1.Text = "Alias with name " + txtALiasName.Text + " already exists";
                        txtALiasName.Focus();
                        return false;
                    }
                }
            }
                
            return true;
        }

        /// <summary>
        /// Runs the full alias validation, including the duplicate-name check, then builds a
        /// connection string for the type and calls TestConnection with the type name. The result
        /// goes to lblMsg1 in green or red.
        /// </summary>
        private void btnTestCon_Click(object sender, RoutedEventArgs e)
        {
            if (!ValidateAliasForm())
                return;
            ProvDBBAL db = new ProvDBBAL();
            string connStr = "";
            
            if (cmbxDbType.SelectedItem.ToString() == "Oracle")
            {
                // Builds the Oracle descriptor by joining text: host and port, then SERVICE_NAME
                // or SID depending on the radio button, then the user id and password.
                connStr = "Data Source = (DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + txtServerAddress.Text + ")(PORT = " + txtPortNo.Text + ")))" +
                    (rdBtnServ.IsChecked.Value ? "(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + txtServiceName.Text + ")));" : "(CONNECT_DATA = (SERVER = DEDICATED)(SID = " + txtSID.Text + ")));")
                    + " User Id = " + txtUserID.Text + "; Password = " + txtDbPassword.Password + ";";
                if (!db.TestConnection(cmbxDbType.SelectedItem.ToString(), connStr))
                {
                    lblMsg1.Text = "Test Connection Failed:" + db.errorStr;
                    lblMsg1.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    lblMsg1.Text = "Test Connection Passed";
                    lblMsg1.Foreground = new SolidColorBrush(Colors.DarkGreen);
                }
            }
            else if (cmbxDbType.SelectedItem.ToString() == "SQL Server")
            {
                // SqlConnectionStringBuilder turns the server, database, user and password into
                // properly formatted key-value pairs; with a user id and password set, this is SQL
                // Server authentication.
                SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
                sqlBuilder.DataSource = txtServerAddress.Text;
                sqlBuilder.InitialCatalog = txtDbName.Text;
                sqlBuilder.UserID = txtUserID.Text;
                sqlBuilder.Password = txtDbPassword.Password;
                connStr = sqlBuilder.ConnectionString;

                if (!db.TestConnection(cmbxDbType.SelectedItem.ToString(), connStr))
                {
                    lblMsg1.Text = "Test Connection Failed:" + db.errorStr;
                    lblMsg1.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    lblMsg1.Text = "Test Connection Passed";
                    lblMsg1.Foreground = new SolidColorBrush(Colors.DarkGreen);
                }
            }
        }

        /// <summary>
        /// Only hides the dialog; createAlias_Click empties the fields when it next opens it.
        /// </summary>
        private void btnCancelAlias_Click(object sender, RoutedEventArgs e)
        {
            gridDbAl.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The grid fills the control's height minus a fixed 120. Math.Max stops a negative height,
        /// which WPF rejects: at 500 the grid is 380, at 100 it is 0.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            dgProvLs.Height = Math.Max(0, this.ActualHeight - 120);
        }

        /// <summary>
        /// The alias dialog is checked first, so one Escape closes only that dialog and a second
        /// one closes the provider editor, using the same reset as btnCancel_Click.
        /// </summary>
        private void UserControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                if (gridDbAl.Visibility == Visibility.Visible)
                {
                    gridDbAl.Visibility = Visibility.Hidden;
                }
                else if (gridAdd.Visibility == Visibility.Visible)
                {
                    cmbxMultiplier.SelectedIndex = -1;
                    cmbxMultiplier.SelectedValue = "";
                    cmbxProvAlias.SelectedIndex = -1;
                    cmbxProvAlias.SelectedValue = "";
                    cmbxDataSource.SelectedIndex = -1;
                    gridAdd.Visibility = Visibility.Hidden;

                }
            }
        }
    }
}
