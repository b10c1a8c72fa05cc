/*
 * Finds files on disk for the validator. It walks folder trees recursively to collect file names
 * or to find one file by exact name, and it takes file names out of paths written with either
 * separator. getFilePath is the lookup entry point: it searches a given folder first and the
 * application path from SharedDAO second, and returns the literal text "NULL" when neither holds
 * the file. Failures come back as return values rather than exceptions, such as 0 from getFileList
 * or "NULL" from the search. A static flag, read through isFlag and written through setFlag, is
 * shared by every caller and cleared by each getFilePath call.
 */
using IKVM.Runtime;
using java.util;
using com.brarozo.xbrlXQuery.validator.util;
using ikvm.@internal;

namespace com.brarozo.xbrlXQuery.validator.util{

    public class FileStructure : global::java.lang.Object
    {
        private static global::org.apache.log4j.Logger logger;
        /// <summary>
        /// Process-wide, not per call. It starts false in the static constructor, any code can set
        /// it, and each getFilePath call resets it to false.
        /// </summary>
        private static bool flag;

        /// <summary>
        /// Appends to files the bare name, not the path, of every non-directory under folder at any
        /// depth, so the same name in two subfolders is added twice. Names containing ".zip"
        /// anywhere, such as "a.zip.txt", are left out. Returns 0 only when folder itself is
        /// missing or is not a directory, and 1 otherwise.
        /// </summary>
        public static int getFileList(global::java.io.File folder, global::java.util.List files)
        {
            global::com.brarozo.xbrlXQuery.validator.util.FileStructure.logger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, (object)"Entering listFilesAndFolders method which takes two String parameters, of logger");
            if ((!((global::java.io.File)folder).exists() || !((global::java.io.File)folder).isDirectory()))
            {
                {

                    {
                        {
                            global::com.brarozo.xbrlXQuery.validator.util.FileStructure.logger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, (object)"Exit from listFilesAndFolders of FileUploadAction return null");
                            return 0;
                        }
                    }
                }
            }

            global::java.io.File[] listOfFiles = ((global::java.io.File)folder).listFiles();
            for (int i = 0; i < listOfFiles.Length; i++)
            {
                if (listOfFiles[i].isDirectory())
                {
                    {

                        {
                            {
                                // The recursive call shares the same files list, so results from
                                // every depth collect in one place. Its return value is not used.
                                global::com.brarozo.xbrlXQuery.validator.util.FileStructure.getFileList((global::java.io.File)listOfFiles[i], files);
                            }
                        }
                    }
                }
                else
                {
                    global::java.lang.CharSequence zip = global::java.lang.CharSequence.Cast(".zip");
                    if (!global::java.lang.String.instancehelper_contains(listOfFiles[i].getName(), zip))
                    {
                        {

                            {
                                {
                                    ((global::java.util.List)files).add((object)((global::java.io.File)listOfFiles[i]).getName());
                                }
                            }
                        }
                    }
                }
            }

            {
                global::com.brarozo.xbrlXQuery.validator.util.FileStructure.logger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, (object)"Exiting from listFilesAndFolders method of FileStructure ");
                return 1;
            }
        }

        /// <summary>
        /// Depth-first search for the first file whose name equals filename exactly, case included,
        /// returning its absolute path or "NULL". Entries are visited in listFiles order, which
        /// Java does not fix, so if two files share the name, which one is returned may differ
        /// between systems.
        /// </summary>
        public static string listFilesAndFolders(string folder, string filename)
        {
            global::com.brarozo.xbrlXQuery.validator.util.FileStructure.logger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, (object)"Entering listFilesAndFolders method which takes two String parameters, of FileStructure");
            string recstring = "NULL";
            global::java.io.File dir = new global::java.io.File(folder);
            int temp = 0;
            // If this pathname does not denote a directory, then listFiles() returns null. 
            if ((!dir.exists() || !dir.isDirectory()))
            {
                {

                    {
                        {
                            return "NULL";
                        }
                    }
                }
            }

            global::java.io.File[] files = dir.listFiles();
            for (int i = 0; i < files.Length; i++)
            {
                // Once a nested search or a direct match changes recstring from "NULL", every
                // remaining entry is skipped, so the first hit is kept.
                if ((temp == 0 && global::System.String.Equals(recstring, "NULL")))
                {
                    if (files[i].isDirectory())
                    {
                        {

                            {
                                {
                                    // A subfolder with no match returns "NULL", and the search
                                    // goes on with the next entry.
                                    recstring = global::com.brarozo.xbrlXQuery.validator.util.FileStructure.listFilesAndFolders(files[i].getAbsolutePath(), filename);
                                }
                            }
                        }
                    }
                    else
                    {
                        if ((global::System.String.Equals(filename, files[i].getName())))
                        {
                            {

                                {
                                    {
                                        recstring = files[i].getAbsolutePath();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            {
                global::com.brarozo.xbrlXQuery.validator.util.FileStructure.logger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, (object)"Exiting from listFilesAndFolders method of FileStructure ");
                return recstring;
            }
        }

        /// <summary>
        /// Returns the part after the last separator, or path unchanged if it has none; a path
        /// ending in a separator gives an empty string. Both steps index into the full path, so
        /// when both separators occur the forward-slash step decides: "a\b/c" gives "c".
        /// </summary>
        public static string getFileName(string path)
        {
            string fileName = path;
            global::java.lang.CharSequence inBackward = global::java.lang.CharSequence.Cast("\\");
            if (global::java.lang.String.instancehelper_contains(path, inBackward))
            {
                {

                    {
                        {
                            fileName = global::java.lang.String.instancehelper_substring(path, global::java.lang.String.instancehelper_lastIndexOf(path, '\\') + 1);
                        }
                    }
                }
            }

            global::java.lang.CharSequence inForward = global::java.lang.CharSequence.Cast("/");
            if (global::java.lang.String.instancehelper_contains(path, inForward))
            {
                {

                    {
                        {
                            fileName = global::java.lang.String.instancehelper_substring(path, global::java.lang.String.instancehelper_lastIndexOf(path, '/') + 1);
                        }
                    }
                }
            }

            return fileName;
        }

        public static global::java.util.List getRequiredFileList(string fileName)
        {
            java.util.ArrayList reqFileList = new global::java.util.ArrayList();
            try
            {
                org.w3c.dom.Document doc = XMLReader.getReader(fileName);
                org.w3c.dom.NodeList nList = doc.getElementsByTagName("");
                if ((nList.getLength() == 0))
                {
                    {

                        {
                            {
                                doc.getElementsByTagName("");
                            }
                        }
                    }
                }
            }
            catch (global::System.Exception e)
            {
                // mapException turns the .NET exception into its Java Throwable. Java Exceptions
                // are printed and swallowed, so the caller still receives reqFileList, while any
                // other throwable is rethrown.
                global::java.lang.Throwable t = global::ikvm.runtime.Util.mapException(e);
                if (t is global::java.lang.Exception)
                {
                    t.printStackTrace();
                }
                else
                {
                    throw;
                }
            }

            return reqFileList;
        }

        /// <summary>
        /// Searches filePath first and SharedDAO.getAPPPATH() second. listFilesAndFolders takes the
        /// folder first and the file name second, the reverse of this method's parameters.
        /// </summary>
        public static string getFilePath(string fileName, string filePath)
        {
            global::com.brarozo.xbrlXQuery.validator.util.FileStructure.logger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, (object)"Entering getFilePath method which has a String as return type ,which takes a String parameter, of FileStructure");
            string path = global::com.brarozo.xbrlXQuery.validator.util.FileStructure.listFilesAndFolders(filePath, fileName);
            if ((global::System.String.Equals(path, "NULL")))
            {
                {

                    {
                        {
                            path = global::com.brarozo.xbrlXQuery.validator.util.FileStructure.listFilesAndFolders(global::com.brarozo.xbrlXQuery.validator.dao.SharedDAO.getAPPPATH(), fileName);
                        }
                    }
                }
            }

            // Clears the shared flag on every lookup, whether the file was found or not, so a
            // value set through setFlag does not outlast a later getFilePath call.
            global::com.brarozo.xbrlXQuery.validator.util.FileStructure.flag = false;
            global::com.brarozo.xbrlXQuery.validator.util.FileStructure.logger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, (object)"Exiting from getFilePath method of FileStructure ");
            // Backslashes become forward slashes, so callers see one separator style. A miss in
            // both folders still returns "NULL", since it has no backslash to replace.
            return global::java.lang.String.instancehelper_replace(path, '\\', '/');
        }

        /// <summary>
        /// Maps each entry through the string overload, keeping order and size. Every entry must be
        /// a string for the cast to succeed.
        /// </summary>
        public static global::java.util.List getFileName(global::java.util.List list)
        {
            java.util.ArrayList fileName = new global::java.util.ArrayList();
            for (int i = 0; i < list.size(); i++)
            {
                ((global::java.util.List)fileName).add((object)com.brarozo.xbrlXQuery.validator.util.FileStructure.getFileName((string)list.get(i)));
            }

            return fileName;
        }

        public static bool isFlag()
        {
            return global::com.brarozo.xbrlXQuery.validator.util.FileStructure.flag;
        }

        public static void setFlag(bool flag)
        {
            com.brarozo.xbrlXQuery.validator.util.FileStructure.flag = flag;
        }

        /// <summary>
        /// Sets the logger and clears flag before any static member of the class is used.
        /// </summary>
        static FileStructure()
        {
            global::com.brarozo.xbrlXQuery.validator.util.FileStructure.logger = global::org.apache.log4j.Logger.getLogger(global::ikvm.@internal.ClassLiteral<global::com.brarozo.xbrlXQuery.validator.util.FileStructure>.Value);
            global::com.brarozo.xbrlXQuery.validator.util.FileStructure.flag = false;
        }

    }
}
