using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace TaxonomyLoader
{
    /// <summary>
    /// Reads definition linkbases, such as the dimensional hypercube, dimension and domain
    /// relationships, into arc trees.
    /// </summary>
    public class DefinitionClasses
    {
        const string LinkNs = "http://www.xbrl.org/2003/linkbase";
        const string XlinkNs = "http://www.w3.org/1999/xlink";

        /// <summary>
        /// Each non-empty definitionLink becomes one DefinitionLink. Its DefArcs hold one arc per
        /// top concept, whose To side is that concept and whose ArcRole is that of the concept's
        /// first arc, with the arcs below it as Children, sorted by Order at each level, in the
        /// same shape as calculation links.
        /// </summary>
        public DefinitionLinkbase ReadDefinitionLinkbase(string path)
        {
            DefinitionLinkbase retVal = new DefinitionLinkbase();
            retVal.DefinitionLinks = new List<DefinitionLink>();
            retVal.Roles = new List<RoleRef>();
            retVal.ArcRoles = new List<ArcRoleRef>();
            DefinitionLink dl = null;
            List<Locator> lstLoc = new List<Locator>();
            List<DefinitionArc> lstArc = new List<DefinitionArc>();
            using (XmlReader xtr = XmlReader.Create(path))
            {
                while (xtr.Read())
                {
                    if (xtr.NamespaceURI != LinkNs)
                        continue;
                    if (xtr.NodeType == XmlNodeType.EndElement && xtr.LocalName == "definitionLink")
                    {
                        foreach (DefinitionArc arc in lstArc)
                        {
                            arc.FromHref = lstLoc.Where(l => l.Label == arc.FromLabel).Select(l => l.Href).FirstOrDefault();
                            arc.ToHref = lstLoc.Where(l => l.Label == arc.ToLabel).Select(l => l.Href).FirstOrDefault();
                        }
                        dl.DefArcs = new List<DefinitionArc>();
                        foreach (DefinitionArc arc in lstArc)
                        {
                            if (!lstArc.Any(a => a.ToLabel == arc.FromLabel) && !dl.DefArcs.Any(r => r.ToLabel == arc.FromLabel))
                                dl.DefArcs.Add(new DefinitionArc { ArcRole = arc.ArcRole, ToLabel = arc.FromLabel, ToHref = arc.FromHref, Children = GetDefinitionArcs(lstArc, arc.FromLabel) });
                        }
                        retVal.DefinitionLinks.Add(dl);
                    }
                    if (xtr.NodeType != XmlNodeType.Element)
                        continue;
                    if (xtr.LocalName == "roleRef")
                        retVal.Roles.Add(new RoleRef { Href = xtr.GetAttribute("href", XlinkNs), RoleUri = xtr.GetAttribute("roleURI") });
                    else if (xtr.LocalName == "arcroleRef")
                        retVal.ArcRoles.Add(new ArcRoleRef { ArcroleURI = xtr.GetAttribute("arcroleURI") });
                    else if (xtr.LocalName == "definitionLink")
                    {
                        dl = new DefinitionLink { Role = xtr.GetAttribute("role", XlinkNs), Title = xtr.GetAttribute("title", XlinkNs) };
                        lstLoc = new List<Locator>();
                        lstArc = new List<DefinitionArc>();
                    }
                    else if (xtr.LocalName == "loc")
                        lstLoc.Add(new Locator { Href = xtr.GetAttribute("href", XlinkNs), Label = xtr.GetAttribute("label", XlinkNs) });
                    else if (xtr.LocalName == "definitionArc")
                    {
                        DefinitionArc da = new DefinitionArc();
                        da.ArcRole = xtr.GetAttribute("arcrole", XlinkNs);
                        da.FromLabel = xtr.GetAttribute("from", XlinkNs);
                        da.ToLabel = xtr.GetAttribute("to", XlinkNs);
                        da.ContextElement = xtr.GetAttribute("contextElement", "http://xbrl.org/2005/xbrldt");
                        if (xtr.GetAttribute("order") != null)
                            da.Order = double.Parse(xtr.GetAttribute("order"), CultureInfo.InvariantCulture);
                        lstArc.Add(da);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Copies of the arcs from fromLabel, sorted by Order, each with its own subtree.
        /// </summary>
        private List<DefinitionArc> GetDefinitionArcs(List<DefinitionArc> arcs, string fromLabel)
        {
            List<DefinitionArc> retVal = arcs.Where(a => a.FromLabel == fromLabel).Select(a => new DefinitionArc(a)).OrderBy(a => a.Order).ToList();
            foreach (DefinitionArc da in retVal)
                da.Children = GetDefinitionArcs(arcs, da.ToLabel);
            return retVal;
        }
    }

    /// <summary>
    /// A definition linkbase file, together with the schema file that refers to it.
    /// </summary>
    public class DefinitionLinkbase
    {
        public string FileName { get; set; }
        public string SchemaFileName { get; set; }
        public List<DefinitionLink> DefinitionLinks { get; set; }
        public List<RoleRef> Roles { get; set; }
        public List<ArcRoleRef> ArcRoles { get; set; }
    }

    /// <summary>
    /// One definitionLink: its role and title, and its arc trees.
    /// </summary>
    public class DefinitionLink
    {
        public string Role { get; set; }
        public string Title { get; set; }
        public List<DefinitionArc> DefArcs { get; set; }
    }

    /// <summary>
    /// A definition arc with both sides resolved to hrefs through the locators. ContextElement is
    /// the xbrldt:contextElement of an all or notAll arc.
    /// </summary>
    public class DefinitionArc
    {
        public string ArcRole { get; set; }
        public string FromLabel { get; set; }
        public string ToLabel { get; set; }
        public string FromHref { get; set; }
        public string ToHref { get; set; }
        public string ContextElement { get; set; }
        public double Order { get; set; }
        public List<DefinitionArc> Children { get; set; }

        public DefinitionArc()
        {
            Children = new List<DefinitionArc>();
        }

        /// <summary>
        /// Copies every value of arc; the copy gets a new, empty Children list of its own.
        /// </summary>
        public DefinitionArc(DefinitionArc arc)
        {
            ArcRole = arc.ArcRole; FromLabel = arc.FromLabel; ToLabel = arc.ToLabel; FromHref = arc.FromHref;
            ToHref = arc.ToHref; ContextElement = arc.ContextElement; Order = arc.Order;
            Children = new List<DefinitionArc>();
        }
    }
}
