/*
 * Carries the reporting status text and a revised flag that the task creation page shows for a
 * report.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace WebiDEAL.Models
{
    /// <summary>
    /// MetaData Model for Reporting Status and Revision status for the task creation page
    /// </summary>
    public class ClsMetaData
    {
        /// <summary>
        /// Property for capturing Current Status(New, Snoozed, In Progress, Revised) - To be displayed in task creation page
        /// </summary>
        public string PropPubStrReportingStatus { get; set; }

        /// <summary>
        /// This class only carries the flag; callers set and read it.
        /// </summary>
        public bool PropPubBoolIsRevised { get; set; }
    }
}
