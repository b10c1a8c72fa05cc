/*
 * Reads an XBRL definition linkbase into a DataSet and walks its arcs to find, for a primary
 * element, the hypercube that an "all" arc attaches for a given segment type, along with that
 * hypercube's dimensions and, optionally, the domain members under each dimension. GetHyperCubes
 * does this for one named element and returns the list. ReadTaxonomy first loads the non-abstract
 * item elements from the schema, then attaches hypercubes to each PrimaryElementBO held in the
 * primaryElements field. Both call GetElementHyperCube, which climbs domain-member arcs upward
 * until it finds an element with an "all" arc. Both also call GetDomains, which appends to the
 * shared tempCtxList field and tags each entry with the shared tempDimension field, so both fields
 * must be set first. Because results pass through instance fields, calls on one object should not
 * overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Linq;

namespace BridgeTool.BAL
{
    public class TaxonomyBAL
    {
        /// <summary>
        /// List of PrimaryElementBO have all detalis about the element
        /// including list of hypercubesBO
        /// </summary>
        List<PrimaryElementBO> primaryElements = new List<PrimaryElementBO>();
        /// <summary>
        /// List of ContextListBO which have list of dimentios and domains
        /// </summary>
        List<ContextListBO> tempCtxList = null;
        /// <summary>
        /// String variable to hold dimension tags that reads from definition linkbase file
        /// </summary>
        string tempDimension = null;

        /// <summary>
        /// Taxonomy prefix.
        /// </summary>
        string taxonomyPrefix = "in-baselII";

        /// <summary>
        /// Returns one HyperCubeBO for each extended definitionLink that has a locator for
        /// elementName and a reachable "all" arc. It returns an empty list when no link qualifies,
        /// and null after logging when anything throws.
        /// </summary>
        public List<HyperCubeBO> GetHyperCubes(string elementName, bool getDomains, string formName)
        {
            List<HyperCubeBO> hypercubesBO = new List<HyperCubeBO>();
            try
            {
                BO.FolderPath fPath = new BO.FolderPath();
                BO.FormDetails frmDetails = new BO.FormDetails();
                string segmentType = frmDetails.GetsegmentType(formName);
                // Stored in the field, so the prefix from the latest call stays in place for later
                // calls.
                taxonomyPrefix = frmDetails.GetTaxonomyPrefix(formName);
                string defunitionLinkPath = fPath.getPath("Taxonomy", formName) + frmDetails.GetDefLinkBaseName(formName);
                string schemePath = frmDetails.GetSchemaFileName(formName);

                DataSet definitionLinkTestDataSet = new DataSet();
                // ReadXml infers the definitionLink, loc and definitionArc tables from element
                // names, and nests child rows under their link through the generated
                // definitionLink_Id column used in the filters below.
                definitionLinkTestDataSet.ReadXml(defunitionLinkPath);

                string hypercubeName = "";
                string elementLabel = "";
                string domain = "";
                
                HyperCubeBO tempHypercube = null;

                //All definitionLink will be having hypercubes
                foreach (DataRow definitionLinkRow in definitionLinkTestDataSet.Tables["definitionLink"].Select("type='extended'"))
                {
                    hypercubeName = "";
                    tempHypercube = new HyperCubeBO();

                    // The href must match exactly, for example schemePath "tax\\s.xsd", prefix "p"
                    // and element "X" give "s.xsd#p_X". A schemePath with no backslash makes the
                    // index throw, which ends in the null return.
                    definitionLinkTestDataSet.Tables["loc"].DefaultView.RowFilter = "definitionLink_Id='" + definitionLinkRow["definitionLink_Id"] + "' and type='locator' and href='" + schemePath.Split('\\')[1] + "#" + taxonomyPrefix + "_" + elementName + "'";

                    if (definitionLinkTestDataSet.Tables["loc"].DefaultView.Count == 0)
                        continue;

                    // Only the first matching locator's label is used.
                    elementLabel = definitionLinkTestDataSet.Tables["loc"].DefaultView[0]["label"].ToString();

                    // Copies this link's arcs into a separate table, so the RowFilter changes
                    // below act on the copy's view and not on the DataSet's table.
                    DataTable definitionArcDataTable = new DataView(definitionLinkTestDataSet.Tables["definitionArc"], "definitionLink_Id='" + definitionLinkRow["definitionLink_Id"] + "'", "", DataViewRowState.CurrentRows).ToTable();

                    // An empty result means neither the element nor any ancestor reached through
                    // domain-member arcs has an "all" arc for this segment type in this link, so
                    // the link is skipped.
                    hypercubeName = GetElementHyperCube(elementLabel, definitionArcDataTable, segmentType);
                    if (hypercubeName == "")
                        continue;

                    definitionArcDataTable.DefaultView.RowFilter = "contextElement='" + segmentType + "' and arcrole='http://xbrl.org/int/dim/arcrole/all' and from='" + hypercubeName + "'";

                    // The view cannot be empty here because GetElementHyperCube returned this
                    // label after a match under this same filter. The arc's "to" end is the
                    // hypercube.
                    tempHypercube.hypercubeName = definitionArcDataTable.DefaultView[0]["to"].ToString();

                    definitionArcDataTable.DefaultView.RowFilter = "from='" + tempHypercube.hypercubeName + "' and arcrole='http://xbrl.org/int/dim/arcrole/hypercube-dimension'";

                    // When this link holds no dimension arcs for the hypercube, the search widens
                    // to all links. The code switches only if exactly one such arc exists; with
                    // zero or several, the hypercube is added with no dimensions.
                    if (definitionArcDataTable.DefaultView.Count == 0)
                    {
                        DataRow[] dataR = definitionLinkTestDataSet.Tables["definitionArc"].Select("from='" + tempHypercube.hypercubeName + "'  and arcrole='http://xbrl.org/int/dim/arcrole/hypercube-dimension'");
                        if (dataR.Length == 1)
                        {
                            definitionArcDataTable = new DataView(definitionLinkTestDataSet.Tables["definitionArc"], "definitionLink_Id='" + dataR[0]["definitionLink_Id"].ToString() + "'", "", DataViewRowState.CurrentRows).ToTable();
                            definitionArcDataTable.DefaultView.RowFilter = "from='" + tempHypercube.hypercubeName + "' and arcrole='http://xbrl.org/int/dim/arcrole/hypercube-dimension'";
                        }
                    }

                    // A new list is made for each hypercube, and GetDomains appends to this field.
                    tempCtxList = new List<ContextListBO>();

                    foreach (DataRowView dimensionRow in definitionArcDataTable.DefaultView)
                    {
                        if (getDomains)
                        {
                            // Set before GetDomains runs, because each entry it adds is tagged
                            // with this dimension.
                            tempDimension = dimensionRow["to"].ToString();
                            definitionArcDataTable.DefaultView.RowFilter = "from='" + tempDimension + "' and arcrole='http://xbrl.org/int/dim/arcrole/dimension-domain'";
                            foreach (DataRowView domainRow in definitionArcDataTable.DefaultView)
                            {
                                domain = domainRow["to"].ToString();
                                // Adds every member below the domain, but not the domain itself.
                                GetDomains(domain, definitionArcDataTable);
                            }
                        }
                        else
                        {
                            // Without domains, each dimension gives one entry that holds only its
                            // tag.
                            tempCtxList.Add(new ContextListBO()
                            {
                                DimensionTag = dimensionRow["to"].ToString()
                            });
                        }

                    }
                    tempHypercube.dimensions = tempCtxList;
                    hypercubesBO.Add(tempHypercube);
                }
            } 
            catch (Exception ex)
            {
                // Partial results are discarded, and the caller gets null in place of a list.
                new BO.ErrorLog().Save(ex);
                return null;
            }
            return hypercubesBO;
        }

        /// <summary>
        /// Fills primaryElements and returns nothing. It has no try/catch, so failures reach the
        /// caller. Each element's href is built from its schema id rather than from a prefix and
        /// name.
        /// </summary>
        public void ReadTaxonomy(bool getDomains, string elementName,string segType,string formName)
        {
            BO.FolderPath fPath = new BO.FolderPath();
            string definitionLinkLoc = fPath.getPath("Taxonomy", formName) + new BO.FormDetails().GetDefLinkBaseName(formName);
            string defunitionLinkPath = fPath.getPath("Taxonomy", formName);

            DataSet definitionLinkTestDataSet = new DataSet();
            definitionLinkTestDataSet.ReadXml(definitionLinkLoc);


            // The schema file comes from the "SchemaFile" path entry, while the linkbase comes
            // from the "Taxonomy" folder.
            XDocument schemaDocument = XDocument.Load(fPath.getPath("SchemaFile", formName));

            // An element without substitutionGroup is skipped. Every xbrli:item element must carry
            // abstract, name, id, type and periodType attributes; any of them missing makes .Value
            // throw here.
            primaryElements = (from xele in schemaDocument.Root.Elements()
                                   where xele.Name.LocalName == "element" && (string)xele.Attribute("substitutionGroup") == "xbrli:item" && xele.Attribute("abstract").Value == "false"
                                   select new PrimaryElementBO()
                                   {
                                       // Only elements that meet the where clause are kept, and
                                       // each keeps just these four attributes. Hypercubes are
                                       // added later.
                                       elementName = xele.Attribute("name").Value,
                                       id = xele.Attribute("id").Value,
                                       type = xele.Attribute("type").Value,
                                       periodType = xele.Attributes().FirstOrDefault(a => a.Name.LocalName == "periodType").Value
                                   }).ToList();

            HyperCubeBO tempHypercube = null;
            string hypercubeName = "";
            string elementLabel = "";
            string domain = "";
            DataTable definitionArcDataTable;

            //For each primary element, find out defaut hypercube and dimensions of that primary element

            foreach (PrimaryElementBO element in primaryElements)
            {

                //All definitionLink will be having hypercubes
                foreach (DataRow definitionLinkRow in definitionLinkTestDataSet.Tables["definitionLink"].Select("type='extended'"))
                {
                    hypercubeName = "";
                    tempHypercube = new HyperCubeBO();

                    // Unlike GetHyperCubes, the href here is the schema file name joined with the
                    // element's id.
                    definitionLinkTestDataSet.Tables["loc"].DefaultView.RowFilter = "definitionLink_Id='" + definitionLinkRow["definitionLink_Id"] + "' and type='locator' and href='" + fPath.getFilename("SchemaFile") + "#" + element.id + "'";

                    if (definitionLinkTestDataSet.Tables["loc"].DefaultView.Count == 0)
                        continue;

                    elementLabel = definitionLinkTestDataSet.Tables["loc"].DefaultView[0]["label"].ToString();

                    DataView dataView1 = new DataView(definitionLinkTestDataSet.Tables["definitionArc"], "definitionLink_Id='" + definitionLinkRow["definitionLink_Id"] + "'", "", DataViewRowState.CurrentRows);
                    // As in GetHyperCubes, a copy is taken so that filtering does not disturb the
                    // shared DataSet tables.
                    definitionArcDataTable = dataView1.ToTable();

                    hypercubeName = GetElementHyperCube(elementLabel, definitionArcDataTable, segType);
                    if (hypercubeName == "")
                        continue;

                    //take hypercube name
                    definitionArcDataTable.DefaultView.RowFilter = "contextElement='" + segType + "' and arcrole='http://xbrl.org/int/dim/arcrole/all' and from='" + hypercubeName + "'";

                    // A row exists because GetElementHyperCube last matched under this exact
                    // filter.
                    tempHypercube.hypercubeName = definitionArcDataTable.DefaultView[0]["to"].ToString();

                    definitionArcDataTable.DefaultView.RowFilter = "from='" + tempHypercube.hypercubeName + "' and arcrole='http://xbrl.org/int/dim/arcrole/hypercube-dimension'";

                    // Domain values are always collected here, and there is no cross-link lookup
                    // when the link has no dimension arcs.
                    tempCtxList = new List<ContextListBO>();
                    foreach (DataRowView dimensionRow in definitionArcDataTable.DefaultView)
                    {
                        tempDimension = dimensionRow["to"].ToString();
                        definitionArcDataTable.DefaultView.RowFilter = "from='" + tempDimension + "' and arcrole='http://xbrl.org/int/dim/arcrole/dimension-domain'";


                        foreach (DataRowView domainRow in definitionArcDataTable.DefaultView)
                        {
                            domain = domainRow["to"].ToString();
                            GetDomains(domain, definitionArcDataTable);
                        }
                    }
                    tempHypercube.dimensions = tempCtxList;
                    // The list is created lazily, so an element that no link references keeps null
                    // hypercubes.
                    if (element.hypercubes == null)
                        element.hypercubes = new List<HyperCubeBO>();

                    // An element gains one hypercube for each extended link that resolves one for
                    // it.
                    element.hypercubes.Add(tempHypercube);
                }
            }

        }

        /// <summary>
        /// This function will return hypercube element attached to the primary element. Will check any element block for this element in 
        /// definitionArc table. If not found, no primrary element found. So it will repeat the same to parent element going upwards until
        /// we got element.
        /// </summary>
        /// <param name="label"></param>
        /// <param name="defDataTable"></param>
        /// <returns></returns>
        string GetElementHyperCube(string label, DataTable defDataTable,string segType)
        {
            // First checks whether the label itself is the source of an "all" arc for this segment
            // type.
            defDataTable.DefaultView.RowFilter = "contextElement='" + segType + "' and arcrole='http://xbrl.org/int/dim/arcrole/all' and from='" + label + "'";
            if (defDataTable.DefaultView.Count == 0)
            {
                // If not, finds the parents of the label, meaning the sources of domain-member
                // arcs that point to it.
                defDataTable.DefaultView.RowFilter = "to='" + label + "' and arcrole='http://xbrl.org/int/dim/arcrole/domain-member'";
                if (defDataTable.DefaultView.Count == 0)
                {
                    //No reference of given element in definitionArc table
                    return "";
                }
                else
                {
                    foreach (DataRowView acdDataRow in defDataTable.DefaultView)
                    {
                        // Only the first parent is followed, because the return sits inside the
                        // loop. For example, with no "all" arc on A and an arc B→A where B has
                        // one, the result is "B".
                        return GetElementHyperCube(acdDataRow["from"].ToString(), defDataTable, segType);
                    }
                }
            }
            else
            {
                //hyper hypercube found for given element
                return label;
            }
            return "";
        }

        /// <summary>
        /// Walks domain-member arcs depth-first from domain and adds each descendant with the
        /// current tempDimension. For example, D→M1 and M1→M2 add (dim, M1) and then (dim, M2).
        /// </summary>
        void GetDomains(string domain, DataTable dt)
        {
            // The filter on the shared view is replaced on every call, so after returning, dt's
            // view no longer carries the filter the caller set.
            dt.DefaultView.RowFilter = "from='" + domain + "' and arcrole='http://xbrl.org/int/dim/arcrole/domain-member'";
            foreach (DataRowView dr in dt.DefaultView)
            {
                tempCtxList.Add(new ContextListBO()
                {
                    DimensionTag = tempDimension,
                    DomainValue = dr["to"].ToString()
                });
                GetDomains(dr["to"].ToString(), dt);
            }
        }
    }
}
