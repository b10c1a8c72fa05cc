/*
 * Reads an XBRL calculation linkbase file into a CalculationLinkbase, and writes calculation links
 * back out as linkbase XML text. ReadCalculationLinkbase streams the file once and collects each
 * calculationLink's locators and arcs. It then resolves arc labels to locator hrefs and uses
 * GetCalculationArcs and GetCalculationTreeRecursive to turn the flat arc list into trees, each
 * under a synthetic root per top concept. WriteCalculationLinkbase goes the other way: it emits
 * roleRefs, registers each link's role in the caller's RoleType list, and renders locators through
 * CreateLocatorFromCalculationArc and arcs through CalculationArc.GetString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Xml;

namespace TaxonomyLoader
{
    public class CalculationClasses
    {
        /// <summary>
        /// Returns a linkbase whose Roles hold every roleRef and whose CalculationLinks hold one
        /// entry per calculationLink with content, in file order. A self-closing calculationLink
        /// has its role and title read but is never added.
        /// </summary>
        public CalculationLinkbase ReadCalculationLinkbase(string path)
        {

            CalculationLinkbase retVal = new CalculationLinkbase();
            // Both lists exist before reading starts, so a file with no roleRef or calculationLink
            // returns them empty rather than null.
            retVal.CalculationLinks = new List<CalculationLink>();
            retVal.Roles = new List<RoleRef>();
            XmlReader xtr = XmlReader.Create(path);
            while (xtr.Read())
            {
                if (xtr.LocalName == "roleRef" && xtr.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                {
                    RoleRef rfRole = new RoleRef();
                    if (xtr.GetAttribute("href", "http://www.w3.org/1999/xlink") != null)
                        rfRole.Href = xtr.GetAttribute("href", "http://www.w3.org/1999/xlink");
                    if (xtr.GetAttribute("roleURI") != null)
                        rfRole.RoleUri = xtr.GetAttribute("roleURI");
                    retVal.Roles.Add(rfRole);
                }
                else if (xtr.LocalName == "calculationLink" && xtr.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                {
                    CalculationLink cl = new CalculationLink();
                    if (xtr.GetAttribute("role", "http://www.w3.org/1999/xlink") != null)
                        cl.Role = xtr.GetAttribute("role", "http://www.w3.org/1999/xlink");
                    if (xtr.GetAttribute("title", "http://www.w3.org/1999/xlink") != null)
                        cl.Title = xtr.GetAttribute("title", "http://www.w3.org/1999/xlink");
                    // Only a link with content is parsed and added; the reader reaching this
                    // link's closing calculationLink tag is what ends the inner loop.
                    if (!xtr.IsEmptyElement)
                    {
                        // Locators and arcs are gathered fresh for each link, so labels are
                        // resolved only within the link that declares them.
                        List<Locator> lstLoc = new List<Locator>();
                        List<CalculationArc> lstcalculationArc = new List<CalculationArc>();
                        while (xtr.Read())
                        {
                            if (xtr.LocalName == "calculationArc" && xtr.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                            {
                                CalculationArc ca = new CalculationArc();
                                // arcrole, from and to are taken as given, null when absent;
                                // order, priority, show, title and use keep whatever a new
                                // CalculationArc holds unless the attribute is present.
                                ca.ArcRole = xtr.GetAttribute("arcrole", "http://www.w3.org/1999/xlink");
                                ca.FromLabel = xtr.GetAttribute("from", "http://www.w3.org/1999/xlink");
                                ca.ToLabel = xtr.GetAttribute("to", "http://www.w3.org/1999/xlink");
                                // weight is parsed with no null check. An arc without a weight
                                // attribute throws. Numbers are parsed with the invariant culture.
                                ca.Weight = double.Parse(xtr.GetAttribute("weight"), CultureInfo.InvariantCulture);
                                if (xtr.GetAttribute("order") != null)
                                    ca.Order = double.Parse(xtr.GetAttribute("order"), CultureInfo.InvariantCulture);
                                if (xtr.GetAttribute("priority") != null)
                                    ca.Priority = double.Parse(xtr.GetAttribute("priority"), CultureInfo.InvariantCulture);
                                if (xtr.GetAttribute("show", "http://www.w3.org/1999/xlink") != null)
                                    ca.Show = xtr.GetAttribute("show", "http://www.w3.org/1999/xlink");
                                if (xtr.GetAttribute("title", "http://www.w3.org/1999/xlink") != null)
                                    ca.Title = xtr.GetAttribute("title", "http://www.w3.org/1999/xlink");
                                if (xtr.GetAttribute("use") != null)
                                    ca.Use = xtr.GetAttribute("use");

                                lstcalculationArc.Add(ca);
                            }
                            else if (xtr.LocalName == "loc" && xtr.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                            {
                                Locator loc = new Locator();
                                loc.Href = xtr.GetAttribute("href", "http://www.w3.org/1999/xlink");
                                loc.Label = xtr.GetAttribute("label", "http://www.w3.org/1999/xlink");
                                lstLoc.Add(loc);
                            }
                            else if (xtr.LocalName == "calculationLink" && xtr.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                            {
                                break;
                            }
                        }
                        // Resolves each arc's from and to labels to locator hrefs. Because of the
                        // else, one locator fills at most one side, and the scan stops once both
                        // sides are found; a label with no locator leaves that href unset.
                        for (int m = 0; m < lstcalculationArc.Count; m++)
                        {
                            bool FromLFound = false, ToLFound = false;
                            foreach (Locator loc in lstLoc)
                            {
                                if (lstcalculationArc[m].FromLabel == loc.Label)
                                {
                                    lstcalculationArc[m].FromHref = loc.Href; FromLFound = true;
                                }
                                else if (lstcalculationArc[m].ToLabel == loc.Label)
                                {
                                    lstcalculationArc[m].ToHref = loc.Href; ToLFound = true;
                                }
                                if (FromLFound && ToLFound)
                                    break;

                            }

                        }

                        #region Recursive
                        // Ends up with one synthetic arc per distinct top concept; its ToLabel and
                        // ToHref name the concept, and its Children hold the arcs leaving it.
                        List<CalculationArc> lstCalRoot = new List<CalculationArc>();
                        // The empty label asks GetCalculationArcs for root arcs, meaning those
                        // whose from label is not the to label of any arc.
                        List<CalculationArc> lstCa = GetCalculationArcs(ref lstcalculationArc, "");
                        foreach (CalculationArc ca in lstCa)
                        {
                            {
                                // For arcs A→B, A→C and B→D, the roots are A→B and A→C; each
                                // yields a root labelled A, the second is dropped as a repeat, and
                                // the kept root gets children A→B and A→C, with B→D under A→B.
                                CalculationArc caRoot = new CalculationArc();
                                caRoot.ToHref = ca.FromHref;
                                caRoot.ArcRole = ca.ArcRole;
                                caRoot.ToLabel = ca.FromLabel;
                                bool blRepeat = true;
                                // Skips a root whose concept already has a node, so several arcs
                                // leaving the same top concept give a single tree.
                                foreach (CalculationArc lstRepeat in lstCalRoot)
                                {
                                    if (lstRepeat.ToLabel == caRoot.ToLabel)
                                    { blRepeat = false; break; }
                                }
                                if (blRepeat)
                                {
                                    GetCalculationTreeRecursive(ref caRoot, ref lstcalculationArc);
                                    lstCalRoot.Add(caRoot);
                                }

                            }
                        }
                        cl.CalcArcs = lstCalRoot;

                        #endregion
                        retVal.CalculationLinks.Add(cl);
                    }
                }
            }
            xtr.Close();
            return retVal;

        }

        /// <summary>
        /// Fills caArc.Children depth first: each arc leaving caArc.ToLabel is fetched, given its
        /// own subtree by recursion, then appended. ca and lst[i] refer to the same object, so the
        /// children added through ca are the ones stored.
        /// </summary>
        private void GetCalculationTreeRecursive(ref CalculationArc caArc, ref List<CalculationArc> calArcs)
        {
            List<CalculationArc> lst = GetCalculationArcs(ref calArcs, caArc.ToLabel);
            for (int i = 0; i < lst.Count; i++)
            {
                CalculationArc ca = lst[i];
                GetCalculationTreeRecursive(ref ca, ref calArcs);
                caArc.Children.Add(lst[i]);
            }
        }

        /// <summary>
        /// With a non-empty fromLabel, returns every arc leaving that label; with the empty string,
        /// returns every arc whose from label is not the to label of any arc in caArcs. Each match
        /// is added as a new CalculationArc built from the original, and the result is sorted by
        /// CalculationArc's own comparison.
        /// </summary>
        private List<CalculationArc> GetCalculationArcs(ref List<CalculationArc> caArcs, string fromLabel)
        {
            List<CalculationArc> retVal = new List<CalculationArc>();
            foreach (CalculationArc arc in caArcs)
            {
                if (fromLabel == "")
                {
                    bool blroot = true;
                    foreach (CalculationArc caArc in caArcs)
                    {
                        if (caArc.ToLabel == arc.FromLabel)
                        {
                            blroot = false;
                            break;
                        }
                    }
                    if (blroot)
                    {
                        CalculationArc defAr = new CalculationArc(arc);
                        retVal.Add(defAr);
                    }
                }
                else if (arc.FromLabel == fromLabel)
                {
                    CalculationArc defAr = new CalculationArc(arc);
                    retVal.Add(defAr);
                }
            }
            retVal.Sort();
            return retVal;
        }

        /// <summary>
        /// Returns the whole linkbase document as one string. roleTyps is changed in place: a
        /// RoleType matching a link's role gets link:calculationLink added to UsedOn, and a role
        /// with no match gets a new RoleType appended. extSchFilNam is the document part of every
        /// roleRef href.
        /// </summary>
        public static string WriteCalculationLinkbase(ref List<RoleType> roleTyps,List<CalculationLink> CaLinks,string extSchFilNam)
        {

           
            StringBuilder retVal = new StringBuilder();
            retVal.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            retVal.Append("<!--  Calculation Linkbase Generated by Fabrikam iFile Tool  -->");
            retVal.Append("<linkbase xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.xbrl.org/2003/linkbase http://www.xbrl.org/2003/xbrl-linkbase-2003-12-31.xsd\" xmlns=\"http://www.xbrl.org/2003/linkbase\" xmlns:link=\"http://www.xbrl.org/2003/linkbase\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" xmlns:xbrli=\"http://www.xbrl.org/2003/instance\" xmlns:xbrldt=\"http://xbrl.org/2005/xbrldt\" >");
            List<RoleRef> roleList = new List<RoleRef>();
            // Each link's markup is buffered here so that all roleRef elements are written ahead
            // of every calculationLink.
            List<string> lstPreLinks = new List<string>();
            foreach (CalculationLink pret in CaLinks)
            {

                RoleRef rf = new RoleRef();
                rf.RoleUri = pret.Role;
                // The roleRef href points into the extension schema by the link's Title, or by the
                // role's last segment when it has none, matching the Id given to any RoleType
                // created below; a role that already has a RoleType points at that one's Id.
                string rtId = pret.Title ?? pret.Role.Substring(pret.Role.LastIndexOf('/') + 1);
                // For example, a link with no Title and a role ending in /BalanceSheet, written
                // against ext.xsd, gets href ext.xsd#BalanceSheet; if a RoleType with that role
                // already exists, its Id replaces BalanceSheet.
                rf.Href = extSchFilNam + "#" + rtId;
                roleList.Add(rf);
                bool addRoleType = true;
                foreach (RoleType rt in roleTyps)
                {

                    if (rt.RoleUri == rf.RoleUri)
                    {
                        // A role already present gains link:calculationLink in UsedOn each time a
                        // link with that role is written.
                        rt.UsedOn.Add("link:calculationLink");
                        rf.Href = extSchFilNam + "#" + rt.Id;
                        addRoleType = false;
                        break;
                    }
                }
                if (addRoleType)
                {
                    RoleType rt = new RoleType();
                    rt.Id = rtId;
                    rt.RoleUri = rf.RoleUri;
                    rt.Definition = pret.Title;
                    rt.UsedOn.Add("link:calculationLink");
                    roleTyps.Add(rt);
                }
                StringBuilder psblD = new StringBuilder();
                psblD.Append("<link:calculationLink xlink:type=\"extended\" xlink:role=\"" + pret.Role + "\">");
                psblD.Append(Environment.NewLine);
                // Locators are written before the arcs that refer to them by label.
                psblD.Append(Locator.GetString(CreateLocatorFromCalculationArc(pret.CalcArcs)));
                psblD.Append(CalculationArc.GetString(pret.CalcArcs));
                psblD.Append("</link:calculationLink>");
                psblD.Append(Environment.NewLine);
                lstPreLinks.Add(psblD.ToString());
            }
            retVal.Append(RoleRef.GetString(roleList));
            foreach (string psb in lstPreLinks)
            {
                retVal.Append(psb);
            }
            retVal.Append("</linkbase>");
            return retVal.ToString();


        }

        /// <summary>
        /// Gives one locator per distinct label, in the order labels first appear, taking each
        /// arc's from side before its to side; the first href seen for a label wins. For arcs A→B
        /// and A→C the result is A, B, C.
        /// </summary>
        private static List<Locator> CreateLocatorFromCalculationArc(List<CalculationArc> list)
        {
            List<Locator> retVal = new List<Locator>();
            for (int i = 0; i < list.Count; i++)
            {
                CalculationArc dfArc = list[i];
                Locator fromLoc = new Locator() { Href = dfArc.FromHref, Label = dfArc.FromLabel };
                // A true flag here means no locator with this label is in retVal yet, so the
                // locator is added.
                bool locFound = true;
                foreach (Locator loc in retVal)
                {

                    if (loc.Label == fromLoc.Label)
                    {
                        locFound = false;
                        break;
                    }
                }

                if (locFound)
                    retVal.Add(fromLoc);

                Locator toLoc = new Locator() { Href = dfArc.ToHref, Label = dfArc.ToLabel };
                bool toLocFound = true;
                foreach (Locator loc in retVal)
                {
                    if (loc.Label == toLoc.Label)
                    {
                        toLocFound = false;
                        break;
                    }
                }
                if (toLocFound)
                    retVal.Add(toLoc);
            }
            return retVal;
        }
    }
}
