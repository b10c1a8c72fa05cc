/*
 * Pulls dimension and primary-item information from the taxonomy in the static
 * TaxonomyManaging._DTS and shapes it into lists or DataSets. GetDimensionDomainCombinations walks
 * every definition link tree and records, for each dimension, the domain members below its
 * dimension-domain arc. While doing so it fills the dimIds field, which GetDimensionDomain then
 * reads, so the walk has to run first on the same instance. The element scans select by
 * substitution group and abstractness and use txm for labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Xml.Linq;


namespace TaxonomyLoader
{
    public class GetDimensionPrimaryElements
    {
        /// <summary>
        /// Href of the dimension whose domain is being walked, or empty outside one; shared across
        /// the recursive calls.
        /// </summary>
        private string dimNam;
        /// <summary>
        /// Dimension hrefs in the order a first member was found for them; never cleared, so
        /// repeated walks on one instance only add new entries.
        /// </summary>
        private List<string> dimIds = new List<string>();

        TaxonomyManaging txm = new TaxonomyManaging();


        /// <summary>
        /// Returns a DataSet with one Domain row per dimension in dimIds that GetDimensionItem also
        /// lists, plus one Element row per member of that dimension, linked through Domain_Id. Any
        /// exception stops filling, and the DataSet built so far is returned.
        /// </summary>
        public DataSet GetDimensionDomain()
        {
            DataSet dsDimension = new DataSet();
            try
            {

                // Must run before the loop, because it fills dimIds.
                List<DomainBO> lstdomain = GetDimensionDomainCombinations();

                List<FieldBO> lstDims = GetDimensionItem(false);
                string sXML = "<?xml version='1.0' encoding='UTF-8'?>" + "<Mapper>" + "<Domain Dim='p1'>" + "<Element TagName='t1' XBRLValue='xval'/>" + "</Domain>" + "</Mapper>";




                // ReadXmlSchema infers the Domain and Element tables from the sample document,
                // including the Domain_Id column that nests Element under Domain; none of the
                // sample values become rows.
                dsDimension.ReadXmlSchema(new StringReader(sXML));
                for (int i = 0; i < dimIds.Count; i++)
                {
                    DataRow dr = dsDimension.Tables["Domain"].NewRow();
                    // dimIds holds hrefs, so the part after '#' is matched to the dimension's id;
                    // for a.xsd#dimX the id is dimX. A dimension not found among the dimension
                    // items gets no rows.
                    FieldBO dm = lstDims.Find(p => p.id == dimIds[i].Split('#')[1]);
                    if (dm == null)
                        continue;
                    // Domain_Id is the position i in dimIds, so the ids skip a number wherever a
                    // dimension was left out.
                    dr["Dim"] = dm.TagName; dr["Domain_Id"] = i;
                    dsDimension.Tables["Domain"].Rows.Add(dr);
                    List<DomainBO> dl = lstdomain.FindAll(p => p.dimID == dimIds[i]);
                    foreach (DomainBO dol in dl)
                    {
                        DataRow dr1 = dsDimension.Tables["Element"].NewRow();
                        dr1["TagName"] = dol.TagName; dr1["XBRLValue"] = dol.XBRLValue; dr1["Domain_Id"] = i;
                        dsDimension.Tables["Element"].Rows.Add(dr1);
                    }
                }

            }
            catch (Exception)
            {


            }
            return dsDimension;
        }
        /// <summary>
        /// True from entering a dimension-domain arc until leaving its subtree; member arcs count
        /// only while it is set.
        /// </summary>
        bool gotDim = false;
        public List<DomainBO> GetDimensionDomainCombinations()
        {
            List<DomainBO> lstdomain = new List<DomainBO>();
            foreach (DefinitionLinkbase defLinks in TaxonomyManaging._DTS.DefinitionLinkbases)
            {
                foreach (DefinitionLink link in defLinks.DefinitionLinks)
                {
                    // Scope is reset for each link, so a dimension found in one link never
                    // captures members of another.
                    dimNam = "";
                    gotDim = false;
                    foreach (DefinitionArc dfAr in link.DefArcs)
                    {
                        GetDimensionDomainCombinationsRec(dfAr, ref lstdomain);
                    }
                }
            }

            return lstdomain;


        }

        /// <summary>
        /// Walks one arc and its subtree depth first. For H→D (hypercube-dimension), D→Dom
        /// (dimension-domain) and Dom→M1 (domain-member): H→D changes nothing, D→Dom sets dimNam to
        /// D's href, Dom→M1 is then recorded as a member of D, and leaving D→Dom clears the scope
        /// because its from href equals dimNam.
        /// </summary>
        private void GetDimensionDomainCombinationsRec(DefinitionArc dfac, ref List<DomainBO> retVal)
        {
            try
            {

                // The member test runs before the dimension-domain test, so a dimension-domain arc
                // is never itself taken as a member.
                if (dfac.ArcRole == "http://xbrl.org/int/dim/arcrole/domain-member" && gotDim == true)
                {
                    XsdElement xele = txm.GetElementDetailByHref(dfac.ToHref);
                    if (xele != null)
                    {

                        if (!(dimIds.Contains(dimNam)))
                        {
                            dimIds.Add(dimNam);
                        }
                        string pval = txm.GetLabelValue(dfac.ToHref, "http://www.xbrl.org/2003/role/label");
                        // A label lookup that returns the href itself is taken to mean no label
                        // was found, and the element name is used instead.
                        if (pval == dfac.ToHref)
                        {
                            pval = xele.Name;
                        }
                        DomainBO doNew = new DomainBO();

                        doNew.dimID = dimNam;
                        doNew.id = xele.Id;
                        doNew.TagName = xele.Name;
                        doNew.XBRLValue = pval;
                        if (!(retVal.Contains(doNew)))
                        {

                            retVal.Add(doNew);
                        }
                    }
                }
                if (dfac.ArcRole == "http://xbrl.org/int/dim/arcrole/dimension-domain")
                {
                    dimNam = dfac.FromHref;
                    gotDim = true;
                }

                foreach (DefinitionArc df in dfac.Children)
                {
                    GetDimensionDomainCombinationsRec(df, ref retVal);
                }
                if (dimNam == dfac.FromHref)
                { dimNam = ""; gotDim = false; }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns every abstract element whose substitution group has dimensionItem as its third
        /// ':'-separated piece, marked "0". When isPrimary is true, it also returns every
        /// non-abstract item, marked "1". Schemas and elements are visited in DTS order.
        /// </summary>
        public List<FieldBO> GetDimensionItem(bool isPrimary)
        {
            List<FieldBO> retVal = new List<FieldBO>();
            string pth;
            foreach (XsdSchema xsd in TaxonomyManaging._DTS.XsdSchemas)
            {
                foreach (XsdElement xele in xsd.Elements)
                {

                    try
                    {


                        pth = xsd.FileName + "#" + xele.Id;
                        string label = txm.GetLabelValue(pth, "http://www.xbrl.org/2003/role/label");
                        if (label == pth)
                        {
                            label = xele.Name;
                        }
                        // Split(':')[2] takes the third piece, so 'a:b:item' gives item; a value
                        // with fewer than two colons throws, and the catch skips that element.
                        if (xele.SubstitutionGroup.Split(':')[2] == "dimensionItem" && xele.IsAbstract == true)
                        {
                            retVal.Add(new FieldBO() { id = xele.Id, isPrimaryElement = "0", TagName = xele.Name, Label = label });
                        }
                        if (isPrimary)
                        {
                            if (xele.SubstitutionGroup.Split(':')[2] == "item" && xele.IsAbstract == false)
                            {
                                retVal.Add(new FieldBO() { id = xele.Id, isPrimaryElement = "1", TagName = xele.Name, Label = label });
                            }
                        }




                    }
                    catch (Exception) { ; }

                }

            }

            return retVal;
        }

        /// <summary>
        /// Returns one Field row for FormName with Field_Id 0, and under it an Element row for
        /// every dimension item and primary item from GetDimensionItem(true). The inferred Type
        /// column is left unset.
        /// </summary>
        public DataSet GetPrimaryElement(string FormName)
        {
            DataSet dsPrimary = new DataSet();
            List<FieldBO> lstPrimary = new List<FieldBO>();

            lstPrimary = GetDimensionItem(true);
            string sXML = "<?xml version='1.0' encoding='UTF-8'?>" + "<Mapper>" + "<Field FormName='f1'>" + "<Element TagName='t1' isPrimaryElement='i1' Label='l1' Type='' />" + "</Field>" + "</Mapper>";
            dsPrimary.ReadXmlSchema(new StringReader(sXML));
            DataRow drow = dsPrimary.Tables["Field"].NewRow();
            drow["FormName"] = FormName;
            drow["Field_Id"] = 0;
            dsPrimary.Tables["Field"].Rows.Add(drow);
            foreach (FieldBO s in lstPrimary)
            {
                DataRow drow1 = dsPrimary.Tables["Element"].NewRow();
                drow1["TagName"] = s.TagName;
                drow1["Label"] = s.Label; drow1["isPrimaryElement"] = s.isPrimaryElement;
                drow1["Field_Id"] = 0;
                dsPrimary.Tables["Element"].Rows.Add(drow1);

            }

            return dsPrimary;
        }

        public List<Element> ReadTaxonomyForDimensionAndPrimaryElement(bool isPrimary)
        {
            List<Element> lstElement = new List<Element>();
            string rt;
            foreach (XsdSchema xdsNew in TaxonomyManaging._DTS.XsdSchemas)
            {

                foreach (XsdElement xele in xdsNew.Elements)
                {

                    try
                    {
                        rt = xdsNew.FileName + "#" + xele.Id;
                        string label = txm.GetLabelValue(rt, "http://www.xbrl.org/2003/role/label");
                        if (label == rt)
                        {
                            label = xele.Name;
                        }
                        if (!(isPrimary))
                        {
                            // && binds tighter than ||, so this branch keeps abstract dimension
                            // items and abstract items, while the else branch keeps non-abstract
                            // items; DataType is the third ':'-separated piece of the element's
                            // Type.
                            if (xele.SubstitutionGroup.Split(':')[2] == "dimensionItem" && xele.IsAbstract == true || xele.SubstitutionGroup.Split(':')[2] == "item" && xele.IsAbstract == true)
                                lstElement.Add(new Element() { id = xele.Id, IsPrimary = "0", TagName = xele.Name, Label = label, PeriodType = xele.PeriodType, DataType = xele.Type.Split(':')[2] });

                        }
                        else
                        {
                            if (xele.SubstitutionGroup.Split(':')[2] == "item" && xele.IsAbstract == false)
                            {
                                lstElement.Add(new Element() { id = xele.Id, IsPrimary = "1", TagName = xele.Name, Label = label, PeriodType = xele.PeriodType, DataType = xele.Type.Split(':')[2] });
                            }
                        }



                    }
                    catch (Exception) { ; }

                }

            }
            return lstElement;

        }
    }
}
