/*
 * Answers lookups against one loaded taxonomy held in the static _DTS: schemas and their elements
 * and role types, label, reference, presentation, calculation and definition linkbases, tuple data
 * and the entry point's imports. Every search is a linear scan that matches on file names, ids,
 * target namespaces, role URIs or hrefs of the form "file#id", and the first match is returned.
 * Hrefs built here and hrefs passed in use that same "file#id" form, so results from one method
 * can be fed to another. Trees of presentation, calculation and definition arcs are searched
 * depth-first through each arc's Children by private recursive helpers. The static fields are
 * shared by all instances, so _DTS must be loaded and language set before these methods are
 * called.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.Data;

namespace TaxonomyLoader
{
    public class TaxonomyManaging
    {
        /// <summary>
        /// Static, so one loaded DTS is shared by every instance. The lookup methods read it
        /// without a null check, so it must be assigned before any of them runs.
        /// </summary>
        public static DTS _DTS;
        public static List<InstanceData> _Instances;

        /// <summary>
        /// Label language filter applied by GetLabelArcs and both GetLabelValue methods. Because it
        /// is static, changing it affects labels returned by every instance.
        /// </summary>
        public static string language = "en";

        /// <summary>
        /// One extended link as GetExtendedLinks reports it: its role URI and the title resolved
        /// for display.
        /// </summary>
        public class ExtendedLink
        {
            public string RoleUri { get; set; }
            public string Title { get; set; }
        }

        // Methods

        #region Schemas, Elements

        // Get List of Schema FileNames
        public List<string> GetSchemaFileNames(bool forElementList)
        {
            List<string> fileNames = new List<string>();

            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                // When forElementList is true, schemas that declare no elements are skipped.
                // Otherwise every schema file name is listed.
                if (forElementList)
                {
                    if (sch.Elements.Count > 0)
                        fileNames.Add(sch.FileName);
                }
                else
                    fileNames.Add(sch.FileName);
            }

            // Sorted with the default string comparer, so the order does not depend on the order
            // in which schemas were loaded.
            fileNames.Sort();

            return fileNames;
        }

        // Get all Elements for given Schema
        public List<XsdElement> GetSchemaElements(string schemaName)
        {
            List<XsdElement> allElements = new List<XsdElement>();

            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                // A non-empty name takes the elements of the first schema with that file name and
                // stops. If no schema has that name, the result is empty.
                if (schemaName != "")
                {
                    if (sch.FileName == schemaName)
                    {
                        allElements.AddRange(sch.Elements);

                        break;
                    }
                }

                // An empty name collects the elements of all schemas together.
                if (schemaName == "")
                {
                    allElements.AddRange(sch.Elements);
                }
            }

            // Ordered by element Name. OrderBy is stable, so elements with equal names keep their
            // schema order.
            List<XsdElement> elements = allElements.OrderBy(xsdel => xsdel.Name).ToList();

            return elements;
        }

        /// <summary>
        /// Builds "file#id" for the element called name in a schema whose target namespace is
        /// trgtNs. For example, schema "a.xsd" with element Id "a_X" gives "a.xsd#a_X". Returns
        /// null when nothing matches, whereas GetHrefByPrefixName returns "".
        /// </summary>
        public string GetHrefByPrefixNameForTuple(string trgtNs, string name)
        {
            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                if (trgtNs == sch.TargetNamespace)
                {
                    foreach (XsdElement el in sch.Elements)
                    {
                        if (el.Name == name)
                            return sch.FileName + "#" + el.Id;
                    }
                }
            }

            return null;
        }
        public XsdElement GetElementDetailByHref(string elHref)
        {
            // elHref is expected as "file#id". The id part (index 1) is read only after the file
            // part has matched a schema, and the first element with that Id is returned.
            string[] hrefParts = elHref.Split(new char[] { '#' });

            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                if (sch.FileName == hrefParts[0])
                {
                    foreach (XsdElement el in sch.Elements)
                    {
                        if (el.Id == hrefParts[1])
                            return el;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as the one-argument overload, but it also hands back the matching schema's
        /// target namespace through ns. When nothing matches, ns is left unchanged.
        /// </summary>
        public XsdElement GetElementDetailByHref(string elHref, ref string ns)
        {
            string[] hrefParts = elHref.Split(new char[] { '#' });

            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                if (sch.FileName == hrefParts[0])
                {
                    foreach (XsdElement el in sch.Elements)
                    {
                        if (el.Id == hrefParts[1])
                        {
                            ns = sch.TargetNamespace;
                            return el;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as GetHrefByPrefixNameForTuple, but "" is returned when nothing matches.
        /// SetIdAndHrefForTupleInstance therefore stores "" rather than null for unknown elements.
        /// </summary>
        public string GetHrefByPrefixName(string trgtNs, string name)
        {
            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                if (trgtNs == sch.TargetNamespace)
                {
                    foreach (XsdElement el in sch.Elements)
                    {
                        if (el.Name == name)
                            return sch.FileName + "#" + el.Id;
                    }
                }
            }

            return "";
        }

        #endregion

        #region References

        // get details for a reference data
        public ReferenceNode GetReferenceDetailByHref(string elHref)
        {
            // The file part picks the ReferenceLinkbaseData whose xsdFile matches. Within it, the
            // id part is compared with the fragment after '#' of each reference's Hrefs.
            string[] hrefParts = elHref.Split(new char[] { '#' });

            foreach (ReferenceLinkbaseData refData in _DTS.ReferenceLinkbaseData)
            {
                if (refData.xsdFile == hrefParts[0])
                {
                    foreach (Reference reference in refData.References)
                    {
                        string id = reference.Hrefs;
                        // Only the fragment is compared, because the file has already been matched
                        // through refData.xsdFile. Each Hrefs value must contain '#' for index 1
                        // to exist.
                        if (id.Split(new char[] { '#' })[1].ToString() == hrefParts[1])
                            return reference.RfNode;
                    }
                }
            }

            return null;
        }
        #endregion

        #region Labels

        // Get List of Label FileNames
        public List<string> GetLabelFileNames()
        {
            // One entry per label linkbase. A file name that occurs twice is listed twice.
            List<string> fileNames = new List<string>();

            foreach (LabelLinkbase lbl in _DTS.LabelLinkbases)
            {
                fileNames.Add(lbl.FileName);
            }

            fileNames.Sort();

            return fileNames;
        }

        // Get List of Label Arcs
        public List<LabelArc> GetLabelArcs(string flnm, string href, string labelRole)
        {
            List<LabelArc> labelArcs = new List<LabelArc>();

            // An empty string turns a filter off. For example, flnm "", href "x.xsd#a" and
            // labelRole "" return every current-language arc from that href across all label
            // linkbases.
            bool flnmSel = flnm != "";
            bool hrefSel = href != "";
            bool lblroleSel = labelRole != "";

            foreach (LabelLinkbase Linkbase in _DTS.LabelLinkbases)
            {
                if (!flnmSel || (flnmSel && Linkbase.FileName == flnm))
                {
                    foreach (LabelLink lbllnk in Linkbase.LabelLinks)
                    {
                        foreach (LabelArc lblarc in lbllnk.LabArcs)
                        {
                            // The language filter is always applied, unlike the three optional
                            // filters.
                            if (lblarc.Language == language)   
                            {
                                if (!hrefSel || (hrefSel && lblarc.FromHref == href))
                                {
                                    if (!lblroleSel || (lblroleSel && lblarc.Role == labelRole))
                                    {
                                        labelArcs.Add(lblarc);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return labelArcs;
        }

        // Get Label given href
        public string GetLabelValue(string href, string labelRole)
        {
            // The file part of the href chooses which LabelLinkbaseData group is searched, so only
            // the arcs grouped under that element's schema file are scanned.
            string lblFileName = (href.Split(new char[] { '#' }))[0].ToString();

            foreach (LabelLinkbaseData lblData in _DTS.LabelLinkbaseData)
            {
                if (lblFileName == lblData.xsdFileName)
                {
                    foreach (LabelArc lblarc in lblData.LabelArcs)
                    {
                        if (lblarc.Language == language)
                        {
                            if (lblarc.FromHref == href)
                            {
                                if (lblarc.Role == labelRole)
                                {
                                    return lblarc.LabelValue;
                                }
                            }
                        }
                    }
                }
            }

            // When no label matches language, href and role, the href itself is returned. Callers
            // therefore always get a non-null string to display, provided href is non-null.
            return href;
        }

        public string GetLabelValue_old(string href, string labelRole)
        {
            // Scans every arc of every label linkbase instead of only the per-schema group that
            // GetLabelValue uses. The first arc matching language, href and role wins, and the
            // fallback is again the href.
            foreach (LabelLinkbase Linkbase in _DTS.LabelLinkbases)
            {
                foreach (LabelLink lbllnk in Linkbase.LabelLinks)
                {
                    foreach (LabelArc lblarc in lbllnk.LabArcs)
                    {
                        if (lblarc.Language == language)   
                        {
                            if (lblarc.FromHref == href)
                            {
                                if (lblarc.Role == labelRole)
                                {
                                    return lblarc.LabelValue;
                                }
                            }
                        }
                    }
                }
            }

            return href;
        }
        #endregion

        #region ExtendedLinks

        // Get Extended links for given link type: 
        //   type = "" => all types
        //   type = "http://www.xbrl.org/2003/role/presentationLinkbaseRef" => presentation link
        //   type = "http://www.xbrl.org/2003/role/calculationLinkbaseRef" => calculation link
        //   type = "http://www.xbrl.org/2003/role/definitionLinkbaseRef" => definition link
        public List<TaxonomyLoader.TaxonomyManaging.ExtendedLink> GetExtendedLinks(string type)
        {
            // Makes one ExtendedLink for each presentation, calculation or definition link of the
            // requested kind. An empty type gathers all three kinds into one list.
            List<TaxonomyManaging.ExtendedLink> lstExtLinks = new List<TaxonomyManaging.ExtendedLink>();
            TaxonomyManaging.ExtendedLink extLink;
            if (type == "http://www.xbrl.org/2003/role/presentationLinkbaseRef" || type == "")
            {
                foreach (PresentationLinkbase PL in _DTS.PresentationLinkbases)
                {
                    foreach (var prsLink in PL.PresentationLinks)
                    {
                        extLink = new ExtendedLink();
                        extLink.RoleUri = prsLink.Role;

                        // The title is resolved in three steps: the link's own title if present;
                        // otherwise the definition of the roleType that the matching roleRef
                        // points to; otherwise the last segment of the role URI.
                        if (prsLink.Title == null)
                        {
                            RoleRef roleref = PL.Roles.Find(p => p.RoleUri == prsLink.Role);
                            // Starts null: when no roleRef matches, the title becomes the URI
                            // segment, because null triggers the segment fallback.
                            string roledef = null;

                            if (roleref != null)
                            {
                                // The roleRef href ("file#id") is resolved to a roleType
                                // definition in the schemas. A null result means no roleType with
                                // that id was found.
                                roledef = GetExtendedLinkDefinitionByHref(roleref.Href);
                            }

                            if (roledef == null)
                            {
                                string strTitle = prsLink.Role;
                                // For example, a role ending in "/BalanceSheet" gives the title
                                // "BalanceSheet". If the role has no '/', LastIndexOf returns -1
                                // and Substring(0) keeps the whole role.
                                extLink.Title = strTitle.Substring(strTitle.LastIndexOf('/') + 1);
                            }
                            else
                                extLink.Title = roledef;
                        }
                        else
                            extLink.Title = prsLink.Title;

                        lstExtLinks.Add(extLink);
                    }
                }
            }

            // Calculation links use the same three-step title rule as presentation links.
            if (type == "http://www.xbrl.org/2003/role/calculationLinkbaseRef" || type == "")
            {
                foreach (CalculationLinkbase CL in _DTS.CalculationLinkbases)
                {
                    foreach (var calLink in CL.CalculationLinks)
                    {
                        extLink = new ExtendedLink();
                        extLink.RoleUri = calLink.Role;

                        if (calLink.Title == null)
                        {
                            RoleRef roleref = CL.Roles.Find(p => p.RoleUri == calLink.Role);
                            string roledef = null;

                            if (roleref != null)
                            {
                                roledef = GetExtendedLinkDefinitionByHref(roleref.Href);
                            }

                            if (roledef == null)
                            {
                                string strTitle = calLink.Role;
                                extLink.Title = strTitle.Substring(strTitle.LastIndexOf('/') + 1);
                            }
                            else
                                extLink.Title = roledef;
                        }
                        else
                            extLink.Title = calLink.Title;

                        lstExtLinks.Add(extLink);
                    }
                }
            }

            // Definition links use the same three-step title rule as presentation links.
            if (type == "http://www.xbrl.org/2003/role/definitionLinkbaseRef" || type == "")
            {
                foreach(DefinitionLinkbase DL in _DTS.DefinitionLinkbases)
                {
                    foreach (var dfnLink in DL.DefinitionLinks)
                    {
                        extLink = new ExtendedLink();
                        extLink.RoleUri = dfnLink.Role;

                        if (dfnLink.Title == null)
                        {
                            RoleRef roleref = DL.Roles.Find(p => p.RoleUri == dfnLink.Role);
                            string roledef = null;

                            if (roleref != null)
                            {
                                roledef = GetExtendedLinkDefinitionByHref(roleref.Href);
                            }

                            if (roledef == null)
                            {
                                string strTitle = dfnLink.Role;
                                extLink.Title = strTitle.Substring(strTitle.LastIndexOf('/') + 1);
                            }
                            else
                                extLink.Title = roledef;
                        }
                        else
                            extLink.Title = dfnLink.Title;

                        lstExtLinks.Add(extLink);
                    }
                }
            }


            // All kinds are merged and sorted by title, so links of different kinds are
            // interleaved. A role that is used in several linkbases appears once for each of them.
            List<TaxonomyManaging.ExtendedLink> lstExtLinksSorted = lstExtLinks.OrderBy(extlink => extlink.Title).ToList();

            return lstExtLinksSorted;
        }

        // Get Extended Link definition given href
        private string GetExtendedLinkDefinitionByHref(string href)
        {
            // Matches the roleType whose Id equals the fragment of the href, within the schema
            // named by the file part. Returns null when there is no match, which makes
            // GetExtendedLinks fall back to the URI segment.
            string[] hrefParts = href.Split(new char[] { '#' });

            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                if (sch.FileName == hrefParts[0])
                {
                    foreach (RoleType rt in sch.RoleTypes)
                    {
                        if (rt.Id == hrefParts[1])
                        {
                            return rt.Definition;
                        }
                    }
                }
            }

            return null;
        }

        // Get Extended Link definition given roleri and schema file name
        private string GetExtendedLinkDefinition(string schFilNam, string extLinkRole)
        {
            // Looks a role up by its role URI within one named schema, rather than by a "file#id"
            // href. Returns null when the schema or the role is not found.
            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                if (sch.FileName == schFilNam)
                {
                    foreach (RoleType rt in sch.RoleTypes)
                    {
                        if (rt.RoleUri == extLinkRole)
                        {
                            return rt.Definition;
                        }
                    }
                }
            }

            return null;
        }

        #endregion

        // Definition Links
        //   Get arcrole's for all the Defintion linkbases
        public List<string> GetDefArcRoles()
        {
            // Gathers arcrole URIs declared across all definition linkbases.
            List<string> arcroles = new List<string>();

            foreach (DefinitionLinkbase defL in _DTS.DefinitionLinkbases)
            {
                foreach (ArcRoleRef arcRef in defL.ArcRoles)
                {
                    // List.Contains removes duplicates while keeping the first-seen order. The
                    // result is not sorted.
                    if(!arcroles.Contains(arcRef.ArcroleURI))
                        arcroles.Add(arcRef.ArcroleURI);
                }
            }

            return arcroles;
        }


        /// <summary>
        /// Returns the arcs of the first presentation link, over all linkbases, whose Role equals
        /// prsLink. Returns null when there is none, and the three-argument overload checks for
        /// that null.
        /// </summary>
        public List<PresentationArc> GetPresentationArcs(string prsLink)
        {
            foreach (PresentationLinkbase prsLnkbase in _DTS.PresentationLinkbases)
            {
                foreach (PresentationLink prsLnk in prsLnkbase.PresentationLinks)
                {
                    if (prsLnk.Role == prsLink)
                    {
                        return prsLnk.PresArcs;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the arcs of the first calculation link whose Role equals calLink, or null when
        /// none matches.
        /// </summary>
        public List<CalculationArc> GetCalculationArcs(string calLink)
        {
            foreach (CalculationLinkbase calLnkbase in _DTS.CalculationLinkbases)
            {
                foreach (CalculationLink calLinkr in calLnkbase.CalculationLinks)
                {
                    if (calLinkr.Role == calLink)
                    {
                        return calLinkr.CalcArcs;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the arcs of the first definition link whose Role equals dfLink, or null when
        /// none matches.
        /// </summary>
        public List<DefinitionArc> GetDefinitionArcs(string dfLink)
        {
            foreach (DefinitionLinkbase dflnkbase in _DTS.DefinitionLinkbases)
            {
                foreach (DefinitionLink dfLnk in dflnkbase.DefinitionLinks)
                {
                    if (dfLnk.Role == dfLink)
                    {
                        return dfLnk.DefArcs;
                    }
                }
            }

            return null;
        }

        // Presentation Network Arcs
        public List<PresentationArc> GetPresentationArcs(string prslink, string fromel, string labelRole)
        {
            // Each top-level arc's tree is searched depth-first, and the children of the first arc
            // that targets fromel with the given preferred label are returned. Matching is on
            // ToHref, so an element is found only where some arc points to it.
            List<PresentationArc> prslinkArcs = GetPresentationArcs(prslink);

            if (prslinkArcs == null)
                return null;

            List<PresentationArc> prsArcs = null;

            // check for fromel element recursively
            foreach (PresentationArc prac in prslinkArcs)
            {
                prsArcs = FindPrsArcsRecursive(prac, fromel, labelRole);

                if (prsArcs != null)
                    return prsArcs;
            }

            return null;
        }

            // Helper for GetPresentationArcs (above)
            private List<PresentationArc> FindPrsArcsRecursive(PresentationArc prac, string fromel, string labelRole)
            {
                // Both values must match. A null labelRole matches only arcs whose PreferredLabel
                // is also null.
                if (prac.ToHref == fromel && prac.PreferredLabel == labelRole)
                {
                    // An empty list means the element was found but has no children. null,
                    // returned further down, means it was not found anywhere in this subtree.
                    return prac.Children;
                }

                // Now check child
                List<PresentationArc> prsArcs;

                foreach (PresentationArc child in prac.Children)
                {
                    prsArcs = FindPrsArcsRecursive(child, fromel, labelRole);

                    if (prsArcs != null)
                        return prsArcs;
                }

                return null;
            }


        #region ExtendedCalculationLinks

        // get calculation Arcs for given extlink and href
        public List<CalculationArc> GetCalculationArcs(string extLink, string fromHref)
        {
            // Same depth-first search as the presentation version, but matched on ToHref alone,
            // since calculation arcs have no preferred label here.
            List<CalculationArc> calLinkArcs = GetCalculationArcs(extLink);

            if (calLinkArcs == null)
                return null;

            List<CalculationArc> calArcs = null;

            // check for fromel element recursively
            foreach (CalculationArc cac in calLinkArcs)
            {
                calArcs = FindCalArcsRecursive(cac, fromHref);

                if (calArcs != null)
                    return calArcs;
            }

            return null;
        }

        //   helper method for above
        private List<CalculationArc> FindCalArcsRecursive(CalculationArc cac, string fromel)
        {
            // Returns the children of the first arc in this subtree that targets fromel. An empty
            // list means found with no children, and null means not found.
            if (cac.ToHref == fromel)
            {
                return cac.Children;
            }

            // Now check child
            List<CalculationArc> calArcs;

            foreach (CalculationArc child in cac.Children)
            {
                calArcs = FindCalArcsRecursive(child, fromel);

                if (calArcs != null)
                    return calArcs;
            }

            return null;
        }
        #endregion

        public Dictionary<string, string> GetAllSchemaFileNamespaces()
        {
            Dictionary<string, string> lstSchemaNamespaces = new Dictionary<string, string>();

            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                // Keyed by file name. Dictionary.Add throws if two schemas share a file name.
                lstSchemaNamespaces.Add(sch.FileName, sch.TargetNamespace);
            }

            return lstSchemaNamespaces;
        }

        public Dictionary<string, string> GetAllPrefixNamespaces()
        {
            Dictionary<string, string> lstSchemaNamespaces = new Dictionary<string, string>();

            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                string strTrgtNs = sch.TargetNamespace;

                // The prefix comes from the last '/'-separated segment of the target namespace. A
                // namespace ending in '/' therefore yields an empty segment.
                string[] inputTrgtNs = strTrgtNs.Split(new char[] { '/' });

                string prefix = inputTrgtNs[inputTrgtNs.Length - 1];

                string schemaName = "";

                // Characters are kept up to the first digit, and hyphens are then trimmed from
                // both ends. For example, "core-7" becomes "core-" and then "core".
                foreach (char chr in prefix)
                {
                    int asciiValue = (int)chr;

                    // number ?
                    if (asciiValue >= 48 && asciiValue <= 57)
                    {
                        break;
                    }
                    else
                        schemaName = schemaName + chr;
                }


                schemaName = schemaName.Trim(new char[] { '-' });

                // A repeated prefix gets "_" plus the current number of entries. For example, a
                // third schema that also yields "core" becomes "core_2".
                if (lstSchemaNamespaces.ContainsKey(schemaName))
                    schemaName = schemaName + "_" + lstSchemaNamespaces.Count;

                lstSchemaNamespaces.Add(schemaName, sch.TargetNamespace);
            }

            return lstSchemaNamespaces;
        }


        // get all elements that are primary items
        //   abstract = true, substitutionGroup = xbrli:item
        public List<string> GetAllAbstractPrimaryElements()
        {
            // type can be abstract or hypercube or dimension or primary
            List<string> abstractPrimaryElementsList = new List<string>();

            foreach (XsdSchema schema in _DTS.XsdSchemas)
            {
                foreach (XsdElement elem in schema.Elements)
                {
                    // The substitution group is compared in expanded form, namespace URI plus ":"
                    // plus local name, so the stored value must use that form rather than a
                    // prefix. Results are "file#id" hrefs, sorted.
                    if (elem.IsAbstract && elem.SubstitutionGroup == "http://www.xbrl.org/2003/instance:item")
                        abstractPrimaryElementsList.Add(schema.FileName + "#" + elem.Id);
                }
            }

            abstractPrimaryElementsList.Sort();

            return abstractPrimaryElementsList;
        }

        // get all elements that are hypercube items
        //   subsitutionGroup=xbrldt:hypercubeItem
        public List<string> GetAllHypercubeElements()
        {
            // type can be abstract or hypercube or dimension or primary
            List<string> hypercubeElementsList = new List<string>();

            foreach (XsdSchema schema in _DTS.XsdSchemas)
            {
                foreach (XsdElement elem in schema.Elements)
                {
                    // Selects elements in the hypercubeItem substitution group, compared in the
                    // same expanded form. Results are "file#id" hrefs, sorted.
                    if (elem.SubstitutionGroup == "http://xbrl.org/2005/xbrldt:hypercubeItem")
                        hypercubeElementsList.Add(schema.FileName + "#" + elem.Id);
                }
            }

            hypercubeElementsList.Sort();

            return hypercubeElementsList;
        }
       
        //  get all elements that are dimension items
        //   subsitutionGroup=xbrldt:dimensionItem
        public List<string> GetAllDimensionElements()
        {
            // type can be abstract or hypercube or dimension or primary
            List<string> dimensionElementsList = new List<string>();

            foreach (XsdSchema schema in _DTS.XsdSchemas)
            {
                foreach (XsdElement elem in schema.Elements)
                {
                    // Selects elements in the dimensionItem substitution group, compared in the
                    // same expanded form. Results are "file#id" hrefs, sorted.
                    if (elem.SubstitutionGroup == "http://xbrl.org/2005/xbrldt:dimensionItem")
                        dimensionElementsList.Add(schema.FileName + "#" + elem.Id);
                }
            }

            dimensionElementsList.Sort();

            return dimensionElementsList;
        }

        // helper: get contect of dimension definition arc with arcrole "http://xbrl.org/int/dim/arcrole/all"
        public string GetContextElementForHypercubeByHref(string hypercube_ref)
        {
            // Find all the Dimension Link Bases
            //  In that find the All Arcrole

            foreach (DefinitionLinkbase defLinkbase in _DTS.DefinitionLinkbases)
            {
                // Only the arcs held directly in each link's DefArcs are checked, without
                // descending into Children. The ContextElement of the first "all" arc whose
                // FromHref equals hypercube_ref is returned, or null when there is none.
                foreach(DefinitionLink def_link in defLinkbase.DefinitionLinks)
                {
                    foreach (DefinitionArc def_arc in def_link.DefArcs)
                    {
                        // .All arcrole and href = hypercube_ref
                        if (def_arc.ArcRole == "http://xbrl.org/int/dim/arcrole/all" && def_arc.FromHref == hypercube_ref)
                        {
                            return def_arc.ContextElement;
                        }
                    }
                }
            }

            return null;
        }

        // get all elements that are primary items
        //   abstract = false, substitutionGroup = xbrli:item
        public List<string> GetAllPrimaryElements()
        {
            // type can be abstract or hypercube or dimension or primary
            List<string> primaryElementsList = new List<string>();

            foreach (XsdSchema schema in _DTS.XsdSchemas)
            {
                foreach (XsdElement elem in schema.Elements)
                {
                    // Same test as GetAllAbstractPrimaryElements, but for elements that are not
                    // abstract.
                    if (!elem.IsAbstract && elem.SubstitutionGroup == "http://www.xbrl.org/2003/instance:item")
                        primaryElementsList.Add(schema.FileName + "#" + elem.Id);
                }
            }

            primaryElementsList.Sort();

            return primaryElementsList;
        }

        // Get the abstract domain
        // Definition arcs with .dimension-domain or .dimension-default from the dimension
        public string GetAbstractDomainForDimension(string DimHref)
        {
            foreach (DefinitionLinkbase defLinkbase in _DTS.DefinitionLinkbases)
            {
                foreach (DefinitionLink def_link in defLinkbase.DefinitionLinks)
                {
                    foreach (DefinitionArc def_arc in def_link.DefArcs)
                    {
                        // Every arc tree of every definition link is searched in turn, and the
                        // first domain found anywhere is returned. Linkbase order therefore
                        // decides which result comes back if several exist.
                        string domain = GetAbstractDomainForDimensionRecursive(def_arc, DimHref);

                        if (domain != null)
                            return domain;
                    }
                }
            }
            return null;
        }

        // helper for above
        private string GetAbstractDomainForDimensionRecursive(DefinitionArc dfArc, string DimHref)
        {
            // Either arcrole is accepted, so whichever dimension-domain or dimension-default arc
            // from DimHref comes first in traversal supplies the ToHref.
            if ((dfArc.ArcRole == "http://xbrl.org/int/dim/arcrole/dimension-domain" ||
                    dfArc.ArcRole == "http://xbrl.org/int/dim/arcrole/dimension-default") &&
                    dfArc.FromHref == DimHref)
            {
                return dfArc.ToHref;
            }

            // Now check child
            string toHref;

            foreach (DefinitionArc child in dfArc.Children)
            {
                toHref = GetAbstractDomainForDimensionRecursive(child, DimHref);

                if (toHref != null)
                    return toHref;
            }

            return null;

            
        }


        // for each entry point, get the imports
        public List<Import> GetImportsForEntryPoint()
        {
            // EntryPath is cut down to its file name by taking the last segment after '/' and then
            // after '\\', which handles either separator or a mix of both. For example,
            // "a/b\\entry.xsd" becomes "b\\entry.xsd" and then "entry.xsd".
            string[] strP = _DTS.EntryPath.Split(new char[] { '/' });
            string strFileName = strP[strP.Length - 1];

            strP = strFileName.Split(new char[] { '\\' });
            strFileName = strP[strP.Length - 1];

            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                if (strFileName == sch.FileName)
                {
                    // Imports of the first schema whose file name equals the entry point's file
                    // name. Returns null when the entry point is not among the loaded schemas.
                    return sch.Imports;
                }
            }

            return null;
        }

        // for each entry point, get the imports without roles
        public List<Import> GetImportsForEntryPointWithoutRoles()
        {
            string[] strP = _DTS.EntryPath.Split(new char[] {'/'});
            string strFileName = strP[strP.Length - 1];

            strP = strFileName.Split(new char[] { '\\' });
            strFileName = strP[strP.Length - 1];

            foreach (XsdSchema sch in _DTS.XsdSchemas)
            {
                if (strFileName == sch.FileName)
                {
                    // The imports are copied into a new array and then a new list, so the removals
                    // below leave the schema's own Imports list unchanged.
                    Import[] imps = new Import[sch.Imports.Count];
                    sch.Imports.CopyTo(imps);
                    List<Import> impsList = imps.ToList();

                    for (int i = 0; i < impsList.Count; i++)
                    {
                        string strImp = impsList[i].ImpSchLoc;

                        string[] strI = strImp.Split(new char[] { '/' });
                        strImp = strI[strI.Length - 1];

                        strI = strImp.Split(new char[] { '\\' });
                        strImp = strI[strI.Length - 1];

                        // Any import whose file name contains "roles" (case-sensitive) is dropped.
                        // The i-- step makes the item that shifts into position i get checked too.
                        if (strImp.Contains("roles"))
                        {
                            impsList.RemoveAt(i);
                            i--;
                        }
                    }
                    
                    return impsList;
                }
            }

            return null;
        }

        public TupleChildData GetTupleChildDataByHref(string href)
        {
            // Only the id after '#' is compared with each parent element's Id, and the file part
            // is ignored. The href must contain '#'.
            string[] hrefVals = href.Split(new char[] { '#' });


            foreach (TupleChildData tplchild in _DTS.TplData)
            {
                if (tplchild.ParentElement.Id == hrefVals[1])
                {
                    return tplchild;
                }
            }

            return null;
        }

        // get list of tuple children
        public List<string> GetTupleChildData(string id)
        {
            // Returns null when no parent matches, and an empty list when a parent matches but has
            // no qualifying children. If several entries match, the list from the last one is
            // returned.
            List<string> tupChildren = null;

            foreach (TupleChildData tplchild in _DTS.TplData)
            {
                // Ids are compared case-insensitively by upper-casing both sides.
                if (tplchild.ParentElement.Id.ToUpper() == id.ToUpper())
                {
                    tupChildren = new List<string>();

                    foreach (TupleChildData child in tplchild.TupleChild)
                    {
                        // Only children with a MinOccurs of 1 or more are listed. Children with 0
                        // or null are left out.
                        if (child.MinOccurs >= 1 && child.MinOccurs != null)
                        {
                            tupChildren.Add(child.ParentElement.Id);
                        }
                    }
                }
            }

            return tupChildren;
        }

        // for given namespace, get the schema file name
        public string GetSchemaFileNameByNamespace(string eleNs)
        {
            // The file name of the first schema with that target namespace, or "" when none has
            // it.
            foreach (XsdSchema xsdSch in _DTS.XsdSchemas)
            {
                if (xsdSch.TargetNamespace == eleNs)
                    return xsdSch.FileName;
            }

            return "";
        }

        // set tuple id for subsequent level tuples
        public void SetIdAndHrefForTupleInstance(TupleInstance ti, int tupleNo, string parentTupleId)
        {
            // Builds dotted ids. A top-level tuple numbered 3 (passed with parentTupleId "") gets
            // "3", its second child tuple gets "3.2", and that tuple's first child gets "3.2.1".
            if( parentTupleId == "")
                ti.TupleId = tupleNo.ToString();
            else
                ti.TupleId = parentTupleId + "." + tupleNo;

            // Fill HREF
            ti.ElementHref = GetHrefByPrefixName(ti.ElementNs, ti.Element);

            // Child element hrefs are filled from their namespace and name. An element that is not
            // found in the schemas gets "".
            foreach (InstanceElement ele in ti.ChildElements)
            {
                ele.ElementHref = GetHrefByPrefixName(ele.ElementNs, ele.Element);
            }


            // Child tuples are numbered from 1 in ChildTuples order, and each recursion passes the
            // parent's finished TupleId as the new prefix.
            int i = 1;
            foreach (TupleInstance ch in ti.ChildTuples)
            {
                SetIdAndHrefForTupleInstance(ch, i, ti.TupleId);
                i++;
            }
        }

        public void GetAllComplexTypes()
        {
            foreach (XsdSchema xsdSch in _DTS.XsdSchemas)
            {

                foreach (SimpleType smpltyp in xsdSch.SimpleTypes)
                {
                }

                foreach (ComplexTypeSimpleContent smplCntType in xsdSch.ComplexTypes)
                {

                }
            }

        }


        /// <summary>
        /// Searches by bare Id across all schemas. If two schemas use the same id, the element from
        /// the first schema is returned.
        /// </summary>
        public XsdElement GetXsdElementById(string elId)
        {
            foreach (XsdSchema xsdSch in _DTS.XsdSchemas)
            {
                foreach(XsdElement el  in xsdSch.Elements)
                {
                    if (el.Id == elId)
                        return el;
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as GetXsdElementById, but it returns the "file#id" href, or null when no
        /// element has that Id.
        /// </summary>
        public string GetHrefById(string elId)
        {
            foreach (XsdSchema xsdSch in _DTS.XsdSchemas)
            {
                foreach (XsdElement el in xsdSch.Elements)
                {
                    if (el.Id == elId)
                        return xsdSch.FileName + "#" + el.Id;
                }
            }

            return null;
        }
    }
}
