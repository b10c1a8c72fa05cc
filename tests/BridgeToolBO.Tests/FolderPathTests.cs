/*
 * Checks FolderPath, which resolves named keys from Data\FolderPath.xml into full paths. Global
 * keys go straight under the root, and per-form keys go under the form's own root folder. A file
 * name may carry the static repDate as a suffix. setPath writes an entry back, and the broken-file
 * case shows getPath and ErrorLog failing quietly.
 */
using System;
using System.IO;
using BridgeTool.BO;
using Xunit;

namespace BridgeToolBO.Tests
{
    public class FolderPathTests : SeedData
    {
        [Fact]
        public void GlobalAndPerFormKeysResolveUnderTheRoot()
        {
            NewForm("F1", "F1ROOT", "Quarterly");
            FolderPath paths = new FolderPath();
            // The shipped root, Data\, is taken from the program's folder.
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Data\");
            Assert.Equal(root + @"Log\ErrorLog.xml", paths.getPath("ErrorLog", ""));
            // Per-form keys use the form root given to NewForm, F1ROOT, rather than the form name.
            Assert.Equal(root + @"F1ROOT\Maps\Provider.xml", paths.getPath("Provider", "F1"));
            Assert.Equal(root + @"F1ROOT\Taxonomy\", paths.getPath("Taxonomy", "F1"));
            // A form that is not registered falls back to the fixed root name.
            Assert.Equal(root + @"HYR_Portfolio\Maps\Provider.xml", paths.getPath("Provider", "Nope"));
            // An unknown key gives null.
            Assert.Null(paths.getPath("NoSuchKey", ""));

            // setPath stores both the folder and the file name, and a new FolderPath then reads
            // the change.
            Assert.True(paths.setPath("Unit", @"Units\", "U.xml"));
            Assert.Equal(root + @"Units\U.xml", new FolderPath().getPath("Unit", ""));
            Assert.Equal("U.xml", paths.getFilename("Unit"));
        }

        [Fact]
        public void UnreadablePathsFileGivesNullWithoutLoopingThroughTheLog()
        {
            // FolderPath.xml is replaced with text that is not XML.
            File.WriteAllText(DataFile("FolderPath.xml"), "not xml");
            Assert.Null(new FolderPath().getPath("Provider", "F1"));
            // The error log cannot resolve its own path either, so Save is expected to return
            // false rather than throw.
            Assert.False(new ErrorLog().Save(new Exception("lost")));
        }

        [Fact]
        public void ReportDateSuffixNeedsTheGlobalDate()
        {
            FolderPath paths = new FolderPath();
            // Only the Unit entry is switched to SuffixRepDate="Y", by replacing its attributes in
            // the file text.
            string file = File.ReadAllText(DataFile("FolderPath.xml")).Replace("FileName=\"Unit.xml\" AddFormRoot=\"N\" SuffixRepDate=\"N\"", "FileName=\"Unit.xml\" AddFormRoot=\"N\" SuffixRepDate=\"Y\"");
            File.WriteAllText(DataFile("FolderPath.xml"), file);
            FolderPath.repDate = "";
            // With the suffix required and repDate empty, no file name is given.
            Assert.Null(paths.getFilename("Unit"));
            FolderPath.repDate = "20240331";
            // The suffix goes before the extension, after an underscore.
            Assert.Equal("Unit_20240331.xml", paths.getFilename("Unit"));
            // repDate is static, so it is reset here to keep it from leaking into other tests.
            FolderPath.repDate = "";
        }
    }
}
