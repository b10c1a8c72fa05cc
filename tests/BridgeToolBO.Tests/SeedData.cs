using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BridgeToolBO.Tests
{
    /// <summary>
    /// Runs each test in a fresh copy of the desktop tool's seed data: the working folder becomes a
    /// temp folder holding Data\, which the tool's relative settings point at.
    /// </summary>
    public abstract class SeedData : IDisposable
    {
        readonly string oldDir = Environment.CurrentDirectory;
        protected readonly string Root = Path.Combine(Path.GetTempPath(), "bo-" + Guid.NewGuid().ToString("N"));

        protected SeedData()
        {
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), Path.Combine(Root, "Data"));
            Environment.CurrentDirectory = Root;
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

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(Root, true);
        }
    }
}
