using System;
using System.IO;
using BridgeTool.BO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BridgeToolBO.Tests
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

        /// <summary>
        /// Registers a form as the form screen does: its folders and taxonomy copy (ManageFormBAL
        /// makes them), then
        /// Form.SaveFormDetails with two templates given as Excel's 1-based column of names.
        /// </summary>
        protected void NewForm(string name, string formRoot, string periodType)
        {
            foreach (string dir in new[] { "Maps", "Exec", "DataSource" })
                Directory.CreateDirectory(DataFile(formRoot + @"\" + dir));
            Array templates = Array.CreateInstance(typeof(object), new[] { 2, 1 }, new[] { 1, 1 });
            templates.SetValue("Sheet A", 1, 1);
            templates.SetValue("Sheet B", 2, 1);
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Taxonomy"), DataFile(formRoot + @"\Taxonomy\2024-01-01"));
            Assert.True(new Form(name).SaveFormDetails(name, new Form(name).GetMaxFormId(name) + 1, @"2024-01-01\entry.xsd", "tst", "scenario", 1000, periodType, formRoot, "hdr", "pre", templates));
        }

        public void Dispose()
        {
            FolderPath.repDate = "";
        }
    }
}
