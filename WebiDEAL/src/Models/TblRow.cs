/*
 * One table row holding its cells in render order, with the id, attrs and style that Tbl.getHtml
 * writes into the tr element.
 */
using System.Collections.Generic;
using System.Web;

namespace WebiDEAL.Models
{
    #region Class
    public class TblRow
    {
        #region Private Fields

        private string _id;
        private string _attrs;
        private string _style;
        private List<TblCell> _LstTblCells;

        #endregion

        #region Public Pr:operties

        public string id { get { return _id; } set { _id = value; } }
        public string  attrs { get { return _attrs; } set { _attrs = value; } }
        public string style { get { return _style; } set { _style = value; } }
        public List<TblCell> LstTblCells { get { return _LstTblCells; } set { _LstTblCells = value; } }
        #endregion

        #region Public Constructors

        public TblRow()
        {
            // Created empty so the loader can add cells at once; getHtml reads its Count, so it
            // must never be set to null.
            LstTblCells = new List<TblCell>();
        }

        #endregion

    }
    #endregion
}
