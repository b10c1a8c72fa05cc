/*
 * Holds two parallel lists of start and end dates, both empty after construction.
 */
using System;
using System.Collections.Generic;
namespace BridgeTool.BAL
{
    public class OperationDate
    {
        public List<DateTime> fromDate;
        public List<DateTime> toDate;
        public OperationDate(int a)
        {
            fromDate = new List<DateTime>();
            toDate = new List<DateTime>();
        }
    }
}
