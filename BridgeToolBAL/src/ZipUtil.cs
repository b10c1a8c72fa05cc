/*
 * Builds and extracts zip archives with SharpZipLib. GenerateFileList walks a folder recursively
 * into a flat list of file paths, with a trailing "/" marking an empty folder. The packing methods
 * turn each path into a zip entry by cutting a prefix off it, and they differ in how the prefix
 * length and the output path are worked out. UnZipFiles extracts an archive into one folder,
 * skipping entries that contain ".ini" or would land outside that folder.
 */
using System;
using System.IO;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;


namespace BridgeTool.BAL
{

    public static class ZipUtil
    {
        /// <summary>
        /// Pack a forlder to zip
        /// </summary>
        public static void ZipFiles(string inputFolderPath, string outputPathAndFile, bool forInstance)
        {
            ArrayList ar = GenerateFileList(inputFolderPath); //generate file list
            // TrimLength is the length of the parent folder's path, which is the base for cutting
            // leading characters off each file path.
            int TrimLength = (Directory.GetParent(inputFolderPath)).ToString().Length;
            //find number of chars to remove
            // from orginal file path
            FileStream ostream; byte[] obuffer;
            string[] spl = inputFolderPath.Split('\\');
            string outPath = "";
            // For inputFolderPath "C:\x\Form" with "Form.zip", dropping the last segment leaves
            // "C:\x\", so without forInstance the archive becomes "C:\x\Form.zip".
            if (forInstance)
                outPath = outputPathAndFile;
            else
                outPath = inputFolderPath.Substring(0, inputFolderPath.Length - (spl[spl.Length - 1].Length)) + outputPathAndFile;

            ZipOutputStream oZipStream = new ZipOutputStream(File.Create(outPath)); // create zip stream

            oZipStream.SetLevel(9); // maximum compression
            // counter is the length of the ninth backslash-separated segment, so inputFolderPath
            // must have at least nine segments or this line throws IndexOutOfRangeException.
            int counter=spl[8].Length;

            ZipEntry oZipEntry;
            foreach (string Fil in ar) // for each file, generate a zipentry
            {
                // Each entry name is the file path with TrimLength + 2 - counter leading
                // characters removed.
                oZipEntry = new ZipEntry(Fil.Remove(0, TrimLength+2-counter));
                oZipStream.PutNextEntry(oZipEntry);

                // Empty folders arrive from GenerateFileList as "path/" and get an entry with no
                // data.
                if (!Fil.EndsWith(@"/")) // if a file ends with '/' its a directory
                {
                    ostream = File.OpenRead(Fil);
                    obuffer = new byte[ostream.Length];
                    ostream.Read(obuffer, 0, obuffer.Length);
                    oZipStream.Write(obuffer, 0, obuffer.Length);
                }
            }
            // Finish writes the archive's central directory; Close then closes the underlying file
            // stream as well.
            oZipStream.Finish();
            oZipStream.Close();
            oZipStream = null;
            oZipStream = null;
        }

        /// <summary>
        /// Extracts every file entry of zipPathAndFile into outputFolder, keeping each entry's
        /// relative folders, and deletes the archive afterwards when deleteZipFile is true. A null
        /// or empty password leaves the stream without one.
        /// </summary>
        public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {

            ZipInputStream s = new ZipInputStream((Stream)File.OpenRead(zipPathAndFile));
            if (password != null && password != String.Empty)
                s.Password = password;
            ZipEntry theEntry;

            string tmpEntry = String.Empty;

            while ((theEntry = s.GetNextEntry()) != null)
            {


                string directoryName = outputFolder;
                string pathToZip = Path.GetFileName(theEntry.Name);

                if (directoryName != "")
                {
                    Directory.CreateDirectory(directoryName);
                }

                // Entries with no file-name part, such as folder entries ending in "/", are
                // skipped; folders are created only as files need them.
                if (pathToZip != String.Empty)
                {


                    // Any entry whose name contains ".ini" anywhere is not extracted.
                    if (theEntry.Name.IndexOf(".ini") < 0)
                    {

                        string OutPutFile = directoryName + "\\" + theEntry.Name;

                        // Removes a space that follows a backslash, so "out\ a.xml" becomes
                        // "out\a.xml".
                        OutPutFile = OutPutFile.Replace(@"\ ", @"\");

                        // Both paths are made absolute, and an entry whose resolved path does not
                        // start with the output folder, such as "..\x.xml", is skipped.
                        string baseFolder = Path.GetFullPath(directoryName + "\\");
                        string fullOutPutFile = Path.GetFullPath(OutPutFile);
                        if (!fullOutPutFile.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                            continue;
                        OutPutFile = fullOutPutFile;

                        // create directory 
                        string directoryName1 = Path.GetDirectoryName(OutPutFile);


                        if (!(Directory.Exists(directoryName1)))
                            Directory.CreateDirectory(directoryName1);

                        FileStream streamWriter = File.Create(OutPutFile);

                        int size = 2048;
                        byte[] data = new byte[2048];
                        // Copies the entry in 2048-byte chunks; Read returns 0 at the end of the
                        // current entry, which ends the loop.
                        while (true)
                        {
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }

                        streamWriter.Close();
                    }
                }



            }

            s.Close();

            if (deleteZipFile)
                File.Delete(zipPathAndFile);
        }
        /// <summary>
        /// Zips every file under tempDir into zipFile, with entry names starting at tempDir's own
        /// folder name. Example: tempDir "C:\t\pkg" has parent "C:\t" (4 characters), so TrimLength
        /// becomes 5 and "C:\t\pkg\a.xml" is stored as "pkg\a.xml".
        /// </summary>
        public static void PackageZipFiles(string tempDir, string zipFile)
        {
            ArrayList ar = GenerateFileList(tempDir); //generate file list
            int TrimLength = (Directory.GetParent(tempDir)).ToString().Length;
            TrimLength++;
            //find number of chars to remove
            // from orginal file path
            FileStream ostream; byte[] obuffer;
            string[] spl = tempDir.Split('\\');
            string outPath = zipFile;
            ZipOutputStream oZipStream = new ZipOutputStream(File.Create(outPath)); // create zip stream

            oZipStream.SetLevel(9); // maximum compression

            ZipEntry oZipEntry;
            foreach (string Fil in ar) // for each file, generate a zipentry
            {
                oZipEntry = new ZipEntry(Fil.Remove(0, TrimLength));

              
                oZipStream.PutNextEntry(oZipEntry);

                if (!Fil.EndsWith(@"/")) // if a file ends with '/' its a directory
                {
                    ostream = File.OpenRead(Fil);
                    obuffer = new byte[ostream.Length];
                    ostream.Read(obuffer, 0, obuffer.Length);
                    oZipStream.Write(obuffer, 0, obuffer.Length);
                }
            }
            oZipStream.Finish();
            oZipStream.Close();
            oZipStream = null;
            oZipStream = null;
        }
        /// <summary>
        /// Returns the files of Dir, then recursively those of each subfolder, in the order
        /// Directory.GetFiles and GetDirectories give them. A folder with neither files nor
        /// subfolders adds itself with a trailing "/", so empty folders survive in the archive; a
        /// folder holding only subfolders adds nothing for itself.
        /// </summary>
        private static ArrayList GenerateFileList(string Dir)
        {
            ArrayList fils = new ArrayList();
            bool Empty = true;

            foreach (string file in Directory.GetFiles(Dir)) // add each file in directory
            {
                fils.Add(file);
                Empty = false;
            }

            if (Empty)
            {
                if (Directory.GetDirectories(Dir).Length == 0)// if directory is completely empty, add it
                {
                    fils.Add(Dir + @"/");
                }
            }

            foreach (string dirs in Directory.GetDirectories(Dir)) // recursive
            {
                foreach (object obj in GenerateFileList(dirs))
                {
                    fils.Add(obj);
                }
            }

            return fils; // return file list
        }
       
        /// <summary>
        /// Works like the two-argument overload, but inputFolderPath may also be a single file,
        /// which becomes one entry named by its file name. The output path follows the forInstance
        /// rule of ZipFiles, and the default compression level is used. Any exception is swallowed,
        /// so the caller gets no sign of failure.
        /// </summary>
        public static void PackageZipFiles(string inputFolderPath, string outputPathAndFile, bool forInstance)
        {
            try
            {
                ArrayList ar = new ArrayList();
                if (Directory.Exists(inputFolderPath))
                {
                    ar = GenerateFileList(inputFolderPath); //generate file list
                }
                else
                {
                    ar.Add( inputFolderPath);
                }
                int TrimLength = (Directory.GetParent(inputFolderPath)).ToString().Length;
                TrimLength = TrimLength + 1;

                //find number of chars to remove
                // from orginal file path


                FileStream ostream; byte[] obuffer;
                string[] spl = inputFolderPath.Split('\\');
                string outPath = "";
                if (forInstance)
                    outPath = outputPathAndFile;
                else
                    outPath = inputFolderPath.Substring(0, inputFolderPath.Length - (spl[spl.Length - 1].Length)) + outputPathAndFile;

                ZipOutputStream oZipStream = new ZipOutputStream(File.Create(outPath)); // create zip stream
                
                ZipEntry oZipEntry;

                foreach (string Fil in ar) // for each file, generate a zipentry
                {
                    oZipEntry = new ZipEntry(Fil.Remove(0, TrimLength));

                    oZipStream.PutNextEntry(oZipEntry);

                    if (!Fil.EndsWith(@"/")) // if a file ends with '/' its a directory
                    {
                        // FileShare.None opens each file exclusively, so a file already open
                        // elsewhere throws and ends packing through the empty catch.
                        ostream = new FileStream(Fil, FileMode.Open, FileAccess.Read, FileShare.None);
                        obuffer = new byte[ostream.Length]; 
                        ostream.Read(obuffer, 0, obuffer.Length);
                        oZipStream.Write(obuffer, 0, obuffer.Length);
                      
                    }
                }
                oZipStream.Finish();
                oZipStream.Close();
                oZipStream = null;
                oZipStream = null;

            }
            catch
            {
            }
        }
        private class obj
        {
            public string S = "";
            public string D = "";
        }
    }
}
