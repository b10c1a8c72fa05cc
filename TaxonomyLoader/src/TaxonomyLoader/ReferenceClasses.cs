/*
 * Reads an XBRL reference linkbase into a flat list of Reference objects, each pairing a concept
 * href with one reference node. One streaming pass handles each referenceLink in turn: its
 * locators, referenceArcs and reference elements are gathered into lists, joined by label, and
 * then cleared before the next link.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TaxonomyLoader
{
    class ReferenceClasses
    {
        /// <summary>
        /// Locators, arcs and reference nodes are joined within each referenceLink element,
        /// so labels repeated across links pair only items from the same link.
        /// </summary>
        public ReferenceLinkbase ReadReferenceLinkbase(string path)
        {
            ReferenceLinkbase retVal = new ReferenceLinkbase();
            retVal.References = new List<Reference>();
            XmlReader xtr = XmlReader.Create(path);
            // Reused for every link and emptied at the end of each one.
            List<ReferenceArc> lstRfArc = new List<ReferenceArc>();
            List<ReferenceNode> lstRfNode = new List<ReferenceNode>();
            List<Locator> lstLoc = new List<Locator>();
            while (xtr.Read())
            {
                if (xtr.LocalName == "referenceLink" && xtr.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                {
                    // Runs until the referenceLink end tag, which the reader reports with the same
                    // LocalName and namespace.
                    while (xtr.Read())
                    {
                        if (xtr.LocalName == "referenceArc" && xtr.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                        {
                            ReferenceArc rfArc = new ReferenceArc();
                            rfArc.ArcRole = xtr.GetAttribute("arcrole");
                            rfArc.From = xtr.GetAttribute("from", "http://www.w3.org/1999/xlink");
                            rfArc.To = xtr.GetAttribute("to", "http://www.w3.org/1999/xlink");
                            lstRfArc.Add(rfArc);
                        }
                        else if (xtr.LocalName == "loc" && xtr.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                        {
                            Locator loc = new Locator();
                            loc.Href = xtr.GetAttribute("href", "http://www.w3.org/1999/xlink");
                            loc.Label = xtr.GetAttribute("label", "http://www.w3.org/1999/xlink");
                            lstLoc.Add(loc);
                        }

                        else if (xtr.LocalName == "reference" && xtr.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                        {
                            ReferenceNode rfNode = new ReferenceNode();
                            rfNode.Role = xtr.GetAttribute("role", "http://www.w3.org/1999/xlink");
                            rfNode.Label = xtr.GetAttribute("label", "http://www.w3.org/1999/xlink");
                            // Reads the reference's parts until its own end tag. Parts are matched
                            // by local name alone, in any namespace; a part that appears twice
                            // keeps its last value, and unlisted parts are passed over.
                            while (xtr.Read())
                            {

                                if (xtr.LocalName == "Publisher")
                                    rfNode.Publisher = xtr.ReadString();
                                else if (xtr.LocalName == "Name")
                                    rfNode.Name = xtr.ReadString();
                                else if (xtr.LocalName == "Number")
                                    rfNode.Number = xtr.ReadString();
                                else if (xtr.LocalName == "IssueDate")
                                    rfNode.IssueDate = xtr.ReadString();
                                else if (xtr.LocalName == "Chapter")
                                    rfNode.Chapter = xtr.ReadString();
                                else if (xtr.LocalName == "Article")
                                    rfNode.Article = xtr.ReadString();
                                else if (xtr.LocalName == "Note")
                                    rfNode.Note = xtr.ReadString();
                                else if (xtr.LocalName == "Section")
                                    rfNode.Section = xtr.ReadString();
                                else if (xtr.LocalName == "Subsection")
                                    rfNode.SubSection = xtr.ReadString();
                                else if (xtr.LocalName == "Paragraph")
                                    rfNode.Paragraph = xtr.ReadString();
                                else if (xtr.LocalName == "Subparagraph")
                                    rfNode.SubParagraph = xtr.ReadString();
                                else if (xtr.LocalName == "Clause")
                                    rfNode.Clause = xtr.ReadString();
                                else if (xtr.LocalName == "Subclause")
                                    rfNode.SubClause = xtr.ReadString();
                                else if (xtr.LocalName == "reference" && xtr.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                                {
                                    break;

                                }


                            }
                            // The node is added even when none of its parts were recognised.
                            lstRfNode.Add(rfNode);

                        }

                        else if (xtr.LocalName == "referenceLink" && xtr.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                        {
                            break;
                        }

                    }
                    // Every locator is paired with every arc starting at its label, and each such
                    // arc with every node whose label is the arc's to label. A locator L1 for href
                    // X, an arc L1→R1 and two nodes labelled R1 give two References for X; a
                    // locator with no arc gives none.
                    foreach (Locator loc in lstLoc)
                    {
                        foreach (ReferenceArc rfArc in lstRfArc)
                        {
                            if (rfArc.From == loc.Label)
                            {
                                foreach (ReferenceNode rfn in lstRfNode)
                                {
                                    if (rfArc.To == rfn.Label)
                                    {
                                        Reference rf = new Reference();
                                        rf.Hrefs = loc.Href;
                                        rf.RfNode = rfn;
                                        retVal.References.Add(rf);
                                    }

                                }
                            }
                        }


                    }
                    lstLoc.Clear();
                    lstRfArc.Clear();
                    lstRfNode.Clear();
                }

            }
            return retVal;
        }
    }
}
