using System;
using System.IO;
using BridgeTool.BAL;
using BridgeTool.BO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BridgeToolBAL.Tests
{
    /// <summary>
    /// Runs each test on a fresh copy of the desktop tool's seed data in Work/, where the test
    /// project's copy of the tool's settings points (see the project file).
    /// </summary>
    public abstract class SeedData : IDisposable
    {
        protected readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Work");

        protected SeedData()
        {
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), Path.Combine(Root, "Data"));
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        /// <summary>A file of the data copy, named with the tool's own separators.</summary>
        protected string DataFile(string relative)
        {
            return Path.Combine(Root, "Data", relative.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>The tiny test taxonomy's entry schema, as the form screen browses to it.</summary>
        protected static string TaxonomyEntry
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Taxonomy", "bal.xsd"); }
        }

        /// <summary>Adds a form as the Manage Forms screen does (its root folder is its name).</summary>
        protected void NewForm(string name)
        {
            FormBO form = new FormBO { FormName = name, SchemeLoc = TaxonomyEntry, TxnPrefix = "tst", SegType = "scenario", Multiplier = 1000,
                PeriodType = "Quarterly", FormRoot = name, XbrlHeader = "", XbrlPrefix = "" };
            ManageFormBAL bal = new ManageFormBAL();
            Assert.True(bal.SaveForm(form, name, "Add", null), bal.errorStr);
        }

        public void Dispose()
        {
            FolderPath.repDate = "";
        }
    }
}
