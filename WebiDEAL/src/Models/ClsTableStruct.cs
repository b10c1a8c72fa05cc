using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// A query result as the extract page's grid shows it: column names and rows of text.
    /// </summary>
    public class ClsTableStruct
    {
        public List<string> PropPubLstColumns { get; set; } = new List<string>();
        public List<List<string>> PropPubLstRows { get; set; } = new List<List<string>>();

        public ClsTableStruct FunPubAllGetTblStructData(DataTable ParamDtResult)
        {
            return new ClsTableStruct
            {
                PropPubLstColumns = ParamDtResult.Columns.Cast<DataColumn>().Select(Col => Col.ColumnName).ToList(),
                PropPubLstRows = ParamDtResult.Rows.Cast<DataRow>().Select(Row => Row.ItemArray.Select(Val => Val.ToString()).ToList()).ToList()
            };
        }
    }
}
