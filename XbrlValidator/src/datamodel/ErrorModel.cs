/*
 * Builds, prunes, writes and reads back a nested collection of validation findings. The collection
 * is a Hashtable keyed by a parent name; each value maps a file name to a map from error code to a
 * HashSet of element strings. The synchronized helpers get or create each level, and
 * removeEmptykeys drops levels that ended up empty. getErrorXml and both createErrorFile overloads
 * walk the collection held by a LocalDAO, look up each code in the "error" resource bundle, and
 * emit the same ErrorDetail XML to a string or a file, adding to the DAO's error and warning
 * counts as they go. generateHashtableforErrorFile parses an ErrorDetail file back into a
 * different nesting of lists and maps.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using java.util;
using org.w3c.dom;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.util;

namespace com.brarozo.xbrl.validator.datamodel
{
    /// <summary>
    /// Holds only static helpers plus one instance method. The Synchronized attribute on a static
    /// method locks on the type, so addErrorCode, addErrorType and addFile share a single lock and
    /// never run at the same time. removeEmptykeys and the writers take no lock.
    /// </summary>
    public class ErrorModel
    {
        /// <summary>
        /// Loaded once when the class is first used. Every error code passed to the writers must be
        /// a key in this bundle; its value is expected to be "description#type". For example,
        /// "Missing context#Error" yields the Type "Error" and the Description "Missing context".
        /// </summary>
        private static ResourceBundle res = ResourceBundle.getBundle("error");

        /// <summary>
        /// Records one element under an error code inside a file's code map. Because the value is a
        /// HashSet, adding the same element string twice for one code keeps a single entry. An
        /// existing value must be a HashSet, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void addErrorCode(string errorCode, HashMap localHashMap, string element)
        {
            // Either the existing set for the code is extended, or a new one-element set is
            // stored, so a code never appears with an empty set from this method.
            if (localHashMap.containsKey(errorCode))
            {
                ((HashSet)localHashMap.get(errorCode)).add(element);
            }
            else
            {
                HashSet localHashSet = new HashSet();
                localHashSet.add(element);
                localHashMap.put(errorCode, localHashSet);
            }
        }

        /// <summary>
        /// Get-or-create for the top level. It returns the HashMap stored under errorType, adding
        /// an empty one first if the key is absent, so callers always receive a live map they can
        /// fill. java.util.Hashtable rejects a null key, so errorType must not be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static HashMap addErrorType(string errorType, Hashtable localHashTable)
        {
            if (localHashTable.containsKey(errorType))
            {
                return (HashMap)localHashTable.get(errorType);
            }
            // The new map is stored before it is returned, so later calls with the same errorType
            // get this same instance.
            localHashTable.put(errorType, new HashMap());
            return (HashMap)localHashTable.get(errorType);
        }

        /// <summary>
        /// Get-or-create for a per-file entry in the given map, returning the stored TreeMap. If
        /// the key already holds a value, that value must be a TreeMap or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static TreeMap addFile(string file, HashMap localHash)
        {
            if (localHash.containsKey(file))
            {
                return (TreeMap)localHash.get(file);
            }
            localHash.put(file, new TreeMap());
            return (TreeMap)localHash.get(file);
        }

        /// <summary>
        /// Prunes the first two levels of the error collection. A parent whose map is empty is
        /// removed. Otherwise, every file entry whose map is empty is removed, and the parent goes
        /// too if that left it empty. For example, {"A": {}, "B": {"f.xml": {}}} becomes empty.
        /// Sets at the third level are not inspected.
        /// </summary>
        public static void removeEmptykeys(Hashtable errorHash)
        {
            // The keys are copied into an array first, so removing entries inside the loop does
            // not disturb the iteration that is still running.
            object[] Error = errorHash.keySet().toArray();
            for (int i = 0; i < Error.Length; i++)
            {
                if (((HashMap)errorHash.get((string)Error[i])).size() == 0)
                {
                    errorHash.remove((string)Error[i]);
                }
                else
                {
                    // Inner entries are also read through a key snapshot for the same reason, and
                    // each value must be a HashMap for the size check.
                    HashMap localType = (HashMap)errorHash.get((string)Error[i]);
                    object[] type = localType.keySet().toArray();
                    for (int j = 0; j < type.Length; j++)
                    {
                        if (((HashMap)localType.get((string)type[j])).size() == 0)
                        {
                            localType.remove((string)type[j]);
                        }
                    }
                    // The parent's size is checked again after the inner pruning, because removing
                    // all of its file entries leaves it empty.
                    if (((HashMap)errorHash.get((string)Error[i])).size() == 0)
                    {
                        errorHash.remove((string)Error[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Parses an ErrorDetail file into Hashtable[root child name] → list of maps {file name →
        /// list of maps {"code---Type" → map {description → list of "linenumber%.%element"}}}. Only
        /// errors whose first child is ErrorDescription are captured. On any exception the error is
        /// printed to standard error and whatever was built so far is returned.
        /// </summary>
        public virtual Hashtable generateHashtableforErrorFile(string Filename)
        {
            Hashtable localHashtable = new Hashtable();
            // Declared outside all loops, so an Error element whose attributes do not match the
            // expected names keeps the code and Type from the previous error.
            string type = "";
            string Description = "";
            try
            {
                Document localDocument = XMLReader.getReader(Filename);
                if (localDocument.getDocumentElement().hasChildNodes())
                {
                    NodeList localNodeList1 = localDocument.getDocumentElement().getChildNodes();
                    // Every child of the root gets an entry under its node name, even with an
                    // empty list. This includes count elements that hold no filename children. A
                    // later child with the same name replaces the earlier entry.
                    for (int parentIndex = 0; parentIndex < localNodeList1.getLength(); parentIndex++)
                    {
                        Node localNode1 = localNodeList1.item(parentIndex);
                        ArrayList localArrayList2 = new ArrayList();
                        if (localNode1.hasChildNodes())
                        {
                            NodeList localNodeList2 = localNode1.getChildNodes();
                            for (int childIndex = 0; childIndex < localNodeList2.getLength(); childIndex++)
                            {
                                Node localNode2 = localNodeList2.item(childIndex);
                                // Only children named exactly "filename" are read. Other children
                                // of a parent node contribute nothing to its list.
                                if (localNode2.getNodeName().ToString().Equals("filename"))
                                {
                                    // Maps this file's first attribute value, the name written by
                                    // the serializers, to the list of parsed errors.
                                    HashMap localHashMap = new HashMap();
                                    ArrayList localArrayList4 = new ArrayList();
                                    for (int i = 0; i < localNode2.getChildNodes().getLength(); i++)
                                    {
                                        // Child nodes with no children of their own, such as
                                        // whitespace text, are skipped. This is also what keeps
                                        // getFirstChild below from returning null.
                                        if (localNode2.getChildNodes().item(i).hasChildNodes())
                                        {
                                            // Attributes are read by position: the second must be
                                            // named "code" and the first "Type". An attribute
                                            // found at another position is not taken, and the
                                            // previous value stays.
                                            if (localNode2.getChildNodes().item(i).getAttributes().item(1).getNodeName().Equals("code"))
                                            {
                                                type = localNode2.getChildNodes().item(i).getAttributes().item(1).getNodeValue();
                                            }
                                            if (localNode2.getChildNodes().item(i).getAttributes().item(0).getNodeName().Equals("Type"))
                                            {
                                                Description = localNode2.getChildNodes().item(i).getAttributes().item(0).getNodeValue();
                                            }
                                            // Only the error's first child is checked, so an error
                                            // whose first child is not ErrorDescription, for
                                            // example a kept whitespace node, is dropped.
                                            if (localNode2.getChildNodes().item(i).getFirstChild().getNodeName().Equals("ErrorDescription"))
                                            {
                                                HashMap localHashMap1 = new HashMap();
                                                HashMap localHashMap2 = new HashMap();
                                                ArrayList localArrayList5 = new ArrayList();
                                                string errorDescription = "";
                                                // Scans the ErrorDescription children. The last
                                                // Description wins, and each ElementName adds one
                                                // entry to the list.
                                                for (int descIndex = 0; descIndex < localNode2.getChildNodes().item(i).getFirstChild().getChildNodes().getLength(); descIndex++)
                                                {
                                                    if (localNode2.getChildNodes().item(i).getFirstChild().getChildNodes().item(descIndex).getNodeName().Equals("Description"))
                                                    {
                                                        errorDescription = localNode2.getChildNodes().item(i).getFirstChild().getChildNodes().item(descIndex).getTextContent();
                                                    }
                                                    if (localNode2.getChildNodes().item(i).getFirstChild().getChildNodes().item(descIndex).getNodeName().Equals("ElementName"))
                                                    {
                                                        string lineNumber = localNode2.getChildNodes().item(i).getFirstChild().getChildNodes().item(descIndex).getAttributes().item(0).getNodeValue();
                                                        localArrayList5.add(lineNumber + "%.%" + localNode2.getChildNodes().item(i).getFirstChild().getChildNodes().item(descIndex).getTextContent());
                                                    }
                                                }
                                                localHashMap2.put(errorDescription, localArrayList5);
                                                // The key joins code and Type with "---". For
                                                // example, code "E1" and Type "Error" give
                                                // "E1---Error".
                                                localHashMap1.put(type + "---" + Description, localHashMap2);
                                                localArrayList4.add(localHashMap1);
                                            }
                                        }
                                    }
                                    localHashMap.put(localNode2.getAttributes().item(0).getNodeValue(), localArrayList4);
                                    localArrayList2.add(localHashMap);
                                }
                            }
                        }
                        // Stores this root child's collected file maps under its node name.
                        localHashtable.put(localNode1.getNodeName(), localArrayList2);
                    }
                }
            }
            catch (Exception localException)
            {
                Console.Error.WriteLine(localException);
            }
            return localHashtable;
        }

        /// <summary>
        /// Serializes the DAO's error collection to an XML string: ErrorDetail → parent element →
        /// filename → Error(code, Type) → ErrorDescription with a Description and one ElementName
        /// per recorded element, followed by the counts. Output order follows the hash iteration
        /// order of each map and set, so it is not sorted.
        /// </summary>
        public static string getErrorXml(LocalDAO localDAO)
        {
            // Declared outside the try, but assigned on its first line, so the catch still reaches
            // a builder and the partial XML built before a failure is returned.
            StringBuilder localStringBuilder = null;
            try
            {
                localStringBuilder = new StringBuilder();
                localStringBuilder.Append("<?xml version='1.0' encoding='utf-8'?><ErrorDetail>");

                // Parent names become element names verbatim, so each key must be a valid XML
                // name.
                Hashtable localErrorData = localDAO.getErrorDetail();
                Iterator localParentIterator = localErrorData.keySet().iterator();


                while (localParentIterator.hasNext())
                {
                    string localParent = (string) localParentIterator.next();
                    HashMap localFileData = (HashMap) localErrorData.get(localParent);

                    // Parents, files and codes with no entries produce no element at all, so the
                    // output contains no empty wrappers.
                    if (localFileData.size() > 0)
                    {
                        localStringBuilder.Append("<" + localParent + ">");

                        Iterator localFileIterator = localFileData.keySet().iterator();
                        while (localFileIterator.hasNext())
                        {
                            string localFileName = (string) localFileIterator.next();
                            HashMap localCodeData = (HashMap) localFileData.get(localFileName);

                            if (localCodeData.size() > 0)
                            {
                                localStringBuilder.Append("<filename name = '" + localFileName + "'>");

                                Iterator localErrIterator = localCodeData.keySet().iterator();
                                while (localErrIterator.hasNext())
                                {
                                    string localErrorCode = (string) localErrIterator.next();
                                    HashSet localErrData = (HashSet) localCodeData.get(localErrorCode);

                                    if (localErrData.size() > 0)
                                    {
                                        // The bundle lookup throws for a code missing from the
                                        // "error" bundle. The catch then ends the whole
                                        // serialization, and only the XML built up to that point
                                        // is returned.
                                        string LocalErrType = res.getString(localErrorCode);
                                        // This is the text after the last '#'. When there is no
                                        // '#', LastIndexOf gives -1 and +1 gives 0, so the whole
                                        // bundle value becomes the Type.
                                        string ErrorType = LocalErrType.Substring(LocalErrType.LastIndexOf('#') + 1);

                                        // Counts are added once per distinct code per file, not
                                        // once per element. For example, a code with three
                                        // elements in one file and one element in another adds 2.
                                        // A Type other than error or warning is written but
                                        // counted in neither total.
                                        if (string.Equals(ErrorType, "error", StringComparison.OrdinalIgnoreCase))
                                        {
                                            // The counts live on the DAO and are only ever
                                            // increased here, so each call adds to whatever they
                                            // already held.
                                            localDAO.setErrorCount(localDAO.getErrorCount() + 1);
                                        }
                                        else if (string.Equals(ErrorType, "warning", StringComparison.OrdinalIgnoreCase))
                                        {
                                            localDAO.setWarningCount(localDAO.getWarningCount() + 1);
                                        }
                                        Iterator localIterator1 = localErrData.iterator();
                                        if (localErrData.size() > 0)
                                        {
                                            localStringBuilder.Append("<Error code = '" + localErrorCode + "'" + " Type = '" + ErrorType + "'" + ">");
                                            string Description;
                                            // The Description is the text before the last '#', or
                                            // the whole value when it has none. For example,
                                            // "a#b#Warning" gives the Description "a#b" and the
                                            // Type "Warning".
                                            if (LocalErrType.LastIndexOf('#') == -1)
                                                Description = LocalErrType;
                                            else
                                                Description = LocalErrType.Substring(0, LocalErrType.LastIndexOf('#'));
                                            localStringBuilder.Append("<ErrorDescription>" + "<Description>" + Description + "</Description>");
                                            while (localIterator1.hasNext())
                                            {
                                                string s = (string) localIterator1.next();
                                                // Null members of the set are skipped without
                                                // output.
                                                if (s != null)
                                                {
                                                    if (s.Contains("!!"))
                                                    {
                                                        // "!!" separates the element from its line number,
                                                        // and the last occurrence is used. For example,
                                                        // "a!!b!!7" becomes linenumber '7' with the text
                                                        // "a!!b".
                                                        localStringBuilder.Append("<ElementName linenumber = '" + s.Substring(s.LastIndexOf("!!", StringComparison.Ordinal) + 2) + "'>" + s.Substring(0, s.LastIndexOf("!!", StringComparison.Ordinal)) + "</ElementName>");
                                                    }
                                                    else
                                                    {
                                                        // Entries without "!!" are written whole, with an
                                                        // empty linenumber attribute.
                                                        localStringBuilder.Append("<ElementName linenumber = ''>" + s + "</ElementName>");
                                                    }
                                                }
                                            }
                                            localStringBuilder.Append("</ErrorDescription>");
                                            localStringBuilder.Append("</Error>");
                                        }
                                    }

                                }
                                localStringBuilder.Append("</filename>");

                            }
                        }
                        localStringBuilder.Append("</" + localParent + ">");

                    }
                }

                // The totals are written after all parents, so they reflect the increments made
                // during this walk plus any earlier value on the DAO.
                localStringBuilder.Append("<ErrorCount>" + localDAO.getErrorCount() + "</ErrorCount>");
                localStringBuilder.Append("<WarningCount>" + localDAO.getWarningCount() + "</WarningCount>");
                localStringBuilder.Append("</ErrorDetail>");
            }
            catch (Exception localException)
            {
                Console.Error.WriteLine(localException);
            }
            return localStringBuilder.ToString();
        }

        /// <summary>
        /// Writes the same XML that getErrorXml builds, streamed as UTF-8 bytes into a file in
        /// folder, and adds to the DAO's counts in the same way. An empty fileName1 gives
        /// Error.xml. Otherwise the name before the first '.' gets the suffix "-Error.xml".
        /// </summary>
        public static void createErrorFile(LocalDAO localDAO, string folder, string fileName1)
        {
            try
            {
                java.io.File localFile;
                if (fileName1.Equals("")) {
                    localFile = new java.io.File(folder + java.io.File.separator + "Error.xml");
                }else
                {
                    // The name is cut at the first '.', so "report.v2.xml" gives
                    // "report-Error.xml". A name with no '.' makes Substring throw; the catch
                    // prints the error and no file is created.
                    localFile = new java.io.File(folder + java.io.File.separator + fileName1.Substring(0, fileName1.IndexOf('.')) + "-Error.xml");
                }
                // FileOutputStream creates the file or truncates an existing one, so each call
                // replaces any earlier output with the same name.
                java.io.FileOutputStream outputStream = new java.io.FileOutputStream(localFile);
                outputStream.write(Encoding.UTF8.GetBytes("<?xml version='1.0' encoding='utf-8'?><ErrorDetail>"));

                // From here on, the walk and the skipping rules match getErrorXml; the only
                // difference is that each fragment is encoded and written immediately.
                Hashtable localErrorData = localDAO.getErrorDetail();
                Iterator localParentIterator = localErrorData.keySet().iterator();

                while (localParentIterator.hasNext())
                {
                    string localParent = (string) localParentIterator.next();
                    HashMap localFileData = (HashMap) localErrorData.get(localParent);

                    if (localFileData.size() > 0)
                    {
                        outputStream.write(Encoding.UTF8.GetBytes("<" + localParent + ">"));
                        Iterator localFileIterator = localFileData.keySet().iterator();

                        while (localFileIterator.hasNext())
                        {
                            string localFileName = (string) localFileIterator.next();
                            HashMap localCodeData = (HashMap) localFileData.get(localFileName);

                            if (localCodeData.size() > 0)
                            {
                                outputStream.write(Encoding.UTF8.GetBytes("<filename name = '" + localFileName + "'>"));
                                Iterator localErrIterator = localCodeData.keySet().iterator();

                                while (localErrIterator.hasNext())
                                {
                                    string localErrorCode = (string) localErrIterator.next();
                                    HashSet localErrData = (HashSet) localCodeData.get(localErrorCode);

                                    if (localErrData.size() > 0)
                                    {
                                        // A code missing from the bundle throws here, and the
                                        // catch ends the write. The file is then left holding only
                                        // the fragments written so far.
                                        string LocalErrType = res.getString(localErrorCode);
                                        string ErrorType = LocalErrType.Substring(LocalErrType.LastIndexOf('#') + 1);

                                        if (string.Equals(ErrorType, "error", StringComparison.OrdinalIgnoreCase))
                                        {
                                            localDAO.setErrorCount(localDAO.getErrorCount() + 1);
                                        }
                                        else if (string.Equals(ErrorType, "warning", StringComparison.OrdinalIgnoreCase))
                                        {
                                            localDAO.setWarningCount(localDAO.getWarningCount() + 1);
                                        }
                                        Iterator localIterator1 = localErrData.iterator();
                                        if (localErrData.size() > 0)
                                        {
                                            outputStream.write(Encoding.UTF8.GetBytes("<Error code = '" + localErrorCode + "'" + " Type = '" + ErrorType + "'" + ">"));
                                            string Description;
                                            if (LocalErrType.LastIndexOf('#') == -1)
                                                Description = LocalErrType;
                                            else
                                                Description = LocalErrType.Substring(0, LocalErrType.LastIndexOf('#'));
                                            outputStream.write(Encoding.UTF8.GetBytes("<ErrorDescription>" + "<Description>" + Description + "</Description>"));
                                            while (localIterator1.hasNext())
                                            {
                                                string s = (string) localIterator1.next();
                                                if (s != null)
                                                {
                                                    if (s.Contains("!!"))
                                                    {
                                                        // Splits on the last "!!" just as getErrorXml does,
                                                        // putting the line number in the attribute and the
                                                        // element in the text.
                                                        outputStream.write(Encoding.UTF8.GetBytes("<ElementName linenumber = '" + s.Substring(s.LastIndexOf("!!", StringComparison.Ordinal) + 2) + "'>" + s.Substring(0, s.LastIndexOf("!!", StringComparison.Ordinal)) + "</ElementName>"));
                                                    }
                                                    else
                                                    {
                                                        outputStream.write(Encoding.UTF8.GetBytes("<ElementName linenumber = ''>" + s + "</ElementName>"));
                                                    }
                                                }
                                            }
                                            outputStream.write(Encoding.UTF8.GetBytes("</ErrorDescription>"));
                                            outputStream.write(Encoding.UTF8.GetBytes("</Error>"));
                                        }
                                    }
                                }
                                outputStream.write(Encoding.UTF8.GetBytes("</filename>"));
                            }
                        }
                        outputStream.write(Encoding.UTF8.GetBytes("</" + localParent + ">"));
                    }
                }
                // The totals include any count the DAO held before this call, such as one left by
                // an earlier getErrorXml on the same DAO.
                outputStream.write(Encoding.UTF8.GetBytes("<ErrorCount>" + localDAO.getErrorCount() + "</ErrorCount>"));
                outputStream.write(Encoding.UTF8.GetBytes("<WarningCount>" + localDAO.getWarningCount() + "</WarningCount>"));
                outputStream.write(Encoding.UTF8.GetBytes("</ErrorDetail>"));
                // The stream is closed only on this path, after the closing root tag has been
                // written.
                outputStream.close();
            }
            catch (Exception localException)
            {
                // Failures are printed to standard error and are not rethrown, so the caller
                // cannot tell from the return whether the file was written.
                Console.Error.WriteLine(localException);
            }
        }

        /// <summary>
        /// Same walk, output and counting as the three-argument overload, always writing
        /// folder/Error.xml and replacing any existing file.
        /// </summary>
        public static void createErrorFile(LocalDAO localDAO, string folder)
        {
            try
            {
                java.io.File localFile = new java.io.File(folder + java.io.File.separator + "Error.xml");
                java.io.FileOutputStream outputStream = new java.io.FileOutputStream(localFile);
                // The declaration and the root start tag are written separately, but the bytes
                // match those of the other writers.
                outputStream.write(Encoding.UTF8.GetBytes("<?xml version='1.0' encoding='utf-8'?>"));

                outputStream.write(Encoding.UTF8.GetBytes("<ErrorDetail>"));
                Hashtable localErrorData = localDAO.getErrorDetail();
                Iterator localParentIterator = localErrorData.keySet().iterator();

                while (localParentIterator.hasNext())
                {
                    string localParent = (string) localParentIterator.next();
                    HashMap localFileData = (HashMap) localErrorData.get(localParent);

                    if (localFileData.size() > 0)
                    {
                        outputStream.write(Encoding.UTF8.GetBytes("<" + localParent + ">"));
                        Iterator localFileIterator = localFileData.keySet().iterator();

                        while (localFileIterator.hasNext())
                        {
                            string localFileName = (string) localFileIterator.next();
                            HashMap localCodeData = (HashMap) localFileData.get(localFileName);

                            if (localCodeData.size() > 0)
                            {
                                outputStream.write(Encoding.UTF8.GetBytes("<filename name = '" + localFileName + "'>"));
                                Iterator localErrIterator = localCodeData.keySet().iterator();

                                while (localErrIterator.hasNext())
                                {
                                    string localErrorCode = (string) localErrIterator.next();
                                    HashSet localErrData = (HashSet) localCodeData.get(localErrorCode);

                                    if (localErrData.size() > 0)
                                    {
                                        // As in the other writers, each code must exist in the
                                        // "error" bundle, or the write stops at this code.
                                        string LocalErrType = res.getString(localErrorCode);
                                        string ErrorType = LocalErrType.Substring(LocalErrType.LastIndexOf('#') + 1);

                                        if (string.Equals(ErrorType, "error", StringComparison.OrdinalIgnoreCase))
                                        {
                                            localDAO.setErrorCount(localDAO.getErrorCount() + 1);
                                        }
                                        else if (string.Equals(ErrorType, "warning", StringComparison.OrdinalIgnoreCase))
                                        {
                                            localDAO.setWarningCount(localDAO.getWarningCount() + 1);
                                        }
                                        Iterator localIterator1 = localErrData.iterator();
                                        if (localErrData.size() > 0)
                                        {
                                            outputStream.write(Encoding.UTF8.GetBytes("<Error code = '" + localErrorCode + "'" + " Type = '" + ErrorType + "'" + ">"));
                                            string Description;
                                            if (LocalErrType.LastIndexOf('#') == -1)
                                                Description = LocalErrType;
                                            else
                                                Description = LocalErrType.Substring(0, LocalErrType.LastIndexOf('#'));
                                            outputStream.write(Encoding.UTF8.GetBytes("<ErrorDescription>" + "<Description>" + Description + "</Description>"));
                                            while (localIterator1.hasNext())
                                            {
                                                string s = (string) localIterator1.next();
                                                if (s != null)
                                                {
                                                    if (s.Contains("!!"))
                                                    {
                                                        outputStream.write(Encoding.UTF8.GetBytes("<ElementName linenumber = '" + s.Substring(s.LastIndexOf("!!", StringComparison.Ordinal) + 2) + "'>" + s.Substring(0, s.LastIndexOf("!!", StringComparison.Ordinal)) + "</ElementName>"));
                                                    }
                                                    else
                                                    {
                                                        outputStream.write(Encoding.UTF8.GetBytes("<ElementName linenumber = ''>" + s + "</ElementName>"));
                                                    }
                                                }
                                            }
                                            outputStream.write(Encoding.UTF8.GetBytes("</ErrorDescription>"));
                                            outputStream.write(Encoding.UTF8.GetBytes("</Error>"));
                                        }
                                    }
                                }
                                outputStream.write(Encoding.UTF8.GetBytes("</filename>"));
                            }
                        }
                        outputStream.write(Encoding.UTF8.GetBytes("</" + localParent + ">"));
                    }
                }
                // The totals follow all parents and include counts carried on the DAO from before
                // this call.
                outputStream.write(Encoding.UTF8.GetBytes("<ErrorCount>" + localDAO.getErrorCount() + "</ErrorCount>"));
                outputStream.write(Encoding.UTF8.GetBytes("<WarningCount>" + localDAO.getWarningCount() + "</WarningCount>"));
                outputStream.write(Encoding.UTF8.GetBytes("</ErrorDetail>"));
                outputStream.close();
            }
            catch (Exception localException)
            {
                Console.Error.WriteLine(localException);
            }
        }
    }
}
