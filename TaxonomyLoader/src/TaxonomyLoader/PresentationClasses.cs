using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace TaxonomyLoader
{
    /// <summary>
    /// Reads presentation linkbases into arc trees.
    /// </summary>
    public class PresentationClasses
    {
        const string LinkNs = "http://www.xbrl.org/2003/linkbase";
        const string XlinkNs = "http://www.w3.org/1999/xlink";

        /// <summary>
        /// Each non-empty presentationLink becomes one PresentationLink. Its PresArcs hold one arc
        /// per top concept, whose To side is that concept, with the arcs below it as Children,
        /// sorted by Order at each level, in the same shape as calculation links.
        /// </summary>
        public PresentationLinkbase ReadPresentationLinkbase(string path)
        {
            PresentationLinkbase retVal = new PresentationLinkbase();
            retVal.PresentationLinks = new List<PresentationLink>();
            retVal.Roles = new List<RoleRef>();
            PresentationLink pl = null;
            List<Locator> lstLoc = new List<Locator>();
            List<PresentationArc> lstArc = new List<PresentationArc>();
            using (XmlReader xtr = XmlReader.Create(path))
            {
                while (xtr.Read())
                {
                    if (xtr.NamespaceURI != LinkNs)
                        continue;
                    if (xtr.NodeType == XmlNodeType.EndElement && xtr.LocalName == "presentationLink")
                    {
                        foreach (PresentationArc arc in lstArc)
                        {
                            arc.FromHref = lstLoc.Where(l => l.Label == arc.FromLabel).Select(l => l.Href).FirstOrDefault();
                            arc.ToHref = lstLoc.Where(l => l.Label == arc.ToLabel).Select(l => l.Href).FirstOrDefault();
                        }
                        pl.PresArcs = new List<PresentationArc>();
                        foreach (PresentationArc arc in lstArc)
                        {
                            if (!lstArc.Any(a => a.ToLabel == arc.FromLabel) && !pl.PresArcs.Any(r => r.ToLabel == arc.FromLabel))
                                pl.PresArcs.Add(new PresentationArc { ToLabel = arc.FromLabel, ToHref = arc.FromHref, Children = GetPresentationArcs(lstArc, arc.FromLabel) });
                        }
                        retVal.PresentationLinks.Add(pl);
                    }
                    if (xtr.NodeType != XmlNodeType.Element)
                        continue;
                    if (xtr.LocalName == "roleRef")
                        retVal.Roles.Add(new RoleRef { Href = xtr.GetAttribute("href", XlinkNs), RoleUri = xtr.GetAttribute("roleURI") });
                    else if (xtr.LocalName == "presentationLink")
                    {
                        pl = new PresentationLink { Role = xtr.GetAttribute("role", XlinkNs), Title = xtr.GetAttribute("title", XlinkNs) };
                        lstLoc = new List<Locator>();
                        lstArc = new List<PresentationArc>();
                    }
                    else if (xtr.LocalName == "loc")
                        lstLoc.Add(new Locator { Href = xtr.GetAttribute("href", XlinkNs), Label = xtr.GetAttribute("label", XlinkNs) });
                    else if (xtr.LocalName == "presentationArc")
                    {
                        PresentationArc pa = new PresentationArc();
                        pa.FromLabel = xtr.GetAttribute("from", XlinkNs);
                        pa.ToLabel = xtr.GetAttribute("to", XlinkNs);
                        pa.PreferredLabel = xtr.GetAttribute("preferredLabel");
                        if (xtr.GetAttribute("order") != null)
                            pa.Order = double.Parse(xtr.GetAttribute("order"), CultureInfo.InvariantCulture);
                        lstArc.Add(pa);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Copies of the arcs from fromLabel, sorted by Order, each with its own subtree.
        /// </summary>
        private List<PresentationArc> GetPresentationArcs(List<PresentationArc> arcs, string fromLabel)
        {
            List<PresentationArc> retVal = arcs.Where(a => a.FromLabel == fromLabel).Select(a => new PresentationArc(a)).OrderBy(a => a.Order).ToList();
            foreach (PresentationArc pa in retVal)
                pa.Children = GetPresentationArcs(arcs, pa.ToLabel);
            return retVal;
        }
    }

    /// <summary>
    /// A presentation linkbase file, together with the schema file that refers to it.
    /// </summary>
    public class PresentationLinkbase
    {
        public string FileName { get; set; }
        public string SchemaFileName { get; set; }
        public List<PresentationLink> PresentationLinks { get; set; }
        public List<RoleRef> Roles { get; set; }
    }

    /// <summary>
    /// One presentationLink: its role and title, and its arc trees.
    /// </summary>
    public class PresentationLink
    {
        public string Role { get; set; }
        public string Title { get; set; }
        public List<PresentationArc> PresArcs { get; set; }
    }

    /// <summary>
    /// A parent-child arc with both sides resolved to hrefs through the locators. Serializable so
    /// it can be stored with GenNode.
    /// </summary>
    [Serializable]
    public class PresentationArc
    {
        public string FromLabel { get; set; }
        public string ToLabel { get; set; }
        public string FromHref { get; set; }
        public string ToHref { get; set; }
        public string PreferredLabel { get; set; }
        public double Order { get; set; }
        public List<PresentationArc> Children { get; set; }

        public PresentationArc()
        {
            Children = new List<PresentationArc>();
        }

        /// <summary>
        /// Copies every value of arc; the copy gets a new, empty Children list of its own.
        /// </summary>
        public PresentationArc(PresentationArc arc)
        {
            FromLabel = arc.FromLabel; ToLabel = arc.ToLabel; FromHref = arc.FromHref; ToHref = arc.ToHref;
            PreferredLabel = arc.PreferredLabel; Order = arc.Order;
            Children = new List<PresentationArc>();
        }
    }
}
