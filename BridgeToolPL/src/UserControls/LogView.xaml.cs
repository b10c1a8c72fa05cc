/*
 * Shows stored error records in grid dgErrLs: the constructor reads them once, binds and sorts
 * them, and each resize refits the grid's height.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using BridgeTool.BAL;
using BridgeTool.BO;

namespace BridgeTool.PL.UserControls
{
    public partial class LogView : UserControl
    {
        /// <summary>
        /// Public and static, so one value is shared by every LogView and can be changed from any
        /// code.
        /// </summary>
        public static string UserAccessLevel = "Admin";

        public LogView()
        {
            InitializeComponent();

            BridgeTool.BO.ErrorDetails err = new BridgeTool.BO.ErrorDetails();
            
            System.Collections.Generic.List<ErrorDetailsBO> ErrorLog = err.ReadErrorDetails();

            dgErrLs.ItemsSource = ErrorLog;

            // The sort description orders the grid's view by ErrTime, latest first, without
            // reordering the underlying list.
            dgErrLs.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("ErrTime", System.ComponentModel.ListSortDirection.Descending)); 
          
        }       
      
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Leaves 100 units of the view's height outside the grid; a view under 100 high gives
            // the grid a height of zero.
            dgErrLs.Height = System.Math.Max(0, ActualHeight - 100);
        }
    }
}
