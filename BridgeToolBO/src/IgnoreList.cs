/*
 * Holds one pair of column and row strings, stored and returned unchanged with no parsing or
 * checking; MainBlock keeps a list of these.
 */
namespace BridgeTool.BO
{
    public class IgnoreList
    {

        #region Declarations
        string column;
        string row;
        #endregion


        #region Constructor

        /// <summary>
        /// Leaves both values null until a caller sets them.
        /// </summary>
        public IgnoreList()
        {

        }

        #endregion


        #region Properties
        public string Columns
        {

            get
            {
                return column;
            }
            set
            {
                column = value;
            }

        }

        public string Rows
        {
            get
            {
                return row;
            }
            set
            {
                row = value;
            }
        }
        #endregion
    }
}
