using System.Collections.Generic;

namespace TaxonomyLoader
{
    /// <summary>
    /// Shared instance settings. NamespacesPrefix maps a namespace URI to the prefix written for
    /// it in an instance; while it is null, names are written with their namespace URI instead.
    /// </summary>
    public class InstanceClass
    {
        public static Dictionary<string, string> NamespacesPrefix;
    }

    /// <summary>
    /// One loaded instance document, kept in TaxonomyManaging._Instances.
    /// </summary>
    public class InstanceData
    {
    }

    /// <summary>
    /// One prefix and namespace pair declared in a schema, kept in XsdSchema.XmlPrefNs.
    /// </summary>
    public class PrefNs
    {
    }
}
