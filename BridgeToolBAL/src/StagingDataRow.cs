/*
 * One row of staged values: a primary element, its DimensionDomain list, a date range, scale,
 * unit, value text and row id. Only Dimdom starts non-null, as an empty list.
 */
using System.Collections.Generic;
using BridgeTool.BO;
namespace BridgeTool.BAL
{
    public class StagingDataRow
    {
        public string PrimaryElement;
        public List<DimensionDomain> Dimdom;
        public string FromDate;
        public string ToDate;
        public decimal Scale;
        public string Unit;
        public string ActVal;

        public double rowid;

        public StagingDataRow()
        {
            Dimdom = new List<DimensionDomain>();
        }
    }
}
