namespace BridgeTool.BO
{
    /// <summary>
    /// The xbrlData class. 
    /// This will be used for holding the xbrl data while obtaining the maptag.
    /// </summary>
    public class XBRLData
    {
        #region Declaration
        //Column header for xbrl attribute tag.
        string hdr;

        //Value of the attribute tag at corresponding row and column.
        public string[] valArray = null;

        #endregion

        #region Constructor
        public XBRLData()
        {

        }
        #endregion

        #region Properties

        /// <summary>
        /// This property gets/sets the value of Column header  for xbrl attribute tag.
        /// </summary>
        public string Header
        {
            get
            {
                return hdr;
            }
            set
            {
                hdr = value;
            }
        }

        #endregion
    }
}
