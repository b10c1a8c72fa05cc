using System;
using System.Data;
using System.IO;
using BridgeTool.BO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BridgeToolBO.Tests
{
    /// <summary>
    /// Runs each test on a fresh copy of the tool's shipped data (Seed/ in the output folder), put
    /// where the tool's settings name its data folder, as the program resolves them; Work/ holds a
    /// test's own files. The BAL and SQL Server tests link this file and add their own set-up.
    /// </summary>
    public abstract partial class SeedData : IDisposable
    {
        protected readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Work");
        static readonly string DataRoot = new FolderPath().GetRootPath().Replace('\\', Path.DirectorySeparatorChar);

        protected SeedData()
        {
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            if (Directory.Exists(DataRoot)) Directory.Delete(DataRoot, true);
            Directory.CreateDirectory(Root);
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Seed"), DataRoot);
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
            return Path.Combine(DataRoot, relative.Replace('\\', Path.DirectorySeparatorChar));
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
