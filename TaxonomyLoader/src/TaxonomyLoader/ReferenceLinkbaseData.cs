/*
 * Pairs a schema file name with the references that GetReferenceDetailByHref searches for that
 * file.
 */
using System.Collections.Generic;

namespace TaxonomyLoader
{
    public class ReferenceLinkbaseData
    {
        public string xsdFile { get; set; }
        public List<Reference> References { get; set; }
    }
}
