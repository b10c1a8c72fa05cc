/*
 * Main ribbon window that shows one screen at a time in grMainContent, plus a shared message panel
 * and a loading overlay. Each screen command handler checks access where required and asks for
 * confirmation when the static canMoveAway flag is false. It then unchecks every ribbon toggle,
 * selects a tab, swaps in a new user control and plays an entry animation. The constructor copies
 * named elements into static fields, so the static setLoading, setProgress and setErr helpers can
 * drive the overlay and message list without a window reference. Closing is refused while the
 * overlay is visible, and once closed the window records trial usage in trial mode and shuts the
 * application down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Windows.Controls.Ribbon;

using BridgeTool.BO;

using BridgeTool.PL.UserControls;
using UserLog = BridgeTool.PL.UserControls.UserLog;
using BridgeTool.BAL;

namespace BridgeTool.PL
{
    public partial class MyRibbonWindow : RibbonWindow
    {
        /// <summary>
        /// Static copies of named elements and storyboards, filled by SetStaticMembers so the
        /// static helpers below can reach this window's controls. They stay null until a window has
        /// been constructed, and each later window overwrites them with its own elements.
        /// </summary>
        public static StackPanel grErr = null;
        static DockPanel dock = null;
        /// <summary>
        /// Same element as grdLoading; Closing tests that field directly while setLoading changes
        /// this one.
        /// </summary>
        static Grid grLoad = null;
        static Ribbon rbn = null;
        /// <summary>
        /// Error-panel animation from the window resources. It is stopped before the panel is
        /// resized, shown or hidden by hand, and setErr starts it again for each batch of messages.
        /// </summary>
        static Storyboard sbErr = null;
        /// <summary>
        /// Storyboard taken from loadAnim's resources under the key "Storyboard"; setLoading starts
        /// it only when the overlay is shown.
        /// </summary>
        static Storyboard sbLoadAnim = null;
        static Button btnSHErr = null;

        /// <summary>
        /// Shared navigation flags. canGridSelChange is set to true on every screen switch. When
        /// canMoveAway is false, each screen handler asks the user to confirm losing uncommitted
        /// changes; the handlers here only ever set it back to true, after a Yes answer.
        /// </summary>
        internal static bool canGridSelChange = true;
        internal static bool canMoveAway = true;

        /// <summary>
        /// Drag state for resizing the message panel: whether the grip is held, and the
        /// window-relative Y of the last applied mouse position.
        /// </summary>
        bool isMouseDown = false;
        Double mouseInitY = 0;

        public MyRibbonWindow()
        {
            // Must run first: it creates the named elements used below and copied into the static
            // fields by SetStaticMembers.
            InitializeComponent();
            // Reads the user name from the static loginBO, so login must have filled it before
            // this window is built.
            label1.Content = "Currently Logged in as " + loginBO.Username;
            ribbon.Title = "Northwind iDEAL Tool v" + TrialVersion.GetVersion();

            // In trial mode the session start time is stored using the full date/time pattern
            // ("F"), and the title is marked as a trial.
            if (TrialVersion.CheckTrial())
            {
                TrialVersion.timestart = String.Format("{0:F}", DateTime.Now);
                ribbon.Title += " (Trial)";
            }

            scr.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            // After this call the static helpers can be used from other code; before it their
            // fields are null and any call to them would throw.
            SetStaticMembers();
            // Closed shuts down the whole application, so hiding this window (as logout does)
            // keeps the process alive while closing it ends it.
            this.Closed += new EventHandler(MyRibbonWindow_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(MyRibbonWindow_Closing);
            // Registered per window instance, so every constructed window adds another handler to
            // the application domain.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        /// <summary>
        /// Saves the exception to the error log, then shows it in the message panel on the UI
        /// thread. The cast passes null to Save when the thrown object is not an Exception.
        /// </summary>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ErrorLog el = new ErrorLog();
            // Saving happens first, on whatever thread raised the exception, before any UI work.
            el.Save(e.ExceptionObject as Exception);
            // Dispatcher.Invoke runs setErr on this window's UI thread and blocks the raising
            // thread until it finishes, because setErr touches WPF controls that only their owning
            // thread may use. The text is the full ToString of the thrown object, which for an
            // Exception includes its stack trace.
            Dispatcher.Invoke(new Action(() => setErr(new List<ErrorDispObj> { new ErrorDispObj("Unhandled Exception occured: " + e.ExceptionObject.ToString(), "error") })));
        }

        void MyRibbonWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The close is refused while the loading overlay is visible; only setLoading(0, ...)
            // hides it again.
            if (grdLoading.Visibility == System.Windows.Visibility.Visible)
            {
                e.Cancel = true;
            }
        }

        void MyRibbonWindow_Closed(object sender, EventArgs e)
        {
            // Trial counters are updated only when running as a trial, and always before the
            // shutdown call.
            if (TrialVersion.CheckTrial())
            {
                TrialVersion.SetTotalDaysUsed();
                TrialVersion.SetTotalTimeUsed();
                TrialVersion.SetDateLastUsed();
            }
                
            // Ends the process even if other windows, such as a hidden login window, are still
            // open.
            Application.Current.Shutdown();   
        }

        private void btnShowHideError_Click(object sender, RoutedEventArgs e)
        {
            // The button's caption doubles as its state. "Show" expands the panel to 120 with a
            // 90-high list, "Hide" collapses the panel to 25 and hides the list, and any other
            // caption does nothing.
            Button b = sender as Button;
            sbErr.Stop();
                
            if (b.Content.ToString() == "Show")
            {
                lsBxErrMsg.Visibility = Visibility.Visible;
                stkPnlErr.Height = 120;
                lsBxErrMsg.Height = 90;
                b.Content = "Hide";
            }
            else if (b.Content.ToString() == "Hide")
            {
                lsBxErrMsg.Visibility = Visibility.Hidden; 
                stkPnlErr.Height = 25;
                // The list height is reset to 90 on both branches, which undoes any extra height
                // added by dragging the grip.
                lsBxErrMsg.Height = 90;
                b.Content = "Show";
            }
        }

        private void ClearMessages_Click(object sender, RoutedEventArgs e) {
            // Unbinds the list; setErr treats a null ItemsSource as an empty list, so the next
            // messages start a fresh one.
            lsBxErrMsg.ItemsSource = null;
        }

        private void ribbonApplicationMenu_MostRecentFileSelected(object sender, MostRecentFileSelectedEventArgs e) {
            // Only shows the selected recent item's text in a message box; nothing is opened.
            MessageBox.Show(e.SelectedItem.ToString(), "Most Recent File Selected:");
        }

        /// <summary>
        /// Called by every screen handler right after the new control is added to grMainContent;
        /// the error-panel storyboard is stopped before the main-grid one begins.
        /// </summary>
        private void showAnimationForMainGrid() {
            sbErr.Stop();
            Storyboard sb = Resources["sbAnimateMainGrid"] as Storyboard;
            sb.Begin();
        }

        private void RibbonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // Every command bound to this handler is always enabled.
            e.CanExecute = true;
        }

        private void RibbonCommand_Executed(object sender, ExecutedRoutedEventArgs e) {
        }

        /// <summary>
        /// The settings, view, management, logout and about commands only switch the selected
        /// ribbon tab; they leave the screen in grMainContent as it is.
        /// </summary>
        private void SettingsCommand_Executed(object sender, ExecutedRoutedEventArgs e) {
            rbTbSettings.IsSelected = true;
        }

        private void ViewCommand_Executed(object sender, ExecutedRoutedEventArgs e) {
            rbTbView.IsSelected = true;
        }

        private void UserManagementCommand_Executed(object sender, ExecutedRoutedEventArgs e) {
            rbTbManagement.IsSelected = true;
            
        }

        /// <summary>
        /// Exits without the unsaved-changes prompt that screen switches show when canMoveAway is
        /// false.
        /// </summary>
        private void ExitCommand_Executed(object sender, ExecutedRoutedEventArgs e) {
            Application.Current.Shutdown();
        }

        private void LogoutCommand_Executed(object sender, ExecutedRoutedEventArgs e) {
            rbTbLogout.IsSelected = true;
        }

        private void AboutCommand_Executed(object sender, ExecutedRoutedEventArgs e) {
            rbTbAbout.IsSelected = true;
        }

        /// <summary>
        /// Pattern shared by the screen handlers below: compare the user's access with the screen's
        /// static UserAccessLevel, keep things as they are if that screen is already shown,
        /// otherwise confirm unsaved changes, reset the ribbon, select a tab and swap in a new
        /// instance. Here the screen is ProvLs under the source tab.
        /// </summary>
        private void ProviderListingCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (!loginBO.CheckUserAccess(ProvLs.UserAccessLevel))
            {
                // On denial only this toggle is unchecked; the current screen stays.
                MessageBox.Show("Your don't have rights to access this form");
                rbProv.IsChecked = false;
            }
            else
            {
                // Only the first child is tested, because every switch clears the grid and adds
                // exactly one control. Selecting the screen already open just re-checks its
                // toggle, so its state is kept.
                if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as ProvLs != null)
                    rbProv.IsChecked = true;
                else
                {
                    // A No answer unchecks this toggle and returns, leaving the current screen and
                    // canMoveAway unchanged; Yes sets the flag to true before switching.
                    if (!canMoveAway)
                    {
                        MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (res == MessageBoxResult.No)
                        {
                            rbProv.IsChecked = false;
                            return;
                        }
                        else
                            canMoveAway = true;
                    }

                    // ResetToggleButtons unchecks every ribbon toggle, this one included, and
                    // collapses the message panel through setErr(null), which is why this toggle
                    // is checked again afterwards.
                    ResetToggleButtons();
                    canGridSelChange = true;
                    rbProv.IsChecked = true;
                    rbTbSource.IsSelected = true;
                    // The old screen is dropped and a fresh instance is created on each switch, so
                    // nothing is carried over from an earlier visit.
                    grMainContent.Children.Clear();

                    ProvLs pl = new ProvLs();
                    grMainContent.Children.Add(pl);

                    showAnimationForMainGrid();
                }
            }
        }

        /// <summary>
        /// Same flow as the provider listing, gated by ExcelMappingForm.UserAccessLevel and opening
        /// under the mapping tab.
        /// </summary>
        private void ExcelMappingCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (!loginBO.CheckUserAccess(ExcelMappingForm.UserAccessLevel))
            {
                MessageBox.Show("Your don't have rights to access this form");
                rbExc.IsChecked = false;
            }
            else
            {
                if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as ExcelMappingForm != null)
                    rbExc.IsChecked = true;
                else
                {
                    if (!canMoveAway)
                    {
                        MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (res == MessageBoxResult.No)
                        {
                            rbExc.IsChecked = false;
                            return;
                        }
                        else
                            canMoveAway = true;
                    }

                    ResetToggleButtons();
                    canGridSelChange = true;
                    rbExc.IsChecked = true;
                    rbTbMap.IsSelected = true;
                    grMainContent.Children.Clear();
                    ExcelMappingForm emf = new ExcelMappingForm();
                    grMainContent.Children.Add(emf);
                    showAnimationForMainGrid();
                }
            }
        }


        /// <summary>
        /// Same flow; access is checked against ProvDB.UserAccessLevel, and ManageForms opens under
        /// the source tab.
        /// </summary>
        private void ManageFormsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (!loginBO.CheckUserAccess(ProvDB.UserAccessLevel))
            {
                MessageBox.Show("Your don't have rights to access this form");
                rbForms.IsChecked = false;
            }
            else
            {
                if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as ManageForms != null)
                    rbForms.IsChecked = true;
                else
                {
                    if (!canMoveAway)
                    {
                        MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (res == MessageBoxResult.No)
                        {
                            rbForms.IsChecked = false;
                            return;
                        }
                        else
                            canMoveAway = true;
                    }

                    ResetToggleButtons();
                    canGridSelChange = true;
                    rbForms.IsChecked = true;
                    rbTbSource.IsSelected = true;
                    grMainContent.Children.Clear();
                    ManageForms mf = new ManageForms();
                    grMainContent.Children.Add(mf);
                    showAnimationForMainGrid();
                }
            }
        }

        /// <summary>
        /// Same flow for ProvDB, gated by its own UserAccessLevel and opening under the source tab.
        /// </summary>
        private void ProviderDBCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (!loginBO.CheckUserAccess(ProvDB.UserAccessLevel))
            {
                MessageBox.Show("Your don't have rights to access this form");
                rbDbProv.IsChecked = false;
            }
            else
            {
                if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as ProvDB != null)
                    rbDbProv.IsChecked = true;
                else
                {

                    if (!canMoveAway)
                    {
                        MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (res == MessageBoxResult.No)
                        {
                            rbDbProv.IsChecked = false;
                            return;
                        }
                        else
                            canMoveAway = true;
                    }

                    ResetToggleButtons();
                    canGridSelChange = true;
                    rbDbProv.IsChecked = true;
                    rbTbSource.IsSelected = true;
                    grMainContent.Children.Clear();
                    ProvDB pdb = new ProvDB();
                    grMainContent.Children.Add(pdb);
                    showAnimationForMainGrid();
                }
            }
        }


        /// <summary>
        /// Same flow for ColMap, gated by ColMap.UserAccessLevel and opening under the mapping tab.
        /// </summary>
        private void ColumnMappingCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (!loginBO.CheckUserAccess(ColMap.UserAccessLevel))
            {
                MessageBox.Show("Your don't have rights to access this form");
                rbCol.IsChecked = false;
            }
            else
            {
                if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as ColMap != null)
                    rbCol.IsChecked = true;
                else
                {
                    if (!canMoveAway)
                    {
                        MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (res == MessageBoxResult.No)
                        {
                            rbCol.IsChecked = false;
                            return;
                        }
                        else
                            canMoveAway = true;
                    }

                    ResetToggleButtons();
                    canGridSelChange = true;
                    rbCol.IsChecked = true;
                    rbTbMap.IsSelected = true;
                    grMainContent.Children.Clear();
                    ColMap cm = new ColMap();
                    grMainContent.Children.Add(cm);
                    showAnimationForMainGrid();
                }
            }
        }


        /// <summary>
        /// Skips the access check, then follows the same confirm, reset and swap steps for DomMap
        /// under the mapping tab.
        /// </summary>
        private void MasterMappingCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as DomMap != null)
                rbMas.IsChecked = true;
            else
            {
                if (!canMoveAway)
                {
                    MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (res == MessageBoxResult.No)
                    {
                        rbMas.IsChecked = false;
                        return;
                    }
                    else
                        canMoveAway = true;
                }

                ResetToggleButtons();
                canGridSelChange = true;
                rbMas.IsChecked = true;
                rbTbMap.IsSelected = true;
                grMainContent.Children.Clear();
                DomMap dm = new DomMap();
                grMainContent.Children.Add(dm);
                showAnimationForMainGrid();
            }
        }

        /// <summary>
        /// Skips the access check; opens UploadDataFile under the upload tab.
        /// </summary>
        private void UploadFileCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as UploadDataFile != null)
                rbUplFile.IsChecked = true;
            else
            {
                if (!canMoveAway)
                {
                    MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (res == MessageBoxResult.No)
                    {
                        rbUplFile.IsChecked = false;
                        return;
                    }
                    else
                        canMoveAway = true;
                }

                ResetToggleButtons();
                canGridSelChange = true;
                rbUplFile.IsChecked = true;
                rbTbUpload.IsSelected = true;
                grMainContent.Children.Clear();
                UploadDataFile udf = new UploadDataFile();
                grMainContent.Children.Add(udf);
                showAnimationForMainGrid();
            }
        }

        /// <summary>
        /// Skips the access check; opens ValidateMappingForm under the loader tab.
        /// </summary>
        private void ValidateMappingCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as ValidateMappingForm != null)
                rbValidateMap.IsChecked = true;
            else
            {
                if (!canMoveAway)
                {
                    MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (res == MessageBoxResult.No)
                    {
                        rbValidateMap.IsChecked = false;
                        return;
                    }
                    else
                        canMoveAway = true;
                }

                ResetToggleButtons();
                canGridSelChange = true;
                rbValidateMap.IsChecked = true;
                rbTbLoader.IsSelected = true;
                grMainContent.Children.Clear();
                ValidateMappingForm vmf = new ValidateMappingForm();
                grMainContent.Children.Add(vmf);
                showAnimationForMainGrid();
            }
        }

        /// <summary>
        /// Like the validate-mapping handler, opens CreateInstance under the loader tab without an
        /// access check.
        /// </summary>
        private void CreateInstanceCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as CreateInstance != null)
                rbCrIns.IsChecked = true;
            else
            {
                if (!canMoveAway)
                {
                    MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (res == MessageBoxResult.No)
                    {
                        rbCrIns.IsChecked = false;
                        return;
                    }
                    else
                        canMoveAway = true;
                }

                ResetToggleButtons();
                canGridSelChange = true;
                rbCrIns.IsChecked = true;
                rbTbLoader.IsSelected = true;
                grMainContent.Children.Clear();
                CreateInstance vmf = new CreateInstance();
                grMainContent.Children.Add(vmf);
                showAnimationForMainGrid();
            }
        }

        /// <summary>
        /// Opens ViewInstance under the view tab, without an access check.
        /// </summary>
        private void ViewInstanceCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as ViewInstance != null)
                rbViewIns.IsChecked = true;
            else
            {
                if (!canMoveAway)
                {
                    MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (res == MessageBoxResult.No)
                    {
                        rbViewIns.IsChecked = false;
                        return;
                    }
                    else
                        canMoveAway = true;
                }

                ResetToggleButtons();
                canGridSelChange = true;
                rbViewIns.IsChecked = true;
                rbTbView.IsSelected = true;
                grMainContent.Children.Clear();
                ViewInstance vmf = new ViewInstance();
                grMainContent.Children.Add(vmf);
                showAnimationForMainGrid();
            }
        }

        /// <summary>
        /// Opens ExcelAnalyser under the view tab, without an access check.
        /// </summary>
        private void ViewInExcelCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as ExcelAnalyser != null)
                rbViewExcel.IsChecked = true;
            else
            {
                if (!canMoveAway)
                {
                    MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (res == MessageBoxResult.No)
                    {
                        rbViewExcel.IsChecked = false;
                        return;
                    }
                    else
                        canMoveAway = true;
                }

                ResetToggleButtons();
                canGridSelChange = true;
                rbViewExcel.IsChecked = true;
                rbTbView.IsSelected = true;
                grMainContent.Children.Clear();
                ExcelAnalyser vmf = new ExcelAnalyser();
                grMainContent.Children.Add(vmf);
                showAnimationForMainGrid();
            }
        }

        /// <summary>
        /// Gated by FolPat.UserAccessLevel; opens FolPat under the source tab.
        /// </summary>
        private void FolderPathSettingsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (!loginBO.CheckUserAccess(FolPat.UserAccessLevel))
            {
                MessageBox.Show("Your don't have rights to access this form");
                rbFol.IsChecked = false;
            }
            else
            {
                if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as FolPat != null)
                    rbFol.IsChecked = true;
                else
                {
                    if (!canMoveAway)
                    {
                        MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (res == MessageBoxResult.No)
                        {
                            rbFol.IsChecked = false;
                            return;
                        }
                        else
                            canMoveAway = true;
                    }

                    ResetToggleButtons();
                    canGridSelChange = true;
                    rbFol.IsChecked = true;
                    rbTbSource.IsSelected = true;
                    grMainContent.Children.Clear();
                    FolPat fp = new FolPat();
                    grMainContent.Children.Add(fp);
                    showAnimationForMainGrid();
                }
            }
        }

        /// <summary>
        /// Gated by LogView.UserAccessLevel; opens LogView under the settings tab.
        /// </summary>
        private void LogViewerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (!loginBO.CheckUserAccess(LogView.UserAccessLevel))
            {
                MessageBox.Show("Your don't have rights to access this form");
                rbLogVwr.IsChecked = false;
            }
            else
            {
                if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as LogView != null)
                    rbLogVwr.IsChecked = true;
                else
                {
                    if (!canMoveAway)
                    {
                        MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (res == MessageBoxResult.No)
                        {
                            rbLogVwr.IsChecked = false;
                            return;
                        }
                        else
                            canMoveAway = true;
                    }

                    ResetToggleButtons();
                    canGridSelChange = true;
                    rbLogVwr.IsChecked = true;
                    rbTbSettings.IsSelected = true;
                    grMainContent.Children.Clear();
                    LogView lv = new LogView();
                    grMainContent.Children.Add(lv);

                    showAnimationForMainGrid();
                }
            }
        }

        /// <summary>
        /// UserLog here is the alias for BridgeTool.PL.UserControls.UserLog; it opens under the
        /// settings tab without an access check.
        /// </summary>
        private void UserLogCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as UserLog != null)
                rbUserLog.IsChecked = true;
            else
            {
                if (!canMoveAway)
                {
                    MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (res == MessageBoxResult.No)
                    {
                        rbUserLog.IsChecked = false;
                        return;
                    }
                    else
                        canMoveAway = true;
                }

                ResetToggleButtons();
                canGridSelChange = true;
                rbUserLog.IsChecked = true;
                rbTbSettings.IsSelected = true;
                grMainContent.Children.Clear();
                UserLog ful = new UserLog();
                grMainContent.Children.Add(ful);

                showAnimationForMainGrid();
            }
        }

        private void ChangeThemesCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// Gated by UserControls.List.UserAccessLevel; the list control opens under the management
        /// tab.
        /// </summary>
        private void ListOfUserCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (!loginBO.CheckUserAccess(UserControls.List.UserAccessLevel))
            {
                MessageBox.Show("Your don't have rights to access this form");
                rbList.IsChecked = false;
            }
            else
            {
                if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as UserControls.List != null)
                    rbList.IsChecked = true;
                else
                {
                    if (!canMoveAway)
                    {
                        MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (res == MessageBoxResult.No)
                        {
                            rbList.IsChecked = false;
                            return;
                        }
                        else
                            canMoveAway = true;
                    }

                    ResetToggleButtons();
                    canGridSelChange = true;
                    rbList.IsChecked = true;
                    rbTbManagement.IsSelected = true;
                    grMainContent.Children.Clear();
                    UserControls.List l = new UserControls.List();
                    grMainContent.Children.Add(l);

                    showAnimationForMainGrid();
                }
            }
        }

        /// <summary>
        /// Opens MyPrf under the management tab without an access check.
        /// </summary>
        private void MyProfileCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as MyPrf != null)
                rbMyPrf.IsChecked = true;
            else
            {
                if (!canMoveAway)
                {
                    MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (res == MessageBoxResult.No)
                    {
                        rbMyPrf.IsChecked = false;
                        return;
                    }
                    else
                        canMoveAway = true;
                }

                ResetToggleButtons();
                canGridSelChange = true;
                rbMyPrf.IsChecked = true;
                rbTbManagement.IsSelected = true;
                grMainContent.Children.Clear();
                MyPrf mp = new MyPrf();
                grMainContent.Children.Add(mp);

                showAnimationForMainGrid();
            }
        }

        /// <summary>
        /// Opens AbtTool under the about tab without an access check.
        /// </summary>
        private void AboutApplicationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (grMainContent.Children.Count > 0 && grMainContent.Children[0] as AbtTool != null)
                rbAoutApp.IsChecked = true;
            else
            {
                if (!canMoveAway)
                {
                    MessageBoxResult res = MessageBox.Show("Moving away from the screen will not save uncommited changes. Are you sure you want to move away ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (res == MessageBoxResult.No)
                    {
                        rbAoutApp.IsChecked = false;
                        return;
                    }
                    else
                        canMoveAway = true;
                }

                ResetToggleButtons();
                canGridSelChange = true;
                rbAoutApp.IsChecked = true;
                rbTbAbout.IsSelected = true;
                grMainContent.Children.Clear();
                AbtTool abt = new AbtTool();
                grMainContent.Children.Add(abt);
                showAnimationForMainGrid();
            }
        }

        private void AboutBRAROZOCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// Shows a new login window and hides this one instead of closing it, so the Closed
        /// handler, and with it the shutdown and trial bookkeeping, does not run.
        /// </summary>
        private void LogoutApplicationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            login l = new login();
            l.Show();
            this.Hide();
        }


        /// <summary>
        /// Walks every tab, group and control of the ribbon and unchecks each RibbonToggleButton,
        /// so only the toggle the caller checks next remains checked.
        /// </summary>
        void ResetToggleButtons()
        {
            RibbonToggleButton tg;
            foreach (RibbonTab tb in ribbon.Tabs)
                foreach (RibbonGroup rg in tb.Groups)
                    foreach (IRibbonControl rc in rg.Controls)
                    {
                        tg = rc as RibbonToggleButton;
                        if (tg != null)
                            tg.IsChecked = false;
                    }
            // Also resets the message panel: collapses it to 25, hides the list and gives every
            // existing entry an isCurr of 0.7.
            setErr(null);
        }

        void ShowHideGrids(string gridShow)
        {
           
        }

        /// <summary>
        /// A value of zero for showOverlay hides the overlay and re-enables the ribbon and main dock. Any
        /// other value shows the overlay, disables input and starts the spinner. The overlay must
        /// be hidden again, or Closing keeps cancelling any attempt to close the window.
        /// </summary>
        internal static void setLoading(int showOverlay, string txtMsg)
        {
            // The text block is looked up by name inside the overlay grid, because this static
            // method has no instance fields for it.
            TextBlock txtL = grLoad.FindName("txtLoadMsg") as TextBlock;
            
            // Stopped on every call, so a hide leaves the spinner stopped and a show starts it
            // again from the beginning.
            sbLoadAnim.Stop();
            // The message text is set in both branches, so a hide call overwrites it too.
            txtL.Text = txtMsg;

            if (showOverlay == 0)
            {
                dock.IsEnabled = true;
                rbn.IsEnabled = true;
                grLoad.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // Disabling the dock and ribbon blocks input to them while the overlay is shown.
                dock.IsEnabled = false;
                rbn.IsEnabled = false;
                grLoad.Visibility = System.Windows.Visibility.Visible;
                sbLoadAnim.Begin();
            }
            
        }

        /// <summary>
        /// Sets the overlay's txtProgress text without touching visibility, so progress can be
        /// updated while the overlay is already showing.
        /// </summary>
        internal static void setProgress(string progressText)
        {
            (grLoad.FindName("txtProgress") as TextBlock).Text = progressText;
        }

        /// <summary>
        /// Pushes a batch of messages onto the shared list, or with null resets the panel. Each
        /// non-null message is prefixed with the current time, for example "[14:03:07] Saved". The
        /// caller's objects are changed in place: their text gets the prefix and the list passed in
        /// is reversed.
        /// </summary>
        internal static void setErr(List<ErrorDispObj> errMsg)
        {
            if (errMsg != null) {
                for (int i = 0; i < errMsg.Count; i++) {
                    errMsg[i].errMsg = "[" + DateTime.Now.ToString("HH:mm:ss") + "] " + errMsg[i].errMsg;
                }
            }

            ListBox lBox = grErr.FindName("lsBxErrMsg") as ListBox;
            
            sbErr.Stop();
            // The list bound by the previous call is reused, so messages accumulate across calls
            // until Clear sets ItemsSource to null.
            List<ErrorDispObj> l = lBox.ItemsSource as List<ErrorDispObj>;
            if (l == null)
                l = new List<ErrorDispObj>();

            if (errMsg == null)
            {
                lBox.Visibility = Visibility.Hidden;
                foreach (var i in l)
                    i.isCurr = 0.7;
                // Binding null and then the same list forces the ListBox to re-read it, since a
                // plain List<T> raises no change notifications.
                lBox.ItemsSource = null;
                lBox.ItemsSource = l;
                grErr.Height = 25;
                btnSHErr.Content = "Show";
            }
            else
            {
                // Existing entries get an isCurr of 0.6, while the new entries keep whatever value
                // they carry.
                foreach (var i in l)
                    i.isCurr = 0.6;
                // Reversing and then inserting each at index 0 puts the batch on top in its
                // original order. With [A] shown and [B, C] passed, the reversal gives [C, B], and
                // the inserts give [C, A] then [B, C, A].
                errMsg.Reverse();
                foreach (var i in errMsg)
                    l.Insert(0, i);

                lBox.ItemsSource = null;
                lBox.ItemsSource = l;

                // An empty batch still marks older entries and plays the animation, but leaves the
                // list hidden.
                if (errMsg.Count == 0)
                {
                    lBox.Visibility = Visibility.Hidden;
                }
                else
                {
                    lBox.Visibility = Visibility.Visible;
                }

                sbErr.Begin();
            }
        }

        /// <summary>
        /// Must be called after InitializeComponent; it publishes this window's elements to the
        /// static fields and overwrites those of any earlier window.
        /// </summary>
        void SetStaticMembers()
        {
            grErr = stkPnlErr;
            dock = mainDock;
            grLoad = grdLoading;
            rbn = ribbon;
            sbErr = Resources["sbAnimateErrGrid"] as Storyboard;
            sbLoadAnim = loadAnim.Resources["Storyboard"] as Storyboard;
            btnSHErr = btnShowHideError;
        }

        private void Rectangle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Starts a resize drag on the grip. It records the start Y and captures the mouse to
            // the grip so moves keep arriving after the pointer leaves it. It also shows the list
            // and sets the button to "Hide", matching the show/hide handler's state.
            isMouseDown = true;
            mouseInitY = e.GetPosition(this).Y;
            e.MouseDevice.Capture(sender as IInputElement, CaptureMode.Element);
            lsBxErrMsg.Visibility = Visibility.Visible;
            btnShowHideError.Content = "Hide";
        }

        private void Rectangle_MouseUp(object sender, MouseButtonEventArgs e)
        {
            isMouseDown = false;
            // Passing CaptureMode.None releases the mouse capture taken on mouse down.
            e.MouseDevice.Capture(sender as IInputElement, CaptureMode.None);
        }

        private void Rectangle_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                sbErr.Stop();
                // Moving up gives a positive delta (start Y minus current Y), which grows the
                // panel and the list by the same amount, and a change is applied only if the panel
                // stays at least 120 high. With the panel at 120, the start at 500 and the mouse
                // at 480, both heights grow by 20. Moving down to 510 instead would leave 110, so
                // it is ignored.
                if (stkPnlErr.Height + (mouseInitY - e.GetPosition(this).Y) >= 120)
                {
                    stkPnlErr.Height = stkPnlErr.Height + (mouseInitY - e.GetPosition(this).Y);
                    lsBxErrMsg.Height = lsBxErrMsg.Height + (mouseInitY - e.GetPosition(this).Y);
                    // The reference Y advances only when a change is applied, so a rejected
                    // downward move does not shift the baseline.
                    mouseInitY = e.GetPosition(this).Y;
                }
            }
        }

        private void CopyCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Copies only the selected message, time prefix included; nothing happens when no
            // entry is selected.
            if (lsBxErrMsg.SelectedIndex >= 0)
                Clipboard.SetText((lsBxErrMsg.SelectedItem as ErrorDispObj).errMsg);
        }

        private void ribbon_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled and clearing IsMinimized keeps the ribbon expanded after a
            // double-click.
            e.Handled = true;
            ribbon.IsMinimized = false;
        }

        private void ribbon_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Any mouse release on the ribbon expands it again.
            ribbon.IsMinimized = false;
        }

        private void ribbon_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        private void label2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Same as the logout command: shows a new login window and hides this one, so the
            // application keeps running.
            login l = new login();
            l.Show();
            this.Hide();
        }
    }
}
