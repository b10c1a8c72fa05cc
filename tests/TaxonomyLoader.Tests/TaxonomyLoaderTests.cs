/*
 * Loads a small taxonomy from the Data folder beside the test assembly and checks what ends up in
 * the static DTS and what TaxonomyManaging and GetDimensionPrimaryElements answer from it. Each
 * test starts with Load, which builds a new TaxonomyLoading and loads the whole taxonomy. The
 * queries that follow read TaxonomyManaging._DTS or the loader's txm, so they see only what that
 * load put there. Other tests cover writing a calculation linkbase back out, entry paths written
 * with backslashes, and a schema whose referenced files are partly absent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace TaxonomyLoader.Tests
{
    /// <summary>
    /// The loader's jobs on the tiny taxonomy under Data/: entry.xsd with its linkbases, and
    /// common/dim.xsd that it imports. The loaded DTS is static, so each test loads it itself and
    /// the tests of this class run one after another.
    /// </summary>
    public class TaxonomyLoaderTests
    {
        const string LabelRole = "http://www.xbrl.org/2003/role/label";
        /// <summary>
        /// Resolved from the app domain's base directory, so the Data files have to sit beside the
        /// built test assembly.
        /// </summary>
        static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

        /// <summary>
        /// Every load goes through here with the same constructor arguments and flags; the loader
        /// is returned so a test can reach its txm.
        /// </summary>
        static TaxonomyLoading Load(string path)
        {
            TaxonomyLoading loader = new TaxonomyLoading("", null, null);
            loader.LoadEntireTaxonomy(path, true, true);
            return loader;
        }

        static TaxonomyLoading Load()
        {
            return Load(Path.Combine(DataFolder, "entry.xsd"));
        }

        [Fact]
        public void LoadEntireTaxonomy_LoadsEverySchemaImportAndLinkbaseFromLocalFiles()
        {
            Load();
            DTS dts = TaxonomyManaging._DTS;
            // Sorted so the check does not depend on load order; two schemas means the import of
            // common/dim.xsd was followed.
            Assert.Equal(new[] { "dim.xsd", "entry.xsd" }, dts.XsdSchemas.Select(s => s.FileName).OrderBy(n => n));
            // The presentation linkbase is recorded under the schema that references it, not under
            // its own file name.
            Assert.Equal("entry.xsd", dts.PresentationLinkbases.Single().SchemaFileName);
            Assert.Equal("entry-cal.xml", dts.CalculationLinkbases.Single().FileName);
            Assert.Equal(new[] { "dim-def.xml", "entry-def.xml" }, dts.DefinitionLinkbases.Select(l => l.FileName).OrderBy(n => n));
            Assert.Equal(new[] { "dim.xsd", "entry.xsd" }, dts.LabelLinkbaseData.Select(d => d.xsdFileName).OrderBy(n => n));
        }

        [Fact]
        public void TaxonomyManaging_AnswersLabelHrefElementAndRoleQueries()
        {
            TaxonomyManaging txm = Load().txm;
            // An href is the schema's file name, then '#', then the element id.
            Assert.Equal("entry.xsd#tst_Cash", txm.GetHrefById("tst_Cash"));
            // The French label comes first in the file and is passed over for the English one.
            Assert.Equal("Cash and equivalents", txm.GetLabelValue("entry.xsd#tst_Cash", LabelRole));
            Assert.Equal("Cash", txm.GetLabelValue("entry.xsd#tst_Cash", "http://www.xbrl.org/2003/role/terseLabel"));
            // Heading has no standard label, so the lookup falls back to the href it was given.
            Assert.Equal("entry.xsd#tst_Heading", txm.GetLabelValue("entry.xsd#tst_Heading", LabelRole));

            XsdElement cash = txm.GetElementDetailByHref("entry.xsd#tst_Cash");
            // The type is given as namespace URI, a colon and the local name, not with the
            // schema's prefix.
            Assert.Equal("http://www.xbrl.org/2003/instance:monetaryItemType", cash.Type);
            Assert.Equal(SubstitutionGroupType.Item, cash.SubstitutionGroup);
            Assert.Equal("instant", cash.PeriodType);
            Assert.False(cash.IsAbstract);
            Assert.Equal(new[] { "entry.xsd#tst_Table" }, txm.GetAllHypercubeElements());
            // Element hrefs name the schema by file name only (dim.xsd), while arc hrefs keep the
            // path as written in the linkbase (common/dim.xsd).
            Assert.Equal(new[] { "dim.xsd#dim_RegionAxis" }, txm.GetAllDimensionElements());
            Assert.Equal("dim.xsd#dim_AllRegions", txm.GetAbstractDomainForDimension("dim.xsd#dim_RegionAxis"));

            // Single fails unless exactly one roleType with id Table exists across both schemas.
            RoleType table = TaxonomyManaging._DTS.XsdSchemas.SelectMany(s => s.RoleTypes).Single(r => r.Id == "Table");
            Assert.Equal("Balance table", table.Definition);
            Assert.Equal(new[] { "link:presentationLink", "link:definitionLink" }, table.UsedOn);
        }

        [Fact]
        public void GetDimensionPrimaryElements_TablesListDimensionsMembersAndItems()
        {
            Load();
            DataSet domains = new GetDimensionPrimaryElements().GetDimensionDomain();
            // The dimension is listed by its local name, without prefix or href.
            Assert.Equal("RegionAxis", domains.Tables["Domain"].Rows.Cast<DataRow>().Single()["Dim"]);
            // Members come in arc order, and one without a label shows its name.
            Assert.Equal(new[] { "North region", "South" }, domains.Tables["Element"].Rows.Cast<DataRow>().Select(r => (string)r["XBRLValue"]));

            DataSet primary = new GetDimensionPrimaryElements().GetPrimaryElement("Form1");
            Assert.Equal("Form1", primary.Tables["Field"].Rows[0]["FormName"]);
            // The form's primary elements include the dimension RegionAxis alongside the two
            // items.
            Assert.Equal(new[] { "Assets", "Cash", "RegionAxis" }, primary.Tables["Element"].Rows.Cast<DataRow>().Select(r => (string)r["TagName"]).OrderBy(n => n));

            // With true, only the concrete items Assets and Cash come back; false gives the
            // abstract concepts: the dimension, its domain, its members and the heading. DataType
            // holds the bare type name, unlike XsdElement.Type.
            List<Element> items = new GetDimensionPrimaryElements().ReadTaxonomyForDimensionAndPrimaryElement(true);
            Assert.Equal(new[] { "Assets", "Cash" }, items.Select(e => e.TagName).OrderBy(n => n));
            Assert.Equal("Total assets", items.Single(e => e.TagName == "Assets").Label);
            Assert.All(items, e => Assert.Equal("monetaryItemType", e.DataType));
            List<Element> abstracts = new GetDimensionPrimaryElements().ReadTaxonomyForDimensionAndPrimaryElement(false);
            Assert.Equal(new[] { "AllRegions", "Heading", "North", "RegionAxis", "South" }, abstracts.Select(e => e.TagName).OrderBy(n => n));
        }

        [Fact]
        public void PresentationLinks_GiveRoleTopConceptAndOrderedChildren()
        {
            // Only the load's result is checked through txm; the link itself is read straight from
            // the static DTS.
            Assert.NotNull(Load().txm);
            PresentationLink link = TaxonomyManaging._DTS.PresentationLinkbases.Single().PresentationLinks.Single(l => l.Role == "http://example.com/role/Table");
            // Single also fails if the link had more than one top arc; the arcs below it hang as
            // its children.
            PresentationArc top = link.PresArcs.Single();
            Assert.Equal("entry.xsd#tst_Heading", top.ToHref);
            Assert.Equal(new[] { "Cash", "Assets" }, top.Children.Select(a => a.ToLabel));
            Assert.Equal(new[] { 1.0, 2.0 }, top.Children.Select(a => a.Order));
            Assert.Equal("http://www.xbrl.org/2003/role/terseLabel", top.Children[0].PreferredLabel);
            Assert.Equal("entry.xsd#tst_Assets", top.Children[1].ToHref);
        }

        [Fact]
        public void CalculationAndDefinitionTrees_HangArcsUnderTheirTopConcept()
        {
            TaxonomyManaging txm = Load().txm;
            CalculationArc cash = txm.GetCalculationArcs("http://www.xbrl.org/2003/role/link", "entry.xsd#tst_Assets").Single();
            Assert.Equal("entry.xsd#tst_Cash", cash.ToHref);
            Assert.Equal(1.0, cash.Weight);

            // Written out again: a link with no title points at a new roleType named by its role's
            // last segment; a role the schema already declares points at that roleType's own id.
            List<RoleType> roleTyps = TaxonomyManaging._DTS.XsdSchemas.Single(s => s.FileName == "entry.xsd").RoleTypes;
            List<CalculationLink> links = new List<CalculationLink> {
                new CalculationLink { Role = "http://example.com/role/Cash", CalcArcs = new List<CalculationArc>() },
                new CalculationLink { Role = "http://example.com/role/Table", Title = "Balance", CalcArcs = new List<CalculationArc>() } };
            // ext.xsd is the schema named in the roleRef hrefs the writer emits.
            string calLinkbase = CalculationClasses.WriteCalculationLinkbase(ref roleTyps, links, "ext.xsd");
            Assert.Contains("roleURI=\"http://example.com/role/Cash\" xlink:type=\"simple\" xlink:href=\"ext.xsd#Cash\"", calLinkbase);
            Assert.Equal("Cash", roleTyps.Single(r => r.RoleUri == "http://example.com/role/Cash").Id);
            Assert.Contains("roleURI=\"http://example.com/role/Table\" xlink:type=\"simple\" xlink:href=\"ext.xsd#Table\"", calLinkbase);

            // GetDefinitionArcs returns the top arcs of a role; the all arc is the first child of
            // the only one.
            DefinitionArc all = txm.GetDefinitionArcs("http://example.com/role/Table").Single().Children[0];
            Assert.Equal("http://xbrl.org/int/dim/arcrole/all", all.ArcRole);
            Assert.Equal("scenario", all.ContextElement);
            Assert.Equal("common/dim.xsd#dim_RegionAxis", all.Children.Single().ToHref);
            Assert.Contains("http://xbrl.org/int/dim/arcrole/all", txm.GetDefArcRoles());
        }

        [Fact]
        public void LoadEntireTaxonomy_TakesPathsWrittenWithBackslashes()
        {
            // The web portal hands the entry path over with '\' in place of '/'; Mono reads such a
            // path under MONO_IOMAP=all, which the test run and every start command set.
            Load(Path.Combine(DataFolder, "entry.xsd").Replace("/", "\\"));
            // These are the same counts as the load of the forward-slash path.
            Assert.Equal(2, TaxonomyManaging._DTS.XsdSchemas.Count);
            Assert.Equal(2, TaxonomyManaging._DTS.DefinitionLinkbases.Count);
        }

        [Fact]
        public void LoadEntireTaxonomy_SkipsMissingFilesAndLoadsTheRest()
        {
            // broken.xsd refers to files that are not there; the loader skips them, keeps
            // broken.xsd and still loads the label linkbase it can find.
            Load(Path.Combine(DataFolder, "broken.xsd"));
            Assert.Equal("broken.xsd", TaxonomyManaging._DTS.XsdSchemas.Single().FileName);
            Assert.Empty(TaxonomyManaging._DTS.PresentationLinkbases);
            Assert.Equal("entry-lab.xml", TaxonomyManaging._DTS.LabelLinkbases.Single().FileName);
        }
    }
}
