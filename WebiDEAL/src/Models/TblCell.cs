/*
 * One table cell: id, attrs, style and text are what Tbl.getHtml writes into a td element, while
 * DimCntr and IsAbstract are read by neither the loader nor the renderer.
 */
using System.Web;

namespace WebiDEAL.Models
{
    #region Class
    public class TblCell
    {
        #region Private Fields

        private string _id;
        private string _text;
        private string _attrs;
        private string _style;
        private int _DimCntr;
        private bool _IsAbstract;

        #endregion

        #region Public Pr:operties

        public string id { get { return _id; } set { _id = value; } }
        public string text { get { return _text; } set { _text = value; } }
        public string attrs { get { return _attrs; } set { _attrs = value; } }
        public string style { get { return _style; } set { _style = value; } }
        /// <summary>
        /// Tbl.FunPubSelect never sets these, so loaded cells keep 0 and false.
        /// </summary>
        public int DimCntr { get { return _DimCntr; } set { _DimCntr = value; } }
        public bool IsAbstract { get { return _IsAbstract; } set { _IsAbstract = value; } }
        #endregion
    }
    #endregion
}
