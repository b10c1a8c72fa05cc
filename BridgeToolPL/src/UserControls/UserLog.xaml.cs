/*
 * Shows logged error records in a grid sorted by ErrTime, newest first. On load it reads records
 * with ReadErrorDetails("Select", "", "") and fills the filter combo from the "ErrorType" master
 * list. btnShow_Click queries again with the combo's displayed text and, when both date pickers
 * hold a date, a from/to range formatted as dd-MM-yyyy. The date pickers rewrite their own text as
 * dd-MMM-yyyy when a date is picked, which is display only; the query uses SelectedDate.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using BridgeTool.BO;
using System.ComponentModel;

namespace BridgeTool.PL.UserControls
{
    /// <summary>
    /// Interaction logic for userlog.xaml
    /// </summary>
    public partial class UserLog
    {
        /// <summary>
        /// Holds the master list; only its second table (index 1) is read.
        /// </summary>
        DataSet errListDS = null;
        public UserLog()
        {

            InitializeComponent();
            ErrorDetails eDet = new ErrorDetails();
            List<ErrorDetailsBO> eObjList = eDet.ReadErrorDetails("Select", "", "");
            fillSortList();
            dgErrLs.ItemsSource = eObjList;
            dgErrLs.Items.SortDescriptions.Add(new SortDescription("ErrTime",
                        ListSortDirection.Descending));
            
        }

        void fillSortList()
        {
            try
            {
                errListDS = new MasterList().getMasterList("ErrorType");
                // Column 0 of each row becomes a combo entry; if loading fails the error is only
                // logged and the combo stays empty or partly filled.
                foreach (DataRowView drv in errListDS.Tables[1].DefaultView)
                {
                    cmbSort.Items.Add(drv[0].ToString());
                }
            }
            catch (Exception ex)
            {
                ErrorLog errLog = new ErrorLog();
                errLog.Save(ex);
            }
        }

        private void dtSelectedDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dtSelectedDate.SelectedDate.HasValue)
            {
                // Keeps only the text before the first space of the formatted date.
                dtSelectedDate.Text = string.Format("{0:dd-MMM-yyyy}", dtSelectedDate.SelectedDate.Value).Split(' ')[0];
            }
        }
        private void dtSelectedDate1_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dtSelectedDate1.SelectedDate.HasValue)
            {
                dtSelectedDate1.Text = string.Format("{0:dd-MMM-yyyy}", dtSelectedDate1.SelectedDate.Value).Split(' ')[0];
            }
        }

        private void btnShow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string selText = cmbSort.SelectionBoxItem.ToString();
                string toDate = "";
                string fromDate = "";
                // A range is sent only when both dates are set; with one or none, both strings
                // stay empty, so a single date is ignored.
                if (dtSelectedDate.SelectedDate.HasValue &&
                    dtSelectedDate1.SelectedDate.HasValue)
                {
                    // dtSelectedDate1 supplies the end of the range and dtSelectedDate the start.
                    toDate = string.Format("{0:dd-MM-yyyy}", dtSelectedDate1.SelectedDate.Value).Split(' ')[0];
                    fromDate = string.Format("{0:dd-MM-yyyy}", dtSelectedDate.SelectedDate.Value).Split(' ')[0];
                }
                ErrorDetails eDet = new ErrorDetails();
                List<ErrorDetailsBO> eObjList = eDet.ReadErrorDetails(selText, fromDate, toDate);
                dgErrLs.ItemsSource = eObjList;
                dgErrLs.Items.SortDescriptions.Add(new SortDescription("ErrTime",
                        ListSortDirection.Descending));
            }
            catch (Exception ex)
            {
                ErrorLog errLog = new ErrorLog();
                errLog.Save(ex);
            }
        }

        private void cmbSort_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
         
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Leaves 140 pixels for the other controls; Math.Max keeps the height at zero or
            // above.
            dgErrLs.Height = Math.Max(0, this.ActualHeight - 140);
        }


    }
}
