using System.Collections.Generic;

namespace TaxonomyLoader
{
    /// <summary>
    /// Label arcs grouped by the schema file their from-hrefs point into; lookups match
    /// xsdFileName against the part of an href before '#'.
    /// </summary>
    public class LabelLinkbaseData
    {
        public string xsdFileName { get; set; }
        public List<LabelArc> LabelArcs { get; set; }
    }
}
