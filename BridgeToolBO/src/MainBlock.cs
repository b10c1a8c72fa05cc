namespace BridgeTool.BO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A block of cells bounded by start and end row and column, with the primary elements, ignored
    /// cells, dimension headers and context headers that apply inside it.
    /// </summary>
    public class MainBlock
    {

        #region Declaration

        /// <summary>
        /// Defaults to 0 until set from configuration, so a block whose multiplier is never
        /// assigned carries 0, not 1.
        /// </summary>
        double multiplier;

        /// <summary>
        /// Bounds are kept as strings, unparsed and unchecked, so nothing here ensures start comes
        /// before end.
        /// </summary>
        string strtR;
        string strtC;
        string endR;
        string endC;

        //List containing the list of Primary Elements.
        public List<PrimElement> obj_primaryList = null;

        //List containing the list of Ignore Elements.
        public List<IgnoreList> obj_ignoreList = null;

        //List containing the list of dimension's Header.
        public List<TypeList> obj_DimList = null;

        //List containing the list of  Context's Header.
        public List<TypeList> obj_RowContext = null;

        //Boolean containing the status of MapCode to be obtained from config file or xbrl.
        bool mapCheck;
        #endregion


        #region Constructor

        public MainBlock()
        {
            // All four lists are created here, so they are empty but never null after
            // construction.
            obj_primaryList = new List<PrimElement>();
            obj_ignoreList = new List<IgnoreList>();
            obj_DimList = new List<TypeList>();
            obj_RowContext = new List<TypeList>();
        }

        #endregion

        #region Properties
        /// <summary>
        /// This property gets/sets the Multiplier value determined from config file.
        /// </summary>
        public double Multiplier
        {
            get
            {
                return multiplier;
            }
            set
            {
                multiplier = value;
            }
        }

        /// <summary>
        /// This property gets/sets the startRow value determined from config file.
        /// </summary>
        public string startRow
        {
            get
            {
                return strtR;
            }
            set
            {
                strtR = value;
            }
        }

        /// <summary>
        /// This property gets/sets the startCol value determined from config file.
        /// </summary>
        public string startCol
        {
            get
            {
                return strtC;
            }
            set
            {
                strtC = value;
            }
        }

        /// <summary>
        /// This property gets/sets the endRow value determined from config file.
        /// </summary>
        public string endRow
        {
            get
            {
                return endR;
            }
            set
            {
                endR = value;
            }
        }

        /// <summary>
        /// This property gets/sets the endCol value determined from config file.
        /// </summary>
        public string endCol
        {
            get
            {
                return endC;
            }
            set
            {
                endC = value;
            }
        }

        /// <summary>
        /// This property gets/sets the mapCode value determined from config file.
        /// </summary>
        public bool MapCodeCheck
        {
            get
            {
                return mapCheck;
            }
            set
            {
                mapCheck = value;
            }
        }
        #endregion
    }



    /// <summary>
    /// Variant block used by ExcelSheet; every string starts empty rather than null, while the
    /// three lists start null and must be created before use.
    /// </summary>
    public class ExcelMainBlock
    {

        #region Declaration

        public string PriElePriority = "";
        public string MultiPriority = "";
        public string strType = "";
        /// <summary>
        /// Null until assigned; no constructor creates it.
        /// </summary>
        public List<string> IgnoreList = null;
        public List<ExcelElement> Rows = null;
        public List<ExcelElement> Cols = null;
        public string startrow = "";
        public string headerrow = "";
        public string endsymbol = "";
        public string cols = "";
        public string endsymcol = "";
        public string textProvider = "";
        #endregion
    }

    /// <summary>
    /// One mapped cell with its primary element, position, period and unit; all values stay as
    /// text.
    /// </summary>
    public class ExcelElement
    {
        public string PrimEle = string.Empty;
        /// <summary>
        /// Left null, unlike the other strings, which start empty.
        /// </summary>
        public string Muliplier;

        public string Rowno = "";
        public string Colno = "";
        public string FromDate = "";
        public string Todate = "";
        public string Unit = "";

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<DimensionDomain> Dimdom;
    }

    /// <summary>
    /// Repeats the layout fields of ExcelMainBlock, all starting empty.
    /// </summary>
    public class ExcelElementCol
    {
        #region Declaration
       
        public string startrow = "";
        public string headerrow = "";
        public string endsymbol = "";
        public string cols = "";
        public string endsymcol = "";
        public string textProvider = "";
        #endregion
    }
}
