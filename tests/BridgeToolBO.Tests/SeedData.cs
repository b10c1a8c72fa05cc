using System;
using System.Data;
using System.IO;
using BridgeTool.BO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BridgeToolBO.Tests
{
    /// <summary>
    /// Runs each test on a fresh copy of the tools' seed data in Work/, where the test
    /// project's copy of the settings points (see the project file). The BAL and SQL Server
    /// tests link this file and add their own set-up.
    /// </summary>
    public abstract partial class SeedData : IDisposable
    {
        protected readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Work");

        protected SeedData()
        {
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), Path.Combine(Root, "Data"));
        }

        protected static void Copy(string from, string to)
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

        /// <summary>Adds a row given as column name and value pairs, as the mapping screens fill them.</summary>
        protected static void Add(DataTable table, params object[] pairs)
        {
            DataRow row = table.NewRow();
            for (int i = 0; i < pairs.Length; i += 2) row[(string)pairs[i]] = pairs[i + 1];
            table.Rows.Add(row);
        }

        public virtual void Dispose()
        {
            FolderPath.repDate = "";
        }
    }
}
