/*
 * Pairs a sheet name with a list of blocks; Sheet holds MainBlock entries and ExcelSheet holds
 * ExcelMainBlock entries, and ExcelData and ExcelDataNew keep lists of each.
 */
namespace BridgeTool.BO
{
    using System.Collections.Generic;

    public class Sheet
    {
        //List containing the list of Main Block.
        public List<MainBlock> mainBlock = new List<MainBlock>();
        string nm;
        public string name
        {
            get
            {
                return nm;
            }
            set
            {
                nm = value;
            }
        }
        /// <summary>
        /// Assigns a fresh empty list over the one from the field initializer; the name stays null
        /// until set.
        /// </summary>
        public Sheet()
        {
            mainBlock = new List<MainBlock>();
        }
    }

    public class ExcelSheet
    {
        //List containing the list of Main Block.
        public List<ExcelMainBlock> mainBlock = new List<ExcelMainBlock>();
        string nm;
        public string name
        {
            get
            {
                return nm;
            }
            set
            {
                nm = value;
            }
        }
        public ExcelSheet()
        {
            mainBlock = new List<ExcelMainBlock>();
        }
    }
}
