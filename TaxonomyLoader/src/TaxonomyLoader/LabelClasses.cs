using System.Collections.Generic;
using System.Xml;

namespace TaxonomyLoader
{
    /// <summary>
    /// Reads label linkbases into flat concept-to-label pairs.
    /// </summary>
    public class LabelClasses
    {
        const string LinkNs = "http://www.xbrl.org/2003/linkbase";
        const string XlinkNs = "http://www.w3.org/1999/xlink";

        /// <summary>
        /// Each non-empty labelLink becomes one LabelLink. Every arc from a locator to a label
        /// resource of the same link yields one LabelArc with the locator's href and the label's
        /// role, language and text.
        /// </summary>
        public LabelLinkbase ReadLabelLinkbase(string path)
        {
            LabelLinkbase retVal = new LabelLinkbase();
            retVal.LabelLinks = new List<LabelLink>();
            List<Locator> lstLoc = new List<Locator>();
            List<ReferenceArc> lstArc = new List<ReferenceArc>();
            List<KeyValuePair<string, LabelArc>> lstLabel = new List<KeyValuePair<string, LabelArc>>();
            using (XmlReader xtr = XmlReader.Create(path))
            {
                while (xtr.Read())
                {
                    if (xtr.NamespaceURI != LinkNs)
                        continue;
                    if (xtr.NodeType == XmlNodeType.EndElement && xtr.LocalName == "labelLink")
                    {
                        LabelLink ll = new LabelLink();
                        ll.LabArcs = new List<LabelArc>();
                        foreach (ReferenceArc arc in lstArc)
                            foreach (Locator loc in lstLoc.FindAll(l => l.Label == arc.From))
                                foreach (KeyValuePair<string, LabelArc> lbl in lstLabel.FindAll(l => l.Key == arc.To))
                                    ll.LabArcs.Add(new LabelArc { FromHref = loc.Href, Role = lbl.Value.Role, Language = lbl.Value.Language, LabelValue = lbl.Value.LabelValue });
                        retVal.LabelLinks.Add(ll);
                    }
                    if (xtr.NodeType != XmlNodeType.Element)
                        continue;
                    if (xtr.LocalName == "labelLink")
                    {
                        lstLoc = new List<Locator>();
                        lstArc = new List<ReferenceArc>();
                        lstLabel = new List<KeyValuePair<string, LabelArc>>();
                    }
                    else if (xtr.LocalName == "loc")
                        lstLoc.Add(new Locator { Href = xtr.GetAttribute("href", XlinkNs), Label = xtr.GetAttribute("label", XlinkNs) });
                    else if (xtr.LocalName == "labelArc")
                        lstArc.Add(new ReferenceArc { From = xtr.GetAttribute("from", XlinkNs), To = xtr.GetAttribute("to", XlinkNs) });
                    else if (xtr.LocalName == "label")
                    {
                        // A label resource is kept under its own xlink:label until the link is complete.
                        string resLabel = xtr.GetAttribute("label", XlinkNs);
                        LabelArc lbl = new LabelArc { Role = xtr.GetAttribute("role", XlinkNs), Language = xtr.XmlLang };
                        lbl.LabelValue = xtr.ReadString();
                        lstLabel.Add(new KeyValuePair<string, LabelArc>(resLabel, lbl));
                    }
                }
            }
            return retVal;
        }
    }

    /// <summary>
    /// A label linkbase file, together with the schema file that refers to it.
    /// </summary>
    public class LabelLinkbase
    {
        public string FileName { get; set; }
        public string SchemaFileName { get; set; }
        public List<LabelLink> LabelLinks { get; set; }
    }

    /// <summary>
    /// One labelLink with its resolved labels.
    /// </summary>
    public class LabelLink
    {
        public List<LabelArc> LabArcs { get; set; }
    }

    /// <summary>
    /// One label of a concept: the concept's href, the label role, its language and its text.
    /// </summary>
    public class LabelArc
    {
        public string FromHref { get; set; }
        public string Role { get; set; }
        public string Language { get; set; }
        public string LabelValue { get; set; }
    }
}
