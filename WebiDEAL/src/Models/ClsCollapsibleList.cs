/*
 * Builds a two-level tree of table names and their column names from a database connection's
 * schema, for display as a collapsible list.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using CommonClass;

namespace WebiDEAL.Models
{
    /// <summary>
    /// The tables of a provider's database with their columns, as a tree for Html.CollapsibleList.
    /// </summary>
    public class ClsCollapsibleList
    {
        public string PropPubStrName { get; set; }
        public IEnumerable<ClsCollapsibleList> PropPubEnChildren { get; set; }

        public IEnumerable<ClsCollapsibleList> FunAllT(string ParamStrProviderId)
        {
            // The provider id must parse as an integer.
            using (DbConnection Conn = new ClsSqlQuerys().FunPubGetConnection(int.Parse(ParamStrProviderId)))
            {
                Conn.Open();
                // The Columns schema has one row per column. Rows are grouped by table and the
                // tables sorted by name, while columns keep the order the schema gives.
                DataTable DtColumns = Conn.GetSchema("Columns");
                return (from Col in DtColumns.AsEnumerable()
                        group Col by Col["TABLE_NAME"].ToString() into Tbl
                        orderby Tbl.Key
                        select new ClsCollapsibleList
                        {
                            // Column leaves get an empty child list rather than null. Both lists
                            // are built with ToList before the using block disposes the
                            // connection.
                            PropPubStrName = Tbl.Key,
                            PropPubEnChildren = Tbl.Select(Col => new ClsCollapsibleList { PropPubStrName = Col["COLUMN_NAME"].ToString(), PropPubEnChildren = new List<ClsCollapsibleList>() }).ToList()
                        }).ToList();
            }
        }
    }
}
