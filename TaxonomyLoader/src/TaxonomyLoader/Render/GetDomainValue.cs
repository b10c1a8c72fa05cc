/*
 * Pairs an element name with an id; both start empty and are set by the constructor.
 */
namespace TaxonomyLoader.Render
{
    public class GetDomainValue
    {
        public string ElementName = "";
        public string Id = "";
        public GetDomainValue(string Element, string ID)
        {
            ElementName = Element;
            Id = ID;

        }
    }
}
