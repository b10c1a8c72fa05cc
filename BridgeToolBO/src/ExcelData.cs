namespace BridgeTool.BO
{
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Holds the configured sheets of one workbook; the list is created empty in the constructor,
    /// so callers can add sheets without a null check.
    /// </summary>
    public class ExcelData
    {
        #region Declaration

        //Object containing the path of Excel.
        string excelPath;
        
        //Object containing the list of sheets Excel.
        public List<BridgeTool.BO.Sheet> sheet = null;
        #endregion

        #region Properties

        /// <summary>
        /// This property sets/gets the Excel File path.
        /// </summary>
        private string ExcelPath
        {
            get
            {
                return excelPath;
            }

            set
            {
                excelPath = value;
            }
        }
        #endregion

        public ExcelData()
        {
            // Replaces the null set at declaration, so the list is never null after construction.
            sheet = new List<BridgeTool.BO.Sheet>();
        }
    }
}
