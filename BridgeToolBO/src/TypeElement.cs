namespace BridgeTool.BO
{
    /// <summary>
    /// The Element of rows,columns,dimension,context class. 
    /// This will be used for getting the id corresponding to the element.
    /// </summary>
    public class TypeElement
    {
        #region Declaration


        //Container to store the tag
        string tag;


        //Container to store the default Column value.
        string defaultCol;

        //Container to store the primary element.
        string primEle;

        //Container to store the column value for primary element.
        string col;

        //Container to store the value of a cell at particular row and column corresponding to attribute tag.
        string mapC;


        /// <summary>
        /// Column holding the map code; there is no description for it, and like the other fields
        /// it stays null until set.
        /// </summary>
        string mapcodeCOLUMN;
        #endregion


        #region Properties


        /// <summary>
        /// This property gets/sets the value of Tag.
        /// </summary>
        public string Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        /// <summary>
        /// This property gets/sets the defaultCOL value.
        /// </summary>
        public string defaultCOL
        {
            get
            {
                return defaultCol;
            }
            set
            {
                defaultCol = value;
            }
        }

        /// <summary>
        /// This property gets/sets the primElem value.
        /// </summary>
        public string PrimElem
        {
            get
            {
                return primEle;
            }
            set
            {
                primEle = value;
            }
        }

        /// <summary>
        /// This property gets/sets the column corresponding to the primary element.
        /// </summary>
        public string ColPE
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

        /// <summary>
        /// This property gets/sets the value of MapCode.
        /// </summary>
        public string MapCode
        {
            get
            {
                return mapC;
            }
            set
            {
                mapC = value;
            }
        }

        /// <summary>
        /// This property gets/sets the value of MapCodeColumn.
        /// </summary>
        public string MapCodeColumn
        {
            get
            {
                return mapcodeCOLUMN;
            }
            set
            {
                mapcodeCOLUMN = value;
            }
        }
        #endregion
    }
}
