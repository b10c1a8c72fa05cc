/*
 * Constructing an instance loads the form's taxonomy domains through getDomainMapper into the
 * static DimensionList, replacing whatever an earlier construction stored.
 */
namespace BridgeTool.BAL
{
    using BridgeTool.BO;
    using System.Data;

    public class GetTaxonomyElements
    {
        public static DataSet DimensionList = null;

        public GetTaxonomyElements(string FormName)
        {
            BridgeTool.BO.Domain domain = new BridgeTool.BO.Domain(FormName);
            DimensionList = domain.getDomainMapper(FormName);
        }
    }

}
