namespace BridgeTool.BO
{
    /// <summary>
    /// The Primary Element class. 
    /// This will be used for accessing the primary elements.
    /// </summary>
    public class PrimElement
    {
        #region Declaration

        //Container to store the name of the primary element.
        string id;
        
        //Container to store the column value corresponding to the primary element.
        string col;

        #endregion


        #region Constructor

        public PrimElement()
        {

        }
        #endregion


        #region Properties
        /// <summary>
        /// This property gets/sets the name of the primary element.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// This property gets/sets the column corresponding to the primary element.
        /// </summary>
        public string COL
        {
            get
            {
                return col;
            }
            set
            {
                col = value;
            }
        }


        #endregion
    }
}
