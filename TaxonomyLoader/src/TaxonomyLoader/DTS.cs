using System.Collections.Generic;

namespace TaxonomyLoader
{
    /// <summary>
    /// The discoverable taxonomy set: every schema and linkbase loaded from one entry point. The
    /// constructor creates every list, so the loader's workers can add to them straight away.
    /// </summary>
    public class DTS
    {
        public string EntryPath { get; set; }
        public List<XsdSchema> XsdSchemas { get; set; }
        public List<PresentationLinkbase> PresentationLinkbases { get; set; }
        public List<CalculationLinkbase> CalculationLinkbases { get; set; }
        public List<DefinitionLinkbase> DefinitionLinkbases { get; set; }
        public List<LabelLinkbase> LabelLinkbases { get; set; }
        public List<ReferenceLinkbase> ReferenceLinkbases { get; set; }
        public List<ReferenceLinkbaseData> ReferenceLinkbaseData { get; set; }
        public List<LabelLinkbaseData> LabelLinkbaseData { get; set; }
        public List<TupleChildData> TplData { get; set; }

        public DTS()
        {
            XsdSchemas = new List<XsdSchema>();
            PresentationLinkbases = new List<PresentationLinkbase>();
            CalculationLinkbases = new List<CalculationLinkbase>();
            DefinitionLinkbases = new List<DefinitionLinkbase>();
            LabelLinkbases = new List<LabelLinkbase>();
            ReferenceLinkbases = new List<ReferenceLinkbase>();
            ReferenceLinkbaseData = new List<ReferenceLinkbaseData>();
            LabelLinkbaseData = new List<LabelLinkbaseData>();
            TplData = new List<TupleChildData>();
        }
    }
}
