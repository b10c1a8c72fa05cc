/*
 * Loads one table layout for a return and PreLnkBaseId from an XML file into a Tbl holding TblRow
 * objects that hold TblCell objects, and renders such a tree as an HTML table string. The path is
 * RepositoryPath plus XmlDataBasePath, the return id, "//", then the PreLnkBaseId and ".xml". Only
 * direct Tr children of the root and Tc children of each Tr are read, in document order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.IO;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    #region Class
    public class Tbl
    {
        #region Private Fields

        private string _id;
        private string _attrs;
        private string _style;
        private List<TblRow> _LstTblRows;

        #endregion

        #region Public Pr:operties

        public string id { get { return _id; } set { _id = value; } }
        public string attrs { get { return _attrs; } set { _attrs = value; } }
        public string style { get { return _style; } set { _style = value; } }
        public List<TblRow> LstTblRows { get { return _LstTblRows; } set { _LstTblRows = value; } }
        #endregion

        #region Public Constructors

        public Tbl()
        {
            // getHtml reads LstTblRows.Count, so the list starts empty here and must not be
            // replaced with null.
            LstTblRows = new List<TblRow>();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Builds and returns a new Tbl without changing the instance it is called on; a missing
        /// file yields null. The root, each Tr and each Tc must carry every attribute read below,
        /// or Value on the missing one throws NullReferenceException.
        /// </summary>
        public Tbl FunPubSelect(int ParamIntReturnId, int ParamIntPreLnkBaseId)
        {
            if (File.Exists(System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + @"//" + ParamIntPreLnkBaseId + ".xml"))
            {
                var doc = XDocument.Load(System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId +  @"//" + ParamIntPreLnkBaseId + ".xml");
                var TR = new Tbl();
                TR.id = doc.Root.Attribute("id").Value;
                TR.attrs = doc.Root.Attribute("attrs").Value;
                TR.style = doc.Root.Attribute("style").Value;
                foreach (var item in doc.Root.Elements("Tr"))
                {
                    TblRow Trow = new TblRow();
                    Trow.id = item.Attribute("id").Value;
                    Trow.attrs = item.Attribute("attrs").Value;
                    Trow.style = item.Attribute("style").Value;
                    foreach (var itemTc in item.Elements("Tc"))
                    {
                        TblCell TblCel = new TblCell();
                        TblCel.id = itemTc.Attribute("id").Value;
                        TblCel.attrs = itemTc.Attribute("attrs").Value;
                        TblCel.style = itemTc.Attribute("style").Value;
                        TblCel.text = itemTc.Attribute("text").Value;
                        Trow.LstTblCells.Add(TblCel);
                    }
                    TR.LstTblRows.Add(Trow);
                }
                return TR;
            }
            else
                return null;
        }
        public string getHtml()
        {
            StringBuilder objStringBuilder = new StringBuilder();
            // attrs is written verbatim between the id and style attributes, so it must already be
            // attribute markup; a null value adds nothing.
            objStringBuilder.Append("<table id='" + id + "' "+attrs+" style='" + style + "'>");

            // With no rows the result is just the opening and closing table tags.
            for (int i = 0; i < LstTblRows.Count; i++)
            {
                objStringBuilder.Append("<tr id='" + LstTblRows[i].id + "' "+LstTblRows[i].attrs+" style='" + LstTblRows[i].style + "'>");
                
                for (int v = 0; v < LstTblRows[i].LstTblCells.Count; v++)
                {
                    
                    // Cell text is inserted without encoding, so any markup in it becomes part of
                    // the HTML. A cell with id c1, empty attrs and style, and text 5 gives <td
                    // id='c1'  style=''>5</td>.
                    objStringBuilder.Append("<td id='" + LstTblRows[i].LstTblCells[v].id + "' "+LstTblRows[i].LstTblCells[v].attrs+" style='" + LstTblRows[i].LstTblCells[v].style + "'>" + LstTblRows[i].LstTblCells[v].text + "</td>");
                }
                objStringBuilder.Append("</tr>");
            }
            objStringBuilder.Append("</table>");

            return objStringBuilder.ToString();
        }
        #endregion
    }
    #endregion
}
