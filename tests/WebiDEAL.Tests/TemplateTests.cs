/*
 * Runs the content builder, mapping and extract controllers against the small taxonomy copied in
 * as return 1001's. The tests check the rendered template grid, the saved layout, custom elements,
 * cell mappings with their properties, and extract queries, and confirm that the operator login
 * cannot change them. Every test first calls SavePreLnkBases, which saves one selected
 * presentation link base under Role. Later requests pick that template by return id and Role. The
 * JSON actions answer with a List<object>: a status or count at index 0 and a record at index 1.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Xml.Linq;
using WebiDEAL.Controllers;
using WebiDEAL.Models;
using Xunit;

namespace WebiDEAL.Tests
{
    /// <summary>
    /// Template jobs on the tiny taxonomy of the 002 tests, placed as return 1001's taxonomy.
    /// </summary>
    public class TemplateTests : Portal
    {
        /// <summary>
        /// Role URI of the table in the taxonomy's presentation links; requests name the template
        /// by this value together with return id 1001.
        /// </summary>
        public const string Role = "http://example.com/role/Table";

        internal static void UseTaxonomy(Portal portal)
        {
            // Copies the taxonomy files under return 1001's folder. The first Return element in
            // Returns.xml, the one the tests use as 1001, is pointed at entry.xsd as its schema.
            Copy(Path.Combine(SourceDir(), "tests", "TaxonomyLoader.Tests", "Data"), portal.Db + "1001/Taxonomy");
            var returns = XDocument.Load(portal.Db + "Returns.xml");
            returns.Root.Element("Return").SetAttributeValue("XSDPath", "entry.xsd");
            returns.Save(portal.Db + "Returns.xml");
        }

        void SavePreLnkBases()
        {
            UseTaxonomy(this);
            // Saves link base 1 as selected, passing an empty dimension-domain list rather than
            // null.
            new ClsReturn { PropPubIntId = 1001, PropPubLstPreLnkBase = new[] { new ClsPreLnkBase { PropPubIntId = 1, PropPubStrName = "Balance table", PropPubStrRoleURI = Role, PropPubBoolIsSelected = true, PropPubLstDimDoms = new List<ClsDimDoms>() } } }.FunPubSavePreLnkBases();
        }

        [Fact]
        public void ContentBuilderRendersTheTemplateGrid()
        {
            SavePreLnkBases();
            var builder = Controller<ContentBuilderController>("admin");
            // SELPRELNK selects the template; the grid must then carry the taxonomy's labels, Cash
            // and Total assets among them.
            var model = (ClsContentBuilder)((ViewResult)builder.Index(new FormCollection(), new ClsContentBuilder { PropPubIntReturnId = 1001, PropPubStrPreLnkBaseRoleURI = Role, PropPubStrPostMode = "SELPRELNK" })).Model;
            Assert.Contains("Cash", model.PropPubStrContent);
            Assert.Contains("Total assets", model.PropPubStrContent);
        }

        [Fact]
        public void ContentBuilderRequestsForTwoReturnsAtOnceEachShowTheirOwnTaxonomy()
        {
            SavePreLnkBases();
            // return 1002: a copy of 1001 whose Assets is labelled "Total holdings"
            Copy(Db + "1001", Db + "1002");
            // Copy throws if folder 1002 exists, which it cannot on a fresh copy. Only the label
            // file is then changed, so any "Total holdings" text can come from 1002 alone.
            File.WriteAllText(Db + "1002/Taxonomy/entry-lab.xml", File.ReadAllText(Db + "1002/Taxonomy/entry-lab.xml").Replace("Total assets", "Total holdings"));
            var returns = XDocument.Load(Db + "Returns.xml");
            // The XElement copy constructor clones the Return element with its attributes and
            // children, so 1002's entry differs from 1001's only in Id.
            var second = new XElement(returns.Root.Element("Return"));
            second.SetAttributeValue("Id", 1002);
            returns.Root.Add(second);
            returns.Save(Db + "Returns.xml");
            // Eight requests run at once, alternating by i % 2: even i asks for 1001 and odd i for
            // 1002. AsOrdered keeps pages[i] matching request i, so the loop below knows which
            // label each page must show and which it must not.
            var pages = Enumerable.Range(0, 8).AsParallel().AsOrdered().WithDegreeOfParallelism(8).Select(i => ((ClsContentBuilder)((ViewResult)Controller<ContentBuilderController>("admin").Index(new FormCollection(), new ClsContentBuilder { PropPubIntReturnId = 1001 + i % 2, PropPubStrPreLnkBaseRoleURI = Role, PropPubStrPostMode = "SELPRELNK" })).Model).PropPubStrContent).ToArray();
            for (int i = 0; i < pages.Length; i++)
            {
                Assert.Contains(i % 2 == 0 ? "Total assets" : "Total holdings", pages[i]);
                Assert.DoesNotContain(i % 2 == 0 ? "Total holdings" : "Total assets", pages[i]);
            }
        }
            [Fact]
        public void ContentBuilderSavesTheLayoutAndKeepsCustomElements()
        {
            SavePreLnkBases();
            var builder = Controller<ContentBuilderController>("admin");
            // A SAVE post stores the layout, and the vertical primary-element flag is read back
            // from the saved link base.
            builder.Index(new FormCollection(), new ClsContentBuilder { PropPubIntReturnId = 1001, PropPubStrPreLnkBaseRoleURI = Role, PropPubStrPostMode = "SAVE", PropPubIsPriEleVert = true });
            Assert.True(new ClsPreLnkBase().FunPubSelect(1001, Role).PropPubBoolIsPriEleVert);

            // Creating "Other assets" answers 1 and repeating the same name answers 2, yet the
            // list read later holds one entry, so the repeat adds no second element. The rename
            // answers 1.
            Assert.Equal(1, ((List<object>)builder.FunPubCreateCustEle(1001, Role, "Other assets").Data)[0]);
            Assert.Equal(2, ((List<object>)builder.FunPubCreateCustEle(1001, Role, "Other assets").Data)[0]);
            Assert.Equal(1, ((List<object>)builder.FunPubRenameCustEle(1001, Role, "Other assets", "Sundry assets").Data)[0]);
            var model = (ClsContentBuilder)((ViewResult)builder.Index(new FormCollection(), new ClsContentBuilder { PropPubIntReturnId = 1001, PropPubStrPreLnkBaseRoleURI = Role, PropPubStrPostMode = "SELPRELNK" })).Model;
            Assert.Equal(new[] { "Sundry assets" }, model.PropPubCustEles);
            builder.FunPubDeleteCustEle(1001, Role, "Sundry assets", "1");
            // After the delete the saved link base holds no custom element.
            Assert.Empty(new ClsPreLnkBase().FunPubSelect(1001, Role).PropPubCustEles);
        }

        [Fact]
        public void MappingAppliesCodesAndPropertiesToCells()
        {
            SavePreLnkBases();
            var mapping = Controller<MappingController>("admin");
            var cell = new ClsMappingEle { PropPubIntReturnId = 1001, PropPubStrRoleURI = Role, PropPubStrCell = "2~1", PropPubStrCode = "C100", PropPubPriEle = "tst:Cash", PropPubStrPeriodType = "instant", PropPubStrDataType = "monetary" };
            // True at index 0 means the mapping was applied.
            Assert.Equal(true, ((List<object>)mapping.FunPubApplyMapping(cell).Data)[0]);
            cell.PropPubStrUnitId = "INR";
            cell.PropPubIntMultiplier = "3";
            Assert.Equal(true, ((List<object>)mapping.FunPubSaveProperties(cell).Data)[0]);

            // Reading takes the id in PropPubStrCellId, while applying and saving take
            // PropPubStrCell. The record comes back with code, unit and multiplier as saved, the
            // multiplier still the string "3".
            var read = (ClsMappingEle)((List<object>)mapping.FunPubGetProperties(new ClsMappingEle { PropPubIntReturnId = 1001, PropPubStrRoleURI = Role, PropPubStrCellId = "2~1" }).Data)[1];
            Assert.Equal("C100", read.PropPubStrCode);
            Assert.Equal("INR", read.PropPubStrUnitId);
            Assert.Equal("3", read.PropPubIntMultiplier);

            var model = (ClsMapping)((ViewResult)mapping.Index(new ClsMapping { PropPubIntReturnId = 1001, PropPubStrPreLnkBaseRoleURI = Role })).Model;
            Assert.Contains("<span id='MapCode'>C100</span>", model.PropPubStrContent);
            // The units offered are the saved INR followed by PURE.
            Assert.Equal(new[] { "INR", "PURE" }, model.PropPubStrArrUnitScaleDetails.Select(Unit => Unit.PropPubUnitsId));

            mapping.FunPubRemoveMapping(cell);
            // Removing keeps the mapping row and only blanks its code, so exactly one row remains,
            // with an empty code.
            Assert.Equal("", new ClsMappingEle().FunPubSelectByPreLnkId(1001, Role).Single().PropPubStrCode);

            // a code is shown as the text it is
            cell.PropPubStrCode = "R&D<1>";
            mapping.FunPubApplyMapping(cell);
            // HTML-encoded: R&D<1> shows as R&amp;D&lt;1&gt;, so markup characters in a code stay
            // text inside the grid.
            Assert.Contains("<span id='MapCode'>R&amp;D&lt;1&gt;</span>", ((ClsMapping)((ViewResult)mapping.Index(new ClsMapping { PropPubIntReturnId = 1001, PropPubStrPreLnkBaseRoleURI = Role })).Model).PropPubStrContent);
        }
            [Fact]
        public void ExtractQueryIsSavedEditedAndSwitched()
        {
            SavePreLnkBases();
            // The seed ships exactly one source provider; Single throws if there are none or
            // several.
            var shipped = new ClsProviderModel().FunPubSelectProviders().Single();
            Assert.StartsWith("Data Source=127.0.0.1,14330;", shipped.PropPubStrConnectionString);
            string provider = shipped.PropPubIntProviderId.ToString();
            // Both lists are paired by position: Code with Code and Value with Amount, which the
            // saved query stores as Code~Code|Value~Amount.
            var form = new FormCollection { { "DestColmnName", "Code,Value" }, { "MapColmnName", "Code,Amount" } };

            // the page asks for the return's templates, then shows the chosen one
            var extract = Controller<ExtractController>("admin");
            // Return 1001's templates are listed with link base id 1 as the value.
            Assert.Equal("1", ((List<SelectListItem>)extract.GetTemplatesByForm(new ClsReturnPreLnkBase { PropPubIntId = 1001 }).Data).Single().Value);
            Assert.True(((ClsReturnPreLnkBase)((ViewResult)extract.Index(1001, 1)).Model).PropPubBoolIsBack);
            var create = (ClsExtractModel)((ViewResult)extract.Create(1001, 1)).Model;
            Assert.Equal(new[] { "Code", "CodeDescription", "ReportingDate", "Value" }, create.PropPubEnMTDestColmns.Select(Map => Map.DestColmnName));
            var back = (RedirectToRouteResult)extract.Create("1001", "1", form, new ClsExtractModel { PropPubStrQueryName = "Deposits", PropPubStrQuery = "SELECT Code, Amount FROM Deposits", PropPubStrSourceProviderId = provider, PropPubIntReturnId = 1001, PropPubIntTemplateId = 1, PropPubStrRptDtClmnName = "", PropPubBoolIsActive = true });
            // The post redirects to the query list, carrying the return id as FormId.
            Assert.Equal(1001, back.RouteValues["FormId"]);

            var query = ((IEnumerable<ClsExtractModel>)extract.GetQuerriesByTemplate(new ClsReturnPreLnkBase { PropPubIntId = 1001, PropPubIntPreLnkBaseId = 1 }).Data).Single();
            Assert.Equal("Code~Code|Value~Amount", query.PropPubStrMappedFields);
            Assert.Equal("Staging (SQL Server)", query.PropPubStrSourceProviderName);

            string id = query.PropPubIntQueryId.ToString();
            Assert.IsType<ViewResult>(extract.Edit(id));
            // The edit replaces the query text, then the status call clears the active flag. The
            // read-back shows both changes, so the second call keeps the first.
            extract.Edit(id, form, new ClsExtractModel { PropPubIntQueryId = query.PropPubIntQueryId, PropPubStrQueryName = "Deposits", PropPubStrQuery = "SELECT Code, Amount FROM Loans", PropPubStrSourceProviderId = provider, PropPubIntReturnId = 1001, PropPubIntTemplateId = 1, PropPubStrRptDtClmnName = "", PropPubBoolIsActive = true });
            extract.ChangeQueryStatus(new ClsExtractModel { PropPubIntQueryId = query.PropPubIntQueryId, PropPubBoolIsActive = false });
            var saved = new ClsExtractModel().FunPubSelectQuery(id);
            Assert.Equal("SELECT Code, Amount FROM Loans", saved.PropPubStrQuery);
            Assert.False(saved.PropPubBoolIsActive);
        }

        [Fact]
        public void ViewOnlyRoleCannotCreateCustomElements()
        {
            SavePreLnkBases();
            LoginTests.AddOperator(this);
            // Only the stored list is checked: after the operator's create it is still empty.
            Controller<ContentBuilderController>("operator").FunPubCreateCustEle(1001, Role, "Other assets");
            Assert.Empty(new ClsPreLnkBase().FunPubSelect(1001, Role).PropPubCustEles);
        }

        [Fact]
        public void ViewOnlyRoleCannotChangeMappings()
        {
            SavePreLnkBases();
            LoginTests.AddOperator(this);
            var cell = new ClsMappingEle { PropPubIntReturnId = 1001, PropPubStrRoleURI = Role, PropPubStrCell = "2~1", PropPubStrCode = "C100", PropPubPriEle = "tst:Cash", PropPubStrPeriodType = "instant", PropPubStrDataType = "monetary" };
            // The admin maps first, so the operator has a mapping to remove or overwrite.
            Controller<MappingController>("admin").FunPubApplyMapping(cell);
            var mapping = Controller<MappingController>("operator");
            Assert.Equal(false, ((List<object>)mapping.FunPubRemoveMapping(cell).Data)[0]);
            // A new code is posted so that an apply that went through would show. Each call
            // answers false, and the stored code stays C100.
            cell.PropPubStrCode = "C200";
            Assert.Equal(false, ((List<object>)mapping.FunPubApplyMapping(cell).Data)[0]);
            Assert.Equal(false, ((List<object>)mapping.FunPubSaveProperties(cell).Data)[0]);
            Assert.Equal("C100", new ClsMappingEle().FunPubSelectByPreLnkId(1001, Role).Single().PropPubStrCode);
        }

        [Fact]
        public void CustomElementCellFollowsEveryTopLevelRow()
        {
            System.Web.HttpUtility.HtmlEncode(""); // its first use swaps the configuration (see Portal.Set)
            // Set puts the kept client configuration back and re-points RepositoryPath at this
            // test's copy, whatever the call above changed.
            Set("RepositoryPath", Root);
            SavePreLnkBases();
            // Assets becomes a second top-level row, over Cash
            File.WriteAllText(Db + "1001/Taxonomy/entry-pre.xml", File.ReadAllText(Db + "1001/Taxonomy/entry-pre.xml").Replace("xlink:from=\"Heading\" xlink:to=\"Assets\"", "xlink:from=\"Assets\" xlink:to=\"Cash\""));
            var builder = Controller<ContentBuilderController>("admin");
            builder.Index(new FormCollection(), new ClsContentBuilder { PropPubIntReturnId = 1001, PropPubStrPreLnkBaseRoleURI = Role, PropPubStrPostMode = "SAVE", PropPubIsPriEleVert = true });
            builder.FunPubCreateCustEle(1001, Role, "Other assets");
            var mapping = Controller<MappingController>("admin");
            // Maps the code to cell 4~1.
            mapping.FunPubApplyMapping(new ClsMappingEle { PropPubIntReturnId = 1001, PropPubStrRoleURI = Role, PropPubStrCell = "4~1", PropPubStrCode = "C100", PropPubPriEle = "tst:Cash", PropPubStrPeriodType = "instant", PropPubStrDataType = "monetary" });
            var model = (ClsMapping)((ViewResult)mapping.Index(new ClsMapping { PropPubIntReturnId = 1001, PropPubStrPreLnkBaseRoleURI = Role })).Model;
            // The grid must carry cell 5~1 directly followed by the custom-element marker input,
            // and the code mapped to 4~1 must appear in exactly one cell.
            Assert.Contains("value='5~1' /><input type='hidden' id='HidIsCust'", model.PropPubStrContent);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(model.PropPubStrContent, "<span id='MapCode'>C100</span>").Cast<System.Text.RegularExpressions.Match>());
        }

        [Fact]
        public void PropertiesAreSavedForACellWithNoMappingRowAndNoElement()
        {
            SavePreLnkBases();
            var mapping = Controller<MappingController>("admin");
            // a custom element's cell posts no element, period or data type: the binder makes them null
            var cell = new ClsMappingEle { PropPubIntReturnId = 1001, PropPubStrRoleURI = Role, PropPubStrCell = "4~1", PropPubIsCustom = true, PropPubStrFormula = "C100+C200" };
            // There is no mapping row for 4~1, yet saving answers true and the formula reads back
            // under the same cell id.
            Assert.Equal(true, ((List<object>)mapping.FunPubSaveProperties(cell).Data)[0]);
            var read = (ClsMappingEle)((List<object>)mapping.FunPubGetProperties(new ClsMappingEle { PropPubIntReturnId = 1001, PropPubStrRoleURI = Role, PropPubStrCellId = "4~1" }).Data)[1];
            Assert.Equal("C100+C200", read.PropPubStrFormula);
        }
    }
}
