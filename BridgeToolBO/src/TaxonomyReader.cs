
/*
 * Declares an empty TaxonomyReader class whose constructor does nothing.
 */
namespace BridgeTool.BO
{
    public class TaxonomyReader
    {
        public TaxonomyReader()
        {

        }
    }
}
