using System;
using System.Collections.Generic;
using System.Text;

namespace TaxonomyLoader
{
    /// <summary>
    /// A link:loc of an extended link: the concept href and the label that arcs use for it.
    /// </summary>
    public class Locator
    {
        public string Href { get; set; }
        public string Label { get; set; }

        /// <summary>
        /// Writes one link:loc line per locator, in list order, with no XML escaping.
        /// </summary>
        public static string GetString(List<Locator> locators)
        {
            StringBuilder retVal = new StringBuilder();
            foreach (Locator loc in locators)
            {
                retVal.Append("<link:loc xlink:type=\"locator\" xlink:href=\"" + loc.Href + "\" xlink:label=\"" + loc.Label + "\"/>");
                retVal.Append(Environment.NewLine);
            }
            return retVal.ToString();
        }
    }

    /// <summary>
    /// A link:roleRef of a linkbase: the role URI and the href of its roleType.
    /// </summary>
    public class RoleRef
    {
        public string Href { get; set; }
        public string RoleUri { get; set; }

        /// <summary>
        /// Writes one link:roleRef line per role, in list order, with no XML escaping.
        /// </summary>
        public static string GetString(List<RoleRef> roles)
        {
            StringBuilder retVal = new StringBuilder();
            foreach (RoleRef rf in roles)
            {
                retVal.Append("<link:roleRef roleURI=\"" + rf.RoleUri + "\" xlink:type=\"simple\" xlink:href=\"" + rf.Href + "\"/>");
                retVal.Append(Environment.NewLine);
            }
            return retVal.ToString();
        }
    }

    /// <summary>
    /// A link:arcroleRef of a definition linkbase.
    /// </summary>
    public class ArcRoleRef
    {
        public string ArcroleURI { get; set; }
    }
}
