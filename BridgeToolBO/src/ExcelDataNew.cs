namespace BridgeTool.BO
{
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Same shape as ExcelData but holds ExcelSheet entries, which carry ExcelMainBlock blocks
    /// instead of MainBlock.
    /// </summary>
    public class ExcelDataNew
    {
        #region Declaration

        //Object containing the path of Excel.
        string excelPath;
        
        //Object containing the list of sheets Excel.
        public List<BridgeTool.BO.ExcelSheet> sheet = null;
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

        public ExcelDataNew()
        {
            // Replaces the null set at declaration, so the list is never null after construction.
            sheet = new List<BridgeTool.BO.ExcelSheet>();
        }
    }
}
