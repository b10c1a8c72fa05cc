/*
 * Drives ReturnController through the life of a return: create, upload a zipped taxonomy, save its
 * templates, reset the taxonomy. It also covers copying, renaming and splitting templates, and
 * checks that a user without the edit right changes nothing. PostedFile and Files fake the upload
 * that the request carries. TaxonomyZip zips the same tiny taxonomy folder that
 * TemplateTests.UseTaxonomy copies, so both paths start from identical files.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ICSharpCode.SharpZipLib.Zip;
using WebiDEAL.Controllers;
using WebiDEAL.Models;
using Xunit;

namespace WebiDEAL.Tests
{
    public class ReturnTests : Portal
    {
        /// <summary>
        /// All of InputStream's reads share one MemoryStream over the bytes, so a second reader
        /// starts where the first stopped; SaveAs writes the full array regardless.
        /// </summary>
        class PostedFile : HttpPostedFileBase
        {
            readonly byte[] data;
            readonly string name;
            readonly MemoryStream stream;
            public PostedFile(string name, byte[] data) { this.name = name; this.data = data; stream = new MemoryStream(data); }
            public override int ContentLength { get { return data.Length; } }
            public override string FileName { get { return name; } }
            public override Stream InputStream { get { return stream; } }
            public override void SaveAs(string filename) { File.WriteAllBytes(filename, data); }
        }

        class Files : HttpFileCollectionBase
        {
            readonly Dictionary<string, HttpPostedFileBase> files = new Dictionary<string, HttpPostedFileBase>();
            public Files(string name, HttpPostedFileBase file) { files[name] = file; }
            /// <summary>
            /// Only the name given to the constructor is known; any other name throws
            /// KeyNotFoundException.
            /// </summary>
            public override HttpPostedFileBase this[string name] { get { return files[name]; } }
        }

        /// <summary>
        /// Builds the zip in a temp file with subfolders included and no file filter, returns its
        /// bytes, and deletes the file.
        /// </summary>
        static byte[] TaxonomyZip()
        {
            string zip = Path.GetTempFileName();
            new FastZip().CreateZip(zip, Path.Combine(SourceDir(), "tests", "TaxonomyLoader.Tests", "Data"), true, null);
            byte[] data = File.ReadAllBytes(zip);
            File.Delete(zip);
            return data;
        }

        [Fact]
        public void ReturnIsCreatedItsTaxonomyUploadedAndItsTemplatesSaved()
        {
            // empty fields are posted as null
            var created = (ClsReturn)((ViewResult)Controller<ReturnController>("admin").Create(new ClsReturn { PropPubStrName = "Deposits", PropPubIntPeriodId = 1, PropPubBoolIsActive = true, PropPubStrVersion = "1.0", PropPubStrPostBackMode = "SAVE" })).Model;
            // On the fresh seed the new return is numbered 1002, so the later steps address it by
            // that id.
            Assert.Equal(1002, created.PropPubIntId);
            Assert.Contains(((ClsReturnList)((ViewResult)Controller<ReturnController>("admin").Index()).Model).PropPubLstReturns, Ret => Ret.PropPubStrName == "Deposits");

            // The file is posted under the model property's name, the key the upload step looks
            // up.
            var upload = Controller<ReturnController>("admin", "Edit", null, new Files("PropPubStrTaxonomyPath", new PostedFile("tiny.zip", TaxonomyZip())));
            // The UPLOAD step must unpack the archive into return 1002's Taxonomy folder, offer
            // entry.xsd as a schema choice, and not keep the zip itself.
            var uploaded = (ClsReturn)((ViewResult)upload.Edit(new ClsReturn { PropPubIntId = 1002, PropPubStrName = "Deposits", PropPubStrVersion = "1.0", PropPubStrHref = "", PropPubBoolIsActive = true, PropPubIntPeriodId = 1, PropPubStrPostBackMode = "UPLOAD" })).Model;
            Assert.Contains(uploaded.PropPubXsdFiles, Xsd => Xsd.Value == "entry.xsd");
            Assert.True(File.Exists(Db + "1002/Taxonomy/entry.xsd"));
            Assert.False(File.Exists(Db + "1002/Taxonomy/tiny.zip"));

            // Saving with entry.xsd chosen reads exactly one template from the tiny taxonomy,
            // carrying its name and its role.
            var saved = (ClsReturn)((ViewResult)Controller<ReturnController>("admin", "Edit").Edit(new ClsReturn { PropPubIntId = 1002, PropPubStrName = "Deposits", PropPubStrVersion = "1.0", PropPubStrHref = "", PropPubBoolIsActive = true, PropPubIntPeriodId = 1, PropPubStrXSDPath = "entry.xsd", PropPubStrPostBackMode = "SAVE" })).Model;
            var template = saved.PropPubLstPreLnkBase.Single();
            Assert.Equal("Balance table", template.PropPubStrName);
            Assert.Equal(TemplateTests.Role, template.PropPubStrRoleURI);

            // RESETTAX keeps the return listed but clears its schema path to an empty string.
            Controller<ReturnController>("admin", "Edit").Edit(new ClsReturn { PropPubIntId = 1002, PropPubStrName = "Deposits", PropPubStrPostBackMode = "RESETTAX" });
            Assert.Contains(((ClsReturnList)((ViewResult)Controller<ReturnController>("admin").Index()).Model).PropPubLstReturns, Ret => Ret.PropPubStrName == "Deposits");
            Assert.Equal("", ((ClsReturn)((ViewResult)Controller<ReturnController>("admin", "Edit").Edit(1002)).Model).PropPubStrXSDPath);
        }

        [Fact]
        public void TemplatesAreCopiedRenamedAndSplit()
        {
            // Return 1001 gets the tiny taxonomy and one saved template with id 1, the base for
            // copy, rename and split.
            TemplateTests.UseTaxonomy(this);
            new ClsReturn { PropPubIntId = 1001, PropPubLstPreLnkBase = new[] { new ClsPreLnkBase { PropPubIntId = 1, PropPubStrName = "Balance table", PropPubStrRoleURI = TemplateTests.Role, PropPubLstDimDoms = new List<ClsDimDoms>() } } }.FunPubSavePreLnkBases();
            var returns = Controller<ReturnController>("admin");

            // A copy under a new name succeeds; the same name a second time answers false.
            Assert.Equal(true, ((List<object>)returns.FunPubCopyPreLnkBase(1001, TemplateTests.Role, "Balance copy").Data)[0]);
            Assert.Equal(false, ((List<object>)returns.FunPubCopyPreLnkBase(1001, TemplateTests.Role, "Balance copy").Data)[0]);
            Assert.Equal(true, ((List<object>)returns.FunPubRenamePreLnkBase(1001, TemplateTests.Role, "Balance sheet").Data)[0]);

            // The GET form of Split supplies the dimension lists that the POST below sends back.
            var split = (ClsPreLnkBase)((ViewResult)returns.Split(1001, TemplateTests.Role)).Model;
            split.PropPubStrSplitName = "Balance part";
            // A valid split redirects; the repeat with the same split name must instead return the
            // form with an invalid ModelState and its options filled in again.
            Assert.IsType<RedirectToRouteResult>(Controller<ReturnController>("admin").Split(1001, split));
            var taken = (ViewResult)Controller<ReturnController>("admin").Split(1001, new ClsPreLnkBase { PropPubStrRoleURI = TemplateTests.Role, PropPubStrSplitName = "Balance part", PropPubLstDimDoms = split.PropPubLstDimDoms });
            Assert.False(taken.ViewData.ModelState.IsValid);
            Assert.NotNull(((ClsPreLnkBase)taken.Model).PropPubEnOptions);
            // Order and ids show that templates keep their order of creation: rename keeps id 1 in
            // place, the copy is 2, the split part is 3.
            Assert.Equal(new[] { "Balance sheet", "Balance copy", "Balance part" }, new ClsPreLnkBase().FunPubSelectByReturnId(1001).Select(Plb => Plb.PropPubStrName));
            Assert.Equal(new[] { 1, 2, 3 }, new ClsPreLnkBase().FunPubSelectByReturnId(1001).Select(Plb => Plb.PropPubIntId));
        }

        [Fact]
        public void UserWithoutEditRightChangesNoReturnOrTemplate()
        {
            // The operator is added to this portal's data and return 1001 gets one template, so a
            // refused change would be visible.
            LoginTests.AddOperator(this);
            TemplateTests.UseTaxonomy(this);
            new ClsReturn { PropPubIntId = 1001, PropPubLstPreLnkBase = new[] { new ClsPreLnkBase { PropPubIntId = 1, PropPubStrName = "Balance table", PropPubStrRoleURI = TemplateTests.Role, PropPubLstDimDoms = new List<ClsDimDoms>() } } }.FunPubSavePreLnkBases();
            var returns = Controller<ReturnController>("operator", "Edit");

            // A refused edit redirects to the NoAccess controller.
            Assert.Equal("NoAccess", ((RedirectToRouteResult)returns.Edit(new ClsReturn { PropPubIntId = 1001, PropPubStrName = "Renamed", PropPubStrPostBackMode = "SAVE" })).RouteValues["controller"]);
            // The copy answers false, and the checks after it confirm that neither the name nor
            // the template list changed.
            Assert.Equal(false, ((List<object>)returns.FunPubCopyPreLnkBase(1001, TemplateTests.Role, "Balance copy").Data)[0]);
            Assert.DoesNotContain(new ClsReturn().FunPubSelectAll(), Ret => Ret.PropPubStrName == "Renamed");
            Assert.Equal(new[] { "Balance table" }, new ClsPreLnkBase().FunPubSelectByReturnId(1001).Select(Plb => Plb.PropPubStrName));
        }
    }
}
