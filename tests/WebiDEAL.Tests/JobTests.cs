using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Xml.Linq;
using NPOI.HSSF.UserModel;
using SqlServerStandIn;
using WebiDEAL.Controllers;
using WebiDEAL.Models;
using Xunit;

namespace WebiDEAL.Tests
{
    public class JobTests : Portal
    {
        /// <summary>
        /// Actions here answer with a JsonResult whose Data is a list: tests read element 0 as the
        /// success flag and element 1 as the payload. A result of any other type throws on the
        /// cast.
        /// </summary>
        static List<object> Json(ActionResult result)
        {
            return (List<object>)((JsonResult)result).Data;
        }

        /// <summary>
        /// A request for 27-Nov-2026 queued through Create Instance, then polled for as its page does until it is carried out.
        /// </summary>
        ClsInstanceLog Queue(bool extract)
        {
            var create = Controller<CreateInstanceController>("admin");
            // Queues return 1001 with the extract flag and one macro parameter, Branch=01, which
            // the no-staged-rows test reads back; element 1 of the answer is the DateTime the
            // polling keys on.
            var queued = Json(create.FunPubInsertInstanceLog(1001, new DateTime(2026, 11, 27), extract, true, new[] { new ClsParameters { PropPubStrKey = "Branch", PropPubStrValue = "01" } }, null));
            // False here means the request was refused, as happens for a date that is not a
            // reporting date.
            Assert.Equal(true, queued[0]);
            // polled without pause, as many open pages would, so that a log write meeting a poll shows
            for (var Clock = System.Diagnostics.Stopwatch.StartNew(); Clock.Elapsed.TotalSeconds < 120;)
            {
                var status = Json(create.FunPubGetInstanceStatus(1001, (DateTime)queued[1]));
                // A false flag or a Status of 0 means the request is not done; any other status
                // ends the wait and returns that log row.
                if ((bool)status[0] && ((ClsInstanceLog)status[1]).Status != 0)
                    return (ClsInstanceLog)status[1];
            }
            // Reached only when 120 seconds pass without a finished status.
            throw new TimeoutException();
        }

        /// <summary>
        /// Return 1001 made ready through its pages (taxonomy, template, cell 2~1 of code C100 mapped to tst:Cash and 3~1 of C200 to tst:Assets, the
        /// bank's code, an extract query on a provider database of the SQL Server stand-in that holds C100 for two dates),
        /// then a request that extracts and makes the instance, queued and carried out.
        /// </summary>
        ClsInstanceLog CarriedOut(bool taxonomyForTheValidator = true, string unit = "INR")
        {
            TemplateTests.UseTaxonomy(this);
            // Copying the test taxonomy to Validator/1001 is what lets the instance validate; the
            // failing-validation test skips the copy and gets an error file instead.
            if (taxonomyForTheValidator)
                Copy(Path.Combine(SourceDir(), "tests", "TaxonomyLoader.Tests", "Data"), Root + "Validator/1001");
            // Returns.xml is edited directly to give the return its instance and taxonomy
            // namespaces and entry.xsd as href; the tst namespace set here is the one the
            // instance's facts are looked up in.
            var returns = XDocument.Load(Db + "Returns.xml");
            returns.Root.Element("Return").SetAttributeValue("InstanceNameSpace", "xmlns:xbrli='http://www.xbrl.org/2003/instance' xmlns:link='http://www.xbrl.org/2003/linkbase' xmlns:xlink='http://www.w3.org/1999/xlink' xmlns:xbrldi='http://xbrl.org/2006/xbrldi' xmlns:iso4217='http://www.xbrl.org/2003/iso4217'");
            returns.Root.Element("Return").SetAttributeValue("TaxonomyNameSpace", "xmlns:tst='http://example.com/tst'");
            returns.Root.Element("Return").SetAttributeValue("Href", "entry.xsd");
            returns.Save(Db + "Returns.xml");
            // One presentation link, id 1 with the template's role, is saved as selected with no
            // dimension-domain pairs; that 1 is the same id the extract and the staging read pass.
            new ClsReturn { PropPubIntId = 1001, PropPubLstPreLnkBase = new[] { new ClsPreLnkBase { PropPubIntId = 1, PropPubStrName = "Balance table", PropPubStrRoleURI = TemplateTests.Role, PropPubBoolIsSelected = true, PropPubLstDimDoms = new List<ClsDimDoms>() } } }.FunPubSavePreLnkBases();
            // cell 3~1 (code C200, tst:Assets) is mapped too, but no provider row gives its code
            foreach (var cell in new[] { new[] { "2~1", "C100", "tst:Cash" }, new[] { "3~1", "C200", "tst:Assets" } }.Select(Map => new ClsMappingEle { PropPubIntReturnId = 1001, PropPubStrRoleURI = TemplateTests.Role, PropPubStrCell = Map[0], PropPubStrCode = Map[1], PropPubPriEle = Map[2], PropPubStrPeriodType = "instant", PropPubStrDataType = "monetaryItemType", PropPubStrUnitId = unit, PropPubIntMultiplier = "1" }))
            {
                // Each cell is mapped and then its properties are saved: instant period, monetary
                // type, the unit passed in (INR, or the ratio unit in the ratio test) and
                // multiplier 1.
                Controller<MappingController>("admin").FunPubApplyMapping(cell);
                Controller<MappingController>("admin").FunPubSaveProperties(cell);
            }
            // B01 becomes the identifier of the instance's contexts, and this post also leaves the
            // BankDetail audit row that the audit-grid test finds.
            Controller<BankDetailController>("admin").Index(new ClsBankDetailModel { PropPubStrBankCode = "B01", PropPubStrBankType = "1", PropPubStrCRR = "4" });

            var server = new TdsServer(0, Root + "core.db");
            server.Start();
            try
            {
                string connection = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=core;User Id=sa;Password=pw;";
                using (var con = new SqlConnection(connection))
                {
                    con.Open();
                    // Code C100 gets two rows, 10.5 on the request's date and 99 on an earlier
                    // one, so staging can be checked to take only the row of the request's date;
                    // values go in as parameters.
                    var cmd = new SqlCommand("CREATE TABLE Deposits (Code NVARCHAR(10), Name NVARCHAR(40), Amount DECIMAL(18, 2), RptDate DATETIME); INSERT INTO Deposits VALUES (@Code, @Name, @Now, @Date), (@Code, @Name, @Before, @Earlier)", con);
                    cmd.Parameters.AddWithValue("@Code", "C100");
                    cmd.Parameters.AddWithValue("@Name", "Cash");
                    cmd.Parameters.AddWithValue("@Now", 10.5m);
                    cmd.Parameters.AddWithValue("@Date", new DateTime(2026, 11, 27));
                    cmd.Parameters.AddWithValue("@Before", 99m);
                    cmd.Parameters.AddWithValue("@Earlier", new DateTime(2026, 10, 30));
                    cmd.ExecuteNonQuery();
                }
                new ClsProviderModel { PropPubStrProviderName = "Deposits database", PropPubStrProviderType = "SQL", PropPubStrConnectionString = connection, PropPubBoolIsActive = true }.FunPubInsertProvider();
                string provider = new ClsProviderModel().FunPubSelectProviders().Single(Prov => Prov.PropPubStrProviderName == "Deposits database").PropPubIntProviderId.ToString();
                // DestColmnName and MapColmnName pair up by position: Code from Code,
                // CodeDescription from Name, ReportingDate from RptDate, Value from Amount.
                // PropPubStrRptDtClmnName names the source column that holds the reporting date.
                Controller<ExtractController>("admin").Create("1001", "1", new FormCollection { { "DestColmnName", "Code,CodeDescription,ReportingDate,Value" }, { "MapColmnName", "Code,Name,RptDate,Amount" } },
                    new ClsExtractModel { PropPubStrQueryName = "Deposits", PropPubStrQuery = "SELECT Code, Name, Amount, RptDate FROM Deposits", PropPubStrSourceProviderId = provider, PropPubIntReturnId = 1001, PropPubIntTemplateId = 1, PropPubStrRptDtClmnName = "RptDate", PropPubBoolIsActive = true });
                return Queue(true);
            }
            finally
            {
                // Pools are cleared before the stop so no pooled connection to this server
                // outlives it.
                SqlConnection.ClearAllPools();
                server.Stop();
            }
        }

        [Fact]
        public void RegisterRefusesTheKey()
        {
            var register = Controller<RegisterController>(null);
            // The key ANY-KEY is refused, and the message comes back on the view's model.
            var view = Assert.IsType<ViewResult>(register.Index(new ClsRegisterModel { PropPubStrRegisterVal = "ANY-KEY" }));
            Assert.Equal("Invalid Registration Key", ((ClsRegisterModel)view.Model).PropPubStrMessage);
        }

        [Fact]
        public void CategoryIsCreatedListedEditedAndItsFormsListed()
        {
            // A second return, 1002, is added by inserting it before the closing tag of
            // Returns.xml.
            File.WriteAllText(Db + "Returns.xml", File.ReadAllText(Db + "Returns.xml").Replace("</Returns>", "<Return Id=\"1002\" Name=\"Second Return\" InstanceNameSpace=\"\" TaxonomyNameSpace=\"\" PeriodId=\"5\" Status=\"true\" Version=\"1.0\" Href=\"\" XSDPath=\"\" /></Returns>"));
            // A successful create redirects; a refused one returns the view, as the next test
            // shows.
            Assert.IsType<RedirectToRouteResult>(Controller<CategoryController>("admin").Create(new ClsCategoryModel { PropPubStrName = "Banks", PropPubBoolIsActive = true, RequestedSelected = new[] { "1002" } }));
            var list = (ClsCategoryListModel)((ViewResult)Controller<CategoryController>("admin").Index()).Model;
            var banks = list.PropPubEnCategoryMod.Single(Cat => Cat.PropPubStrName == "Banks");

            var edit = (ClsCategoryModel)((ViewResult)Controller<CategoryController>("admin").Edit(banks.PropPubIntId)).Model;
            // Edit splits the returns into those in the category (1002) and the rest (1001).
            Assert.Equal(new[] { 1002 }, edit.PropPubIESelForms.Select(Frm => Frm.PropPubIntId));
            Assert.Equal(new[] { 1001 }, edit.PropPubIEForms.Select(Frm => Frm.PropPubIntId));

            // Edits the category with both forms selected; the form list is sorted because its
            // order is not what is checked.
            Assert.IsType<RedirectToRouteResult>(Controller<CategoryController>("admin").Edit(new ClsCategoryModel { PropPubStrName = "Banks", RequestedSelected = new[] { "1001", "1002" } }, banks.PropPubIntId));
            var forms = (IEnumerable<ClsReturn>)Json(Controller<CategoryController>("admin").GetFormList(banks.PropPubIntId))[1];
            Assert.Equal(new[] { 1001, 1002 }, forms.Select(Frm => Frm.PropPubIntId).OrderBy(Id => Id));
        }

        [Fact]
        public void CategoryNameMustBeNewAndFormsChosen()
        {
            var category = Controller<CategoryController>("admin");
            // General already exists in the seed data, so the name is refused.
            Assert.IsType<ViewResult>(category.Create(new ClsCategoryModel { PropPubStrName = "General", RequestedSelected = new[] { "1001" } }));
            Assert.Equal("* Already Exists", category.ModelState["PropPubStrName"].Errors.Single().ErrorMessage);
            // A new controller, so its ModelState holds only the second attempt's errors.
            category = Controller<CategoryController>("admin");
            Assert.IsType<ViewResult>(category.Create(new ClsCategoryModel { PropPubStrName = "Other" }));
            Assert.Equal("* Required", category.ModelState["RequestedSelected"].Errors.Single().ErrorMessage);
        }

        /// <summary>A user of a category sees its forms; a user of category 0 sees every active form.</summary>
        [Fact]
        public void NonAdminUsersGetTheFormsOfTheirCategory()
        {
            LoginTests.AddOperator(this);
            // Both reads give 1001: first through the operator's category, then, with CategoryId
            // set to 0 on the last user row, as every active form.
            Assert.Equal(new[] { 1001 }, new ClsReturn().FunPubSelectAllActiveFormsByLoginId("operator").Select(Frm => Frm.PropPubIntId));
            var users = XDocument.Load(Db + "XML_User.xml");
            users.Root.Elements("Row").Last().SetAttributeValue("CategoryId", "0");
            users.Save(Db + "XML_User.xml");
            Assert.Equal(new[] { 1001 }, new ClsReturn().FunPubSelectAllActiveFormsByLoginId("operator").Select(Frm => Frm.PropPubIntId));
        }

        [Fact]
        public void BankDetailsAreUpdatedAndAudited()
        {
            var bank = Controller<BankDetailController>("admin");
            // Posting to Index saves the details and returns the view with a status message.
            var model = (ClsBankDetailModel)((ViewResult)bank.Index(new ClsBankDetailModel { PropPubStrBankCode = "B01", PropPubStrBankType = "2", PropPubStrCRR = "4.5" })).Model;
            Assert.Equal("Records updated successfully", model.PropPubStatusMessage);
            var shown = (ClsBankDetailModel)((ViewResult)Controller<BankDetailController>("admin").Index()).Model;
            Assert.Equal("B01", shown.PropPubStrBankCode);
            // The bank type list shows the saved type 2 as selected.
            Assert.True(shown.PropPubIEBankType.Single(Type => Type.Value == "2").Selected);

            // One audit row for today's update, its details written as key=value pairs joined by
            // '; '.
            var audit = new ClsAudit().FunPubSelectAuditDetails("BankDetail", "admin", "Update", DateTime.Today, DateTime.Today).Single();
            Assert.Equal("BankCode=B01; BankType=2; CRR=4.5", audit.PropPubStrDetails);
        }

        [Fact]
        public void QueuedRequestIsExtractedIntoAValidInstanceOfTheStagedValues()
        {
            var log = CarriedOut();
            // FactEntered with an empty ErrorDocPath is the outcome of a request whose instance
            // validated.
            Assert.Equal((int)ClsInstanceLog.enumStatus.FactEntered, log.Status);
            Assert.Equal("", log.ErrorDocPath);

            // only the row of the request's date is staged, as ClsStaging reads it
            var staged = new ClsStaging().FunPubSelectByPreLnkBaseId(1001, 1).Single();
            // The amount 10.5 is staged as 10.50, and the date as day, month name and four-digit
            // year.
            Assert.Equal(new[] { "C100", "Cash", "27-Nov-2026", "10.50" }, new[] { staged.PropPubStrCode, staged.PropPubStrCodeDescription, staged.PropPubStrRptDate, staged.PropPubStrValue });

            var instance = XDocument.Load(Root + "Inst/1001/" + log.InstanceDocPath);
            XNamespace xbrli = "http://www.xbrl.org/2003/instance";
            // Facts are in the namespace set as TaxonomyNameSpace in Returns.xml.
            var fact = instance.Root.Element((XNamespace)"http://example.com/tst" + "Cash");
            Assert.Equal("10.50", fact.Value);
            // Only mapped cells with a staged value become facts, so tst:Assets is absent.
            Assert.Null(instance.Root.Element((XNamespace)"http://example.com/tst" + "Assets"));
            Assert.Equal("INR", (string)fact.Attribute("unitRef"));
            // The fact's context is found through its contextRef; its instant is the request's
            // date and its identifier is the bank code.
            var context = instance.Root.Elements(xbrli + "context").Single(Ctx => (string)Ctx.Attribute("id") == (string)fact.Attribute("contextRef"));
            Assert.Equal("2026-11-27", context.Descendants(xbrli + "instant").Single().Value);
            Assert.Equal("B01", context.Descendants(xbrli + "identifier").Single().Value);
        }

        /// <summary>A cell of a ratio unit gets the unit's numerator over its denominator.</summary>
        [Fact]
        public void RatioUnitDividesItsNumeratorByItsDenominator()
        {
            // Adds a Ratio unit, INRPERSHARE, to UnitsDetail.xml, with iso4217:INR over
            // xbrli:shares, for the mapping to use.
            File.WriteAllText(Db + "UnitsDetail.xml", File.ReadAllText(Db + "UnitsDetail.xml").Replace("</UnitDetails>", "<UnitID Id=\"INRPERSHARE\"><Type>Ratio</Type><UnitDetail><Numerator>iso4217:INR</Numerator><Denominator>xbrli:shares</Denominator></UnitDetail></UnitID></UnitDetails>"));
            var log = CarriedOut(unit: "INRPERSHARE");
            XNamespace xbrli = "http://www.xbrl.org/2003/instance";
            var unit = XDocument.Load(Root + "Inst/1001/" + log.InstanceDocPath).Root.Elements(xbrli + "unit").Single();
            // The unit's numerator and denominator measures are written as they stand in
            // UnitsDetail.xml.
            Assert.Equal(new[] { "iso4217:INR", "xbrli:shares" }, new[] { unit.Descendants(xbrli + "unitNumerator").Single().Value, unit.Descendants(xbrli + "unitDenominator").Single().Value });
        }

        [Fact]
        public void InstanceThatFailsValidationKeepsItsErrorFileOnTheRow()
        {
            var log = CarriedOut(taxonomyForTheValidator: false);
            // A failed validation still leaves the status at FactEntered; only ErrorDocPath tells
            // it apart.
            Assert.Equal((int)ClsInstanceLog.enumStatus.FactEntered, log.Status);
            Assert.EndsWith("_Error.xml", log.ErrorDocPath);
            // The error file holds at least one Error element of type Error.
            Assert.Contains(XDocument.Load(Root + "Inst/1001/" + log.ErrorDocPath).Descendants("Error"), Err => (string)Err.Attribute("Type") == "Error");
        }

        [Fact]
        public void RequestWithNoStagedRowsFailsOnItsRowAndInTheErrorLog()
        {
            // Queued with extraction off and no extract set up, so nothing is staged.
            var log = Queue(false);
            Assert.Equal((int)ClsInstanceLog.enumStatus.Failed, log.Status);
            Assert.StartsWith("No staging rows", File.ReadAllText(Root + "Inst/1001/" + log.ErrorDocPath));
            // The failure also goes to XML_ErrorLog.xml as its single row, under option
            // CreateInstance.
            Assert.Equal("CreateInstance", XDocument.Load(Db + "XML_ErrorLog.xml").Descendants("Row").Single().Attribute("OptionId").Value);
            // The macro parameter sent with the request is kept on the log row.
            Assert.Equal("Branch", new ClsInstanceLog().Select().Single().PropPubMacroParams.Single().PropPubStrKey);
            Assert.Equal("Revised", ((ClsMetaData)Json(Controller<CreateInstanceController>("admin").FunPubGetFormMetadata(1001))[1]).PropPubStrReportingStatus);

            // a date that is not the form's (monthly) reporting date is refused and nothing is queued
            Assert.Equal(false, Json(Controller<CreateInstanceController>("admin").FunPubInsertInstanceLog(1001, new DateTime(2026, 11, 30), false, true, null, null))[0]);
            // The count shows that the refused request wrote no second log row.
            Assert.Single(new ClsInstanceLog().Select());
        }

        [Theory]
        [InlineData("Quarterly", 2026, 9, 30, true)]
        [InlineData("Quarterly", 2026, 8, 31, false)]
        [InlineData("Monthly", 2026, 3, 31, true)]
        [InlineData("Monthly", 2026, 11, 27, true)]
        [InlineData("Monthly", 2026, 11, 20, false)]
        [InlineData("Daily", 2026, 11, 28, false)]
        [InlineData("Fortnightly", 2008, 1, 18, true)]
        [InlineData("NA", 2026, 11, 28, true)]
        public void ReportingDatesFollowThePeriod(string period, int year, int month, int day, bool valid)
        {
            // A fresh controller answers from the date and period name alone; each row gives the
            // expected answer, with NA accepting the date it is given.
            Assert.Equal(valid, new CreateInstanceController().ValidateSelectedDate(new DateTime(year, month, day), period));
        }

        [Fact]
        public void InstanceIsApprovedOrRejectedWithComment()
        {
            var log = CarriedOut();
            // an operator whose role may not edit Approval changes nothing
            LoginTests.AddOperator(this);
            // The Approval entry for role 2 is switched to HasEdit false in XML_RoleAccess.xml
            // before the operator's calls.
            File.WriteAllText(Db + "XML_RoleAccess.xml", File.ReadAllText(Db + "XML_RoleAccess.xml").Replace("\"Approval\" RoleId=\"2\" HasNew=\"false\" HasEdit=\"true\"", "\"Approval\" RoleId=\"2\" HasNew=\"false\" HasEdit=\"false\""));
            Assert.Equal(false, Json(Controller<ApprovalController>("operator").ChangeApprovalStatus(1001, log.DTC))[0]);
            Assert.Equal(false, Json(Controller<ApprovalController>("operator").ChangeRejectionStatus(1001, log.DTC, "wrong totals"))[0]);
            // The status on the log row is still what the carried-out request left.
            Assert.Equal(log.Status.ToString(), XDocument.Load(Db + "XML_InstanceLog.xml").Descendants("Row").Single().Attribute("Status").Value);

            var approval = Controller<ApprovalController>("admin");
            Assert.Single(((ClsInstanceLogListModel)((ViewResult)approval.Index()).Model).PropPubEnInstanceLogMod);

            // Rejecting sets the row's Status to 12 and stores the comment as a RejectComment
            // element.
            Assert.Equal(true, Json(approval.ChangeRejectionStatus(1001, log.DTC, "wrong totals"))[0]);
            var row = XDocument.Load(Db + "XML_InstanceLog.xml").Descendants("Row").Single();
            Assert.Equal("12", row.Attribute("Status").Value);
            Assert.Equal("wrong totals", row.Element("RejectComment").Value);

            // Approval works on the rejected row too, setting Status to 9, after which the
            // approval list is empty.
            Assert.Equal(true, Json(approval.ChangeApprovalStatus(1001, log.DTC))[0]);
            Assert.Equal("9", XDocument.Load(Db + "XML_InstanceLog.xml").Descendants("Row").Single().Attribute("Status").Value);
            Assert.Empty(((ClsInstanceLogListModel)((ViewResult)Controller<ApprovalController>("admin").Index()).Model).PropPubEnInstanceLogMod);
        }

        [Fact]
        public void AuditGridsAndInstanceDownload()
        {
            var log = CarriedOut();
            var audit = Controller<AuditController>("admin");
            Assert.IsType<ViewResult>(audit.Index(null, null));
            // The grid of data changes includes the BankDetail row left by CarriedOut.
            Assert.Contains((IEnumerable<ClsAudit>)Json(audit.BindDataGridForDML())[1], Row => Row.PropPubStrOptionId == "BankDetail");
            Assert.Single((IEnumerable<ClsInstanceLog>)Json(audit.BindDataGridForApproval())[1]);
            Assert.Single((IEnumerable<ClsInstanceLog>)Json(audit.BindDataGridForInstance())[1]);
            // Filtered by return 1001 and a date range around the request, the instance grid still
            // has its one row.
            Assert.Single((IEnumerable<ClsInstanceLog>)Json(audit.BindDataGrid(new ClsAudit { PropPubAuditMode = "Instance", PropPubIntId = "1001", ProPubDTFromDate = new DateTime(2026, 11, 1), ProPubDTToDate = new DateTime(2026, 12, 31) }))[1]);

            // Get returns the instance file for download under its own name.
            var file = Assert.IsType<FilePathResult>(audit.Get(log.InstanceDocPath, "N1001"));
            Assert.Equal(log.InstanceDocPath, file.FileDownloadName);
            // A path that climbs out with ../ gets null instead of a file.
            Assert.Null(audit.Get("../../XmlDataBase/XML_User.xml", "N1001"));
        }

        [Fact]
        public void RenderedInstanceIsListedAndRenderGoesToTheRenderer()
        {
            // the form's rendering template: MainSheet row 2 sends the elements named in column A of sheet Report
            // (rows 1 to 1, orientation Y) to column B
            var template = new HSSFWorkbook();
            // Row index 1 is the sheet's second row; the cells below fill columns A, B, C, D, F,
            // G, H and I.
            var main = template.CreateSheet("MainSheet").CreateRow(1);
            foreach (var Cell in new Dictionary<int, string> { { 0, "Report" }, { 1, "Y" }, { 2, "1" }, { 3, "A" }, { 5, "B" }, { 6, "B" }, { 7, "1" }, { 8, "1" } })
                main.CreateCell(Cell.Key).SetCellValue(Cell.Value);
            // Cell A1 of Report names the element Cash, whose value goes to B1.
            template.CreateSheet("Report").CreateRow(0).CreateCell(0).SetCellValue("Cash");
            Directory.CreateDirectory(Root + "Render");
            // The template is stored as Render/1001.xls, named by the return id.
            using (var file = File.Create(Root + "Render/1001.xls"))
                template.Write(file);

            var log = CarriedOut();
            // The rendered workbook sits in the return's instance folder; B1 of Report holds 10.5
            // as a number.
            using (var file = File.OpenRead(Root + "Inst/1001/" + log.RenderedExcelDocPath))
                Assert.Equal(10.5, new HSSFWorkbook(file).GetSheet("Report").GetRow(0).GetCell(1).NumericCellValue);
            var render = Controller<WebRenderController>("admin");
            var listed = ((ClsWebRenderListModel)((ViewResult)render.Index()).Model).ObjEnWebRenderMod.Single();
            Assert.Equal("Sample Return", listed.PropPubStrFormName);

            var redirect = Assert.IsType<RedirectResult>(render.Render(listed.PropPubStrInstanceName, null, listed.PropPubIntFormId.ToString()));
            // The URL carries the rendered file's path as the ZF value, escaped with spaces
            // written as '+'.
            Assert.StartsWith("http://127.0.0.1/Forms/McaIndex.aspx?ZF=" + Uri.EscapeDataString(log.RenderedExcelDocPath).Replace("%20", "+") + "&", redirect.Url);
            Assert.Contains("&MAPKEY=MapFolder1001&", redirect.Url);
        }

        [Fact]
        public void TextFactInARowWithADivisorColumnIsRenderedAsItIs()
        {
            // MainSheet row 2 as above, with column S naming column C of sheet Report as the row's divisor
            var template = new HSSFWorkbook();
            var main = template.CreateSheet("MainSheet").CreateRow(1);
            // Key 18 is column S, so column C, holding 1000 in row 1, is the divisor.
            foreach (var Cell in new Dictionary<int, string> { { 0, "Report" }, { 1, "Y" }, { 2, "1" }, { 3, "A" }, { 5, "B" }, { 6, "B" }, { 7, "1" }, { 8, "1" }, { 18, "C" } })
                main.CreateCell(Cell.Key).SetCellValue(Cell.Value);
            var report = template.CreateSheet("Report").CreateRow(0);
            report.CreateCell(0).SetCellValue("BranchName");
            report.CreateCell(2).SetCellValue("1000");
            Directory.CreateDirectory(Root + "Render");
            using (var file = File.Create(Root + "Render/1001.xls"))
                template.Write(file);
            // An instance is written by hand with one text fact, so rendering can be checked
            // without a carried-out request.
            File.WriteAllText(Root + "Instance.xml", "<xbrli:xbrl xmlns:xbrli='http://www.xbrl.org/2003/instance' xmlns:tst='http://example.com/tst'><tst:BranchName contextRef='C_20261127'>Main branch</tst:BranchName></xbrli:xbrl>");

            // On success, the result's message holds the rendered file's name under the Inst
            // folder passed in.
            var rendered = new ClsExcelRenderProcessor().FunPubRenderProcessar(Root + "Instance.xml", Root + "Render/1001.xls", Root + "Inst", "Sample Return");
            Assert.True(rendered.PropPubBlStatus);
            // The text is copied unchanged instead of being divided by 1000.
            using (var file = File.OpenRead(Root + "Inst/" + rendered.PropPubStrMessage))
                Assert.Equal("Main branch", new HSSFWorkbook(file).GetSheet("Report").GetRow(0).GetCell(1).StringCellValue);
        }
    }
}
