/*
 * Lets the user pick a form, a provider and, for database providers, a vendor, then loads that
 * selection's filters into a grid for editing and saving. The filters arrive as a DataSet. Its
 * Filter table holds one row per filter, and its Context table holds context rows tied to a filter
 * by Filter_Id. Every load, edit and save reads the selections from the three combo boxes.
 * MyRibbonWindow.canMoveAway tracks unsaved edits: edits set it false, and each selection handler
 * asks for confirmation before discarding them. Context lists for database vendors are read on a
 * BackgroundWorker and shown in pages of 1000 when long.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections;
using BridgeTool.BAL;
using BridgeTool.BO;
using System.Windows.Data;
using System.Windows.Input;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for FilLog.xaml
    /// </summary>
    public partial class FilLog : UserControl
    {
        public static string UserAccessLevel = "Admin|BA";
        /// <summary>
        /// Reused for every message sent to MyRibbonWindow.setErr; each handler clears it before
        /// adding its single message.
        /// </summary>
        List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
        /// <summary>
        /// formSelIdx, provSelIdx and vendorSelIndex hold the last accepted index of each combo
        /// box, so the selection can be put back when the user declines to discard changes.
        /// </summary>
        int formSelIdx = -1; bool handleFormSelection = true;
        int provSelIdx = -1; bool handleProviderSelection = true;
        int vendorSelIndex = -1;
        /// <summary>
        /// Full context list for the selected database vendor, filled by the background worker and
        /// paged by btnPrev_Click and btnNext_Click.
        /// </summary>
        List<ContextListBO> _lCtxs = null;
        /// <summary>
        /// Exclusive end index of the context page currently shown; for example, 2000 means items
        /// 1000 to 1999 are displayed.
        /// </summary>
        int lastRan = 0;
        /// <summary>
        /// Key of the context chosen in the list box, in the form "Context_Text - DimValue"; an
        /// empty string means nothing is chosen.
        /// </summary>
        string selCtxItem = "";
        /// <summary>
        /// Grid row index remembered by AddSelectedContext, so the same filter row can be selected
        /// again after the grid is rebound.
        /// </summary>
        int idx = -1;

        public FilLog()
        {
            try
            {
                InitializeComponent();
                
                ProviderBAL provBal = new ProviderBAL();

                // Admins get every form from ProviderBAL; all other users get only the forms
                // returned by loginBO.GetFormsForBA.
                if (loginBO.IsAdmin())
                {
                    cmbxForm.ItemsSource = provBal.GetForms();
                }
                else
                {
                    cmbxForm.ItemsSource = loginBO.GetFormsForBA();
                }
                MyRibbonWindow.setErr(null);
            }
            catch (Exception ex)
            { new ErrorLog().Save(ex); errMessage.Clear(); errMessage.Add(new ErrorDispObj(ex.Message, "error")); MyRibbonWindow.setErr(errMessage); }
            // A newly built control starts with no pending changes, so the first selection does
            // not prompt.
            MyRibbonWindow.canMoveAway = true;
        }

        private void cmbxForm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbxForm.SelectedIndex < 0) return;
            try
            {
                // handleFormSelection is false while the selection is being set back after the user declines, so
                // that restoring it does not raise the prompt again.
                if (!handleFormSelection) return;
                // canMoveAway is false after any edit that has not been saved, so switching forms
                // would lose those edits.
                if (!MyRibbonWindow.canMoveAway)
                {
                    if (MessageBox.Show("Some changes are uncommited.Confirm change provider?", "Confirm change provider", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        handleFormSelection = false;
                        cmbxForm.SelectedIndex = formSelIdx; handleFormSelection = true;
                        return;
                    }
                }

                // Only after the change is accepted does this index become the one restored on a
                // later "No".
                formSelIdx = cmbxForm.SelectedIndex;
                ProviderBAL provBal = new ProviderBAL();
                List<ProviderBO> providerNames = provBal.GetProviderLists(cmbxForm.SelectedValue.ToString());

                ExcelMappingBAL eMapBAL = new ExcelMappingBAL();
                List<string> excpNames = eMapBAL.GetExcelTextProvider(cmbxForm.SelectedValue.ToString());

                //Remove report providers form list
                for (int i = 0; providerNames != null && i < providerNames.Count; i++)
                {
                    // Providers with the EXCEL-REPORT data source are taken out so they cannot be
                    // chosen for filtering.
                    if (providerNames[i].DataSource == "EXCEL-REPORT")
                    {
                        providerNames.RemoveAt(i);
                        i--;//cause removing element moves the lists one step up
                    }
                }

                //removing report text providers found from excel mapping
                if (excpNames != null && providerNames != null)
                {
                    // Any provider whose name appears in the Excel mapping text-provider list for
                    // this form is also removed; i-- rechecks the slot that the next element moves
                    // into.
                    foreach (string pName in excpNames)
                    {
                        for (int i = 0; i < providerNames.Count; i++)
                        {
                            if (providerNames[i].Name == pName)
                            {
                                providerNames.RemoveAt(i); i--;
                            }
                        }
                    }
                }

                // Both removal loops guard against null, so a failed provider lookup reaches this
                // point and its errorStr is shown and logged.
                if (providerNames == null)
                {
                    errMessage.Clear();errMessage.Add(new ErrorDispObj(provBal.errorStr, "error"));
                    new ErrorLog().StringSave(provBal.errorStr); MyRibbonWindow.setErr(errMessage);
                }
               else
                {
                    // A new form clears the provider choice and hides the filter grid and save
                    // button until a provider is picked.
                    cmbxProvNames.ItemsSource = providerNames;
                    cmbxProvNames.SelectedIndex = -1;
                    stkPnlFilters.Visibility = Visibility.Hidden;
                    btnFilSave.Visibility = Visibility.Collapsed;
                    MyRibbonWindow.setErr(null);
                }
            }
            catch (Exception ex) { new ErrorLog().Save(ex); errMessage.Clear(); errMessage.Add(new ErrorDispObj(ex.Message, "error")); MyRibbonWindow.setErr(errMessage); }
            MyRibbonWindow.canMoveAway = true;
        }

        private void cmbxProvNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbxProvNames.SelectedIndex < 0) return;
            try
            {
                // handleProviderSelection does the same for the provider combo box and is shared with the vendor combo
                // box.
                if (!handleProviderSelection) return;
                if (!MyRibbonWindow.canMoveAway)
                {
                    if (MessageBox.Show("Some changes are uncommited.Confirm change provider?", "Confirm change provider", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        handleProviderSelection = false;
                        cmbxProvNames.SelectedIndex = provSelIdx; handleProviderSelection = true;
                        return;
                    }
                }
                // Set only after confirmation, so a declined change restores the provider that was
                // in use.
                provSelIdx = cmbxProvNames.SelectedIndex;
                ProviderBO cSelProv = cmbxProvNames.SelectedItem as ProviderBO;

                // The vendor row is hidden first and shown again only for DB providers, so it
                // never stays visible after switching to another kind of provider.
                spCbxVendor.Visibility = Visibility.Collapsed;
                // DB providers need a vendor before filters can load; this branch only fills the
                // vendor list, and cmbxVendors_SelectionChanged does the loading.
                if (cSelProv.DataSource == "DB")
                {
                    //get vendor list in combo box
                    
                    stkPnlFilters.Visibility = Visibility.Collapsed; 
                    btnFilSave.Visibility = Visibility.Collapsed;
                    StagDbBAL sDBBAL = new StagDbBAL(cmbxForm.SelectedItem.ToString(), cSelProv.Name);
                    List<string> vendors = sDBBAL.GetVendorList();
                    cmbxVendors.ItemsSource = vendors;
                    spCbxVendor.Visibility = Visibility.Visible;
                    // Resetting the vendor to none and marking nothing pending means picking a
                    // vendor will not prompt.
                    cmbxVendors.SelectedIndex = -1; MyRibbonWindow.canMoveAway = true;
                    return;
                }
               
                FilterLogBAL filBAL = new FilterLogBAL();
                // Non-DB providers load element tags, contexts and filters at once on the UI
                // thread, passing an empty vendor.
                List<string> elTags = filBAL.GetElementTags(cSelProv.Name, cmbxForm.SelectedValue.ToString(), "");
                dgCmbxElTag.ItemsSource = elTags;
              
                List<ContextListBO> lCtxs = filBAL.GetContexts(cSelProv.Name, cmbxForm.SelectedValue.ToString(), "");
                cmbxContext.ItemsSource = lCtxs;

                // The context list is sorted by dimension and then domain value, and grouped under
                // each dimension. Earlier descriptions are cleared so that they do not pile up
                // across provider changes.
                cmbxContext.Items.GroupDescriptions.Clear();
                cmbxContext.Items.SortDescriptions.Clear();
                cmbxContext.Items.SortDescriptions.Add(new SortDescription("DimensionVal", ListSortDirection.Ascending));
                cmbxContext.Items.GroupDescriptions.Add(new PropertyGroupDescription("DimensionVal"));
                cmbxContext.Items.SortDescriptions.Add(new SortDescription("DomainValue", ListSortDirection.Ascending));
                // Paging applies only to the vendor path, so the page controls are hidden here.
                spPage.Visibility = Visibility.Collapsed;

                                        DataSet dsFils = filBAL.GetFilters(cSelProv.Name, cmbxForm.SelectedValue.ToString(), "");
                if (dsFils == null)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Error retriving filters : " + filBAL.errorStr, "error"));
                    new ErrorLog().StringSave("Error retriving filters : " + filBAL.errorStr);
                    MyRibbonWindow.setErr(errMessage);
                }
                else
                {
                    // When the filters refer to contexts the check does not accept, they still
                    // load, but the check's errorStr is shown as a warning.
                    if (filBAL.ValidateFilterContexts(dsFils, lCtxs))
                    {
                        MyRibbonWindow.setErr(null);
                    }
                    else
                    {
                        errMessage.Clear();
                        errMessage.Add(new ErrorDispObj(filBAL.errorStr, "warning"));
                        MyRibbonWindow.setErr(errMessage);
                    }
                    dgFilLog.DataContext = dsFils;
                    stkPnlFilters.Visibility = Visibility.Visible;
                    btnFilSave.Visibility = Visibility.Visible;
         
                }
            }
            catch (Exception ex) { new ErrorLog().Save(ex); errMessage.Clear(); errMessage.Add(new ErrorDispObj(ex.Message, "error")); MyRibbonWindow.setErr(errMessage); }
            MyRibbonWindow.canMoveAway = true;
        }

        private void cmbxVendors_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbxVendors.SelectedIndex < 0) return;
            // Shares the provider flag, so restoring either combo box is ignored by this handler.
            if (!handleProviderSelection) return;

            if (!MyRibbonWindow.canMoveAway)
                {
                    if (MessageBox.Show("Some changes are uncommited.Confirm change vendor?", "Confirm change vendor", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        handleProviderSelection = false;
                        cmbxVendors.SelectedIndex = vendorSelIndex; handleProviderSelection = true;
                        return;
                    }
                }
                vendorSelIndex = cmbxVendors.SelectedIndex;

                    ProviderBO cSelProv = cmbxProvNames.SelectedItem as ProviderBO;
                FilterLogBAL filBAL = new FilterLogBAL();
                // Filters load straight away for the chosen vendor; element tags and contexts,
                // which can be large, are read on the worker below.
                DataSet dsFils = filBAL.GetFilters(cSelProv.Name, cmbxForm.SelectedValue.ToString(), cmbxVendors.SelectedItem.ToString());
                if (dsFils == null)
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj("Error retriving filters : " + filBAL.errorStr, "error"));
                    new ErrorLog().StringSave("Error retriving filters : " + filBAL.errorStr);
                    MyRibbonWindow.setErr(errMessage);
                }
                else
                {
                    dgFilLog.DataContext = dsFils;
                    stkPnlFilters.Visibility = Visibility.Visible;
                    btnFilSave.Visibility = Visibility.Visible;


                    BackgroundWorker bgw = new BackgroundWorker();
                    bgw.DoWork += new DoWorkEventHandler(bgw_filCtx_DoWork);
                    bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_filCtx_RunWorkerCompleted);
                    // The selections are copied into the Hashtable because the worker thread
                    // cannot read WPF controls, which may be accessed only on the UI thread.
                    Hashtable hash = new Hashtable();
                    hash.Add("formName", cmbxForm.SelectedValue.ToString());
                    hash.Add("provName", (cmbxProvNames.SelectedItem as ProviderBO).Name);
                    hash.Add("vendorName", cmbxVendors.SelectedItem.ToString());
                    bgw.RunWorkerAsync(hash);
                    // The loading indicator stays on until bgw_filCtx_RunWorkerCompleted turns it
                    // off with setLoading(0, "").
                    MyRibbonWindow.setLoading(1, "Reading values from database, please wait");
                }
        }

        /// <summary>
        /// Runs on the UI thread once bgw_filCtx_DoWork finishes. By then DoWork has set _lCtxs,
        /// and e.Result is either the element tag list or a string starting with "error".
        /// </summary>
        void bgw_filCtx_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A List<string> result turns into its type name under ToString, which does not
            // contain "error", so only the worker's error string takes this branch.
            if (e.Result.ToString().Contains("error"))
            {
                stkPnlFilters.Visibility = Visibility.Collapsed;
                btnFilSave.Visibility = Visibility.Collapsed;
                errMessage.Clear();
                errMessage.Add(new ErrorDispObj("Error retriving filter contexts : " + e.Result.ToString(), "error"));
                MyRibbonWindow.setErr(errMessage);
            }
            else
            {
                List<string> elTags = e.Result as List<string>;
                dgCmbxElTag.ItemsSource = elTags;
                cmbxContext.Items.GroupDescriptions.Clear();
                cmbxContext.Items.SortDescriptions.Clear();
                cmbxContext.Items.GroupDescriptions.Add(new PropertyGroupDescription("DimensionVal"));
                spPage.Visibility = Visibility.Collapsed;
                // Above 1000 contexts only the first page is bound. For example, 2500 contexts
                // show items 0 to 999, lastRan becomes 1000 and the page count is ceil(2500 /
                // 1000) = 3. Paged lists are grouped but get no sort descriptions.
                if (_lCtxs.Count > 1000)
                {
                    spPage.Visibility = Visibility.Visible;
                    cmbxContext.ItemsSource = _lCtxs.GetRange(0, 1000);
                    lastRan = 1000; pgNo.Content = 1; totPg.Content = Math.Ceiling(_lCtxs.Count / 1000d).ToString();
                }
                else
                {cmbxContext.ItemsSource = _lCtxs;
                cmbxContext.Items.SortDescriptions.Add(new SortDescription("DimensionVal", ListSortDirection.Ascending));
                cmbxContext.Items.SortDescriptions.Add(new SortDescription("DomainValue", ListSortDirection.Ascending));
                }
                FilterLogBAL filBAL = new FilterLogBAL();
                // Validation runs against the full _lCtxs list, not just the page shown, and
                // compares it with the filters already bound to the grid.
                if (filBAL.ValidateFilterContexts(dgFilLog.DataContext as DataSet, _lCtxs))
                {
                    MyRibbonWindow.setErr(null);
                }
                else
                {
                    errMessage.Clear();
                    errMessage.Add(new ErrorDispObj(filBAL.errorStr, "warning"));
                    MyRibbonWindow.setErr(errMessage);
                }
            }
            MyRibbonWindow.setLoading(0,"");
            GC.Collect();
            
        }

        /// <summary>
        /// Runs on a worker thread. It touches no controls and passes results back through the
        /// _lCtxs field and e.Result.
        /// </summary>
        void bgw_filCtx_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Hashtable hash = e.Argument as Hashtable;
                string cSel = hash["formName"].ToString();
                string cSelProv = hash["provName"].ToString();
                string cSelVendor = hash["vendorName"].ToString();
                FilterLogBAL filBAL = new FilterLogBAL();
                List<string> elTags = filBAL.GetElementTags(cSelProv, cSel, cSelVendor);
                _lCtxs = filBAL.GetContexts(cSelProv, cSel, cSelVendor);
                e.Result = elTags;
            }
            catch (Exception ex) { new ErrorLog().Save(ex); e.Result = "error" + ex.Message; }
        }

        /// <summary>
        /// Only records which context row was chosen; nothing is removed until Button_Click_1 runs.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox lb = sender as ListBox;
            if (lb.SelectedIndex < 0) return;

            // The selected value is a DataRowView over a Context row. For example, Context_Text
            // "A" and DimValue "B" give the key "A - B", which Button_Click_1 compares against.
            if (lb.SelectedIndex >= 0)
                selCtxItem = ((lb.SelectedValue as System.Data.DataRowView)["Context_Text"]).ToString() + " - " + ((lb.SelectedValue as System.Data.DataRowView)["DimValue"]).ToString();
        }

        /// <summary>
        /// Removes from the selected filter the context whose key matches selCtxItem; it does
        /// nothing when no context was chosen.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (selCtxItem != "")
                {
                    DataSet ds = dgFilLog.DataContext as DataSet; int selIdx = dgFilLog.SelectedIndex;
                    // The filter id is taken from the first column of the selected grid row.
                    string filterid = (dgFilLog.SelectedValue as DataRowView).Row.ItemArray[0].ToString();
                    foreach (DataRow dr in ds.Tables["Context"].Rows)
                    {
                        if (dr["Filter_Id"].ToString() == filterid)
                            if (dr["Context_Text"].ToString() + " - " + dr["DimValue"].ToString() == selCtxItem)
                            {
                                // The break is needed because the rows are being enumerated; it
                                // also limits removal to the first matching row.
                                ds.Tables["Context"].Rows.Remove(dr);
                                ds.AcceptChanges();
                                break;
                            }
                    }


                    // Setting DataContext to null and back forces the grid to rebind to the
                    // changed DataSet, then the same filter row is selected again.
                    dgFilLog.DataContext = null; dgFilLog.DataContext = ds; dgFilLog.SelectedIndex = selIdx;
                    // The removal marks unsaved changes, and clearing selCtxItem means a second
                    // click removes nothing until another context is chosen.
                    MyRibbonWindow.canMoveAway = false;  selCtxItem = "";
                }
                MyRibbonWindow.setErr(null);
            }
            catch (Exception ex) { new ErrorLog().Save(ex); errMessage.Clear(); errMessage.Add(new ErrorDispObj(ex.Message, "error")); MyRibbonWindow.setErr(errMessage); }
        }

        /// <summary>
        /// Opens the add-context panel with no context preselected, so a double-click or Add needs
        /// a fresh choice.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            stkPnlAddContext.Visibility = Visibility.Visible;
            cmbxContext.SelectedIndex = -1;
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            try
            {
                string buttonText = (sender as Button).Content.ToString();
                // The same handler serves two buttons: "Add" adds the chosen context, and any
                // other caption hides the panel.
                if (buttonText == "Add")
                {
                    AddSelectedContext();
                }
                else
                {
                    stkPnlAddContext.Visibility = Visibility.Hidden;
                    MyRibbonWindow.setErr(null);
                }
            }
            catch (Exception ex) { new ErrorLog().Save(ex); errMessage.Clear(); errMessage.Add(new ErrorDispObj(ex.Message, "error")); MyRibbonWindow.setErr(errMessage); }
        }

        private void cmbxContext_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                AddSelectedContext();
            }
            catch (Exception ex) { new ErrorLog().Save(ex); errMessage.Clear(); errMessage.Add(new ErrorDispObj(ex.Message, "error")); MyRibbonWindow.setErr(errMessage); }
        }

        /// <summary>
        /// Shared by the Add button and double-clicking the context list; both callers catch its
        /// exceptions.
        /// </summary>
        private void AddSelectedContext()
        {
            // With no context chosen, it clears any message and adds nothing.
            if (cmbxContext.SelectedIndex < 0) { MyRibbonWindow.setErr(null); return; }
            DataSet ds = dgFilLog.DataContext as DataSet;

            if((dgFilLog.SelectedItem as DataRowView)==null)
            {
                
                return;
            }

            // idx is kept so the grid can be reselected after the rebind further down.
            if(dgFilLog.SelectedIndex>=0)
                idx = dgFilLog.SelectedIndex;
            else
                dgFilLog.SelectedIndex = idx; 

            string filterid = (dgFilLog.SelectedValue as DataRowView)["Filter_Id"].ToString();
            string domainVal = (cmbxContext.SelectedValue as ContextListBO).DomainValue;
            string dimValue = (cmbxContext.SelectedValue as ContextListBO).DimensionVal;
            List<string> dimValues = new List<string>();
            // Goes through the selected filter's contexts once: an exact repeat stops at once, and
            // the other rows' dimensions are gathered for the check below.
            foreach (DataRow dr in ds.Tables["Context"].Rows)
            {
                if (dr["Filter_Id"].ToString() == filterid)
                {
                    if ((dr["Context_Text"].ToString() == domainVal) && (dr["DimValue"].ToString() == dimValue))
                    {
                        errMessage.Clear();errMessage.Add(new ErrorDispObj("Selected domain already present in the filter", "info"));
                        MyRibbonWindow.setErr(errMessage);
                        return;
                    }
                    dimValues.Add(dr["DimValue"].ToString());
                }
            }

            //if another domain member of the same dimension is already added, display error message
            if (dimValues.Contains(dimValue))
            {
                errMessage.Clear(); errMessage.Add(new ErrorDispObj("Selected domain cannot be added because other domain member of same dimension is added", "info"));
                MyRibbonWindow.setErr(errMessage);
            }
            else
            {
                DataRow dr = ds.Tables["Context"].NewRow();
                dr["Filter_Id"] = filterid;
                dr["Context_Text"] = domainVal;
                dr["DimValue"] = dimValue;
                ds.Tables["Context"].Rows.Add(dr);
                // AcceptChanges commits the new row straight away; the save later sends the whole
                // DataSet to FilterLogBAL.SetFilter.
                ds.AcceptChanges();
                dgFilLog.DataContext = null; dgFilLog.DataContext = ds; dgFilLog.SelectedIndex = idx;
                MyRibbonWindow.setErr(null);
                MyRibbonWindow.canMoveAway = false;
            }
        }

        /// <summary>
        /// Removes the selected filter's row from the Filter table; only the Filter table is edited
        /// here.
        /// </summary>
        private void delFilter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataSet ds = dgFilLog.DataContext as DataSet;
                int selIdx = dgFilLog.SelectedIndex;
                // Returns when no grid row is selected, before the DataSet is touched.
                if (dgFilLog.SelectedValue as DataRowView == null)
                    return;
                string filterid = (dgFilLog.SelectedValue as DataRowView)["Filter_Id"].ToString();
                foreach (DataRow dr in ds.Tables["Filter"].Rows)
                {
                    if (filterid == dr["Filter_Id"].ToString())
                    {
                        ds.Tables["Filter"].Rows.Remove(dr);
                        break;
                    }
                }
                ds.AcceptChanges();
                dgFilLog.DataContext = null; dgFilLog.DataContext = ds; dgFilLog.SelectedIndex = selIdx;
                MyRibbonWindow.canMoveAway = false;
            }
            catch (Exception ex) { new ErrorLog().Save(ex); errMessage.Clear(); errMessage.Add(new ErrorDispObj(ex.Message, "error")); MyRibbonWindow.setErr(errMessage); }
        }
        private void dgFilLog_BeginningEdit(object sender, Microsoft.Windows.Controls.DataGridBeginningEditEventArgs e)
        {
            // Starting to edit any cell counts as an unsaved change, so switching form, provider
            // or vendor will prompt.
            MyRibbonWindow.canMoveAway = false;
            
        }
        /// <summary>
        /// Two filters are duplicates when they have the same XML tag and the same contexts; the
        /// first repeat found is reported and the save stops.
        /// </summary>
        private bool CheckDuplicateFilters()
        {
            DataSet ds = dgFilLog.DataContext as DataSet;
            List<string> filters = new List<string>();
            foreach (DataRow dr in ds.Tables["Filter"].Rows)
            {
                // The key is the XML tag followed by the filter's sorted "Context_Text=DimValue"
                // pairs, so row order does not matter. For example, tag T with contexts (b, D2)
                // and (a, D1) gives "T|a=D1|b=D2".
                string filter = dr["XMLTag"] + "|" + string.Join("|", ds.Tables["Context"].Rows.Cast<DataRow>()
                    .Where(c => c["Filter_Id"].ToString() == dr["Filter_Id"].ToString())
                    .Select(c => c["Context_Text"] + "=" + c["DimValue"]).OrderBy(c => c));
                if (filters.Contains(filter))
                {
                    errMessage.Clear(); errMessage.Add(new ErrorDispObj("Duplicate filter for XML Tag " + dr["XMLTag"] + " with the same contexts", "error"));
                    MyRibbonWindow.setErr(errMessage);
                    return false;
                }
                filters.Add(filter);
            }
            return true;
        }

        private void btnFilSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // While the selected row is still being edited, the save does nothing, so a
                // half-finished edit is not saved.
                if ((dgFilLog.SelectedItem is DataRowView) && (dgFilLog.SelectedItem as DataRowView).IsEdit)
                    return;

                if (!CheckDuplicateFilters())
                    return;
                
                // Only DB providers send a vendor; other providers send an empty string, as the
                // non-DB load did.
                string selVendor ="";
                if ((cmbxProvNames.SelectedItem as ProviderBO).DataSource == "DB")
                {
                    selVendor = cmbxVendors.SelectedItem.ToString();
                }
                DataSet dsFils = dgFilLog.DataContext as DataSet;
                FilterLogBAL flBAL = new FilterLogBAL();
                string prov = (cmbxProvNames.SelectedItem as ProviderBO).Name;
                // SetFilter returns false on failure; its errorStr is then shown and logged, and
                // canMoveAway stays false.
                if (!flBAL.SetFilter(prov, dsFils, cmbxForm.SelectedValue.ToString(), selVendor))
                {
                    errMessage.Clear();errMessage.Add(new ErrorDispObj("Error saving filters : " + flBAL.errorStr, "error"));
                                        new ErrorLog().StringSave("Error saving filters : " + flBAL.errorStr);
                    MyRibbonWindow.setErr(errMessage);
                }
                else
                {
                    errMessage.Clear();errMessage.Add(new ErrorDispObj("Saved filters for provider " + prov, "info"));
                    MyRibbonWindow.setErr(errMessage);
                    // Unsaved changes are cleared only when the save succeeds, so the user is
                    // still warned when switching selection after a failed save.
                    MyRibbonWindow.canMoveAway = true;
                }
            }
            catch (Exception ex) { new ErrorLog().Save(ex); errMessage.Clear(); errMessage.Add(new ErrorDispObj(ex.Message, "error")); MyRibbonWindow.setErr(errMessage); }
        }

        /// <summary>
        /// Shows the previous page of 1000 contexts; lastRan of 1000 means the first page is
        /// already shown.
        /// </summary>
        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            if (lastRan == 1000)
                return;
            cmbxContext.ItemsSource = null;
            // Coming back from a short last page first rounds lastRan down to a multiple of 1000.
            // For example, with 2500 contexts, lastRan goes from 2500 to 2000 and items 1000 to
            // 1999 are shown on page 2.
            if (lastRan == _lCtxs.Count && lastRan % 1000 != 0)
            {
                lastRan = lastRan - lastRan % 1000;
                cmbxContext.ItemsSource = _lCtxs.GetRange(lastRan-1000, 1000);
            }
            else
            {
                // On a full page, lastRan steps back 1000 and the page ending at the new lastRan
                // is shown; for example, 2000 becomes 1000 and items 0 to 999 are shown.
                lastRan = lastRan - 1000;
                cmbxContext.ItemsSource = _lCtxs.GetRange(lastRan - 1000, 1000);
            }
            pgNo.Content = Math.Ceiling(lastRan / 1000d).ToString();
        }

        /// <summary>
        /// Shows the next page of contexts; when lastRan equals the list count, the last page is
        /// already shown.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (lastRan == _lCtxs.Count)
                return;
            cmbxContext.ItemsSource = null;
            // A page that would run past the end is cut short. For example, with 2500 contexts and
            // lastRan 2000, items 2000 to 2499 are shown and lastRan becomes 2500, so the page
            // number is ceil(2500 / 1000) = 3.
            if (lastRan + 1000 > _lCtxs.Count)
            {
                cmbxContext.ItemsSource = _lCtxs.GetRange(lastRan, _lCtxs.Count - lastRan);
                lastRan = _lCtxs.Count; 
            }
            else
            {
                cmbxContext.ItemsSource = _lCtxs.GetRange(lastRan, 1000);
                lastRan = lastRan + 1000;
            }

            pgNo.Content = Math.Ceiling(lastRan / 1000d).ToString();
        }

        /// <summary>
        /// Keeps the grid 120 units and the context list 180 units shorter than the control;
        /// Math.Max stops the height from going negative, which WPF does not accept.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            dgFilLog.Height = Math.Max(0, this.ActualHeight - 120);
            cmbxContext.Height = Math.Max(0, this.ActualHeight - 180);
        }
    }
}
