namespace TaxonomyLoader.Render
{
    /// <summary>
    /// Holds an element name and its id.
    /// </summary>
    public class GetDmoainValue
    {
        public string ElementName = "";
        public string Id = "";
        public GetDmoainValue(string Element, string ID)
        {
            ElementName = Element;
            Id = ID;

        }
    }
}
