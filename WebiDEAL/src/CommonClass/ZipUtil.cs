using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace CommonClass
{
    /// <summary>
    /// The zip helpers the portal calls: unzipping is BridgeTool.BAL.ZipUtil's (001); listing a zip's entries is the portal's own.
    /// </summary>
    public static class ZipUtil
    {
        public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            BridgeTool.BAL.ZipUtil.UnZipFiles(zipPathAndFile, outputFolder, password, deleteZipFile);
        }

        /// <summary>
        /// The names of the files a zip stream holds, read from its start.
        /// </summary>
        public static List<string> GetZipFileNames(string password, Stream zipStream)
        {
            List<string> names = new List<string>();
            if (zipStream.CanSeek)
                zipStream.Position = 0;
            ZipInputStream zis = new ZipInputStream(zipStream);
            if (password != "")
                zis.Password = password;
            ZipEntry entry;
            while ((entry = zis.GetNextEntry()) != null)
                if (entry.IsFile)
                    names.Add(entry.Name);
            return names;
        }
    }
}
