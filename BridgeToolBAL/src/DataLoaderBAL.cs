/*
 * Manages a per-form data-source folder in which each upload date has its own subfolder and Excel
 * workbooks sit one level further down. GetUploadedFilesForDate lists the files there whose names
 * begin with a known provider. ValidateUploadingFile runs the provider's parser over one file, and
 * SaveUploadedFile copies a file in under a provider_from_to name, clearing any earlier file with
 * the same base name. DeleteUploadFile removes an entry, and the preference methods read and
 * rewrite a key=value text file. Every method except GetFormDetails catches its exceptions, logs
 * them, stores the message in errorStr and returns null or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using BridgeTool.BO;

namespace BridgeTool.BAL
{
    public class DataLoaderBAL
    {
        /// <summary>
        /// Message of the last failure, or ProviderData's validation text. This class only sets it
        /// on failure and never clears it, so read it only right after a call returns null or
        /// false.
        /// </summary>
        public string errorStr = "";

        /// <summary>
        /// Reads the folder dataSrcPath + date, joined as plain strings with no separator added. It
        /// returns null, not an empty list, when that folder is missing or anything throws. An
        /// empty list means the folder exists but no file name matched a provider.
        /// </summary>
        public List<UploadFilesBO> GetUploadedFilesForDate(String date, String formName)
        {
            try
            {
                List<UploadFilesBO> uplFileslst = new List<UploadFilesBO>();
                //Get data source path
                FolderPath fPath = new FolderPath();
                String dataSrcPath = fPath.getPath("DataSource", formName);
                fPath = null;

                ProviderBAL prvBAL = new ProviderBAL();
                List<ProviderBO> providerLst = prvBAL.GetProviderLists(formName);
                prvBAL = null;

                DirectoryInfo dirInfo = new DirectoryInfo(dataSrcPath + date);

                if (!dirInfo.Exists) return null;

                //Get files
                FileInfo[] fi = dirInfo.GetFiles();

                //Get sub-directories
                DirectoryInfo[] diSubDirs = dirInfo.GetDirectories();

                UploadFilesBO up = null;
                String filename;
                String[] dates;
                String filesname;
                foreach (FileInfo fcurr in fi)
                {
                    up = new UploadFilesBO();
                    up.FileName = fcurr.Name;
                    // Strip the extension, split on '_', keep the last token as ToDate and drop
                    // the last two tokens with their two underscores to get the provider name. For
                    // PROV_A_111_222.dat the tokens are PROV, A, 111 and 222, so ToDate is 222 and
                    // 14 - (3 + 3) - 2 = 6 characters give PROV_A. A name with fewer than two
                    // underscores throws, and the whole call then returns null through the catch.
                    filename = fcurr.Name.Substring(0, fcurr.Name.Length - fcurr.Extension.Length);
                    dates = filename.Split('_');
                    up.Date = date;
                    up.ToDate = dates[dates.Length - 1];
                    filesname = filename.Substring(0, filename.Length - (dates[dates.Length - 1].Length + dates[dates.Length - 2].Length) - 2);
                    // Exact, case-sensitive match against every provider. Unmatched files are left
                    // out. If several providers share a name, the same object is added once per
                    // match and keeps the last one as ProviderObj.
                    foreach (ProviderBO currprovider in providerLst)
                    {
                        if (currprovider.Name == filesname)
                        {
                            up.ProviderObj = currprovider;
                            uplFileslst.Add(up);
                        }
                    }
                }

                // Process files within sub-directories
                FileInfo[] subfi = null;
                // Subfolders contribute only .xls and .xlsx files, compared case-sensitively, so
                // the companion .xml written by SaveUploadedFile is not listed. Their names are
                // parsed the same way as above.
                foreach (DirectoryInfo subDir in diSubDirs)
                {
                    subfi = subDir.GetFiles();
                    foreach (FileInfo subFile in subfi)
                    {
                        if (subFile.Extension == ".xls" || subFile.Extension == ".xlsx")
                        {
                            up = new UploadFilesBO();
                            up.FileName = subFile.Name;
                            filename = subFile.Name.Substring(0, subFile.Name.Length - subFile.Extension.Length);
                            dates = filename.Split('_');
                            up.Date = date;
                            up.ToDate = dates[dates.Length - 1];
                            filesname = filename.Substring(0, filename.Length - (dates[dates.Length - 1].Length + dates[dates.Length - 2].Length) - 2);
                            foreach (ProviderBO currprovider in providerLst)
                            {
                                if (currprovider.Name == filesname)
                                {
                                    up.ProviderObj = currprovider;
                                    uplFileslst.Add(up);
                                }
                            }
                        }
                    }
                }

                return uplFileslst;
            }
            catch (Exception exe)
            {
                errorStr = exe.Message;
                new ErrorLog().Save(exe);
                return null;
            }
        }

        /// <summary>
        /// Parses the file through ProviderData with getData(false). A false result passes the
        /// parser's own error text on through errorStr.
        /// </summary>
        public bool ValidateUploadingFile(UploadFilesBO upl, string formName)
        {
            try
            {
                ProviderData pr = new ProviderData(upl.ProviderObj, formName, upl.FileName);
                //Validate
                bool result = pr.getData(false);
                if (!result)
                {
                    errorStr = pr.errorStr;
                    return false;
                }
                return true;

            }
            catch (Exception exe)
            {
                errorStr = exe.Message;
                new ErrorLog().Save(exe);
                return false;
            }
        }

        /// <summary>
        /// upl.Date must have three '-'-separated parts, and so must ToDate when it is non-empty;
        /// with fewer parts the call throws and returns false. An empty or null ToDate reuses Date
        /// for both halves. upl.FileName is read as the source path and, on success, is overwritten
        /// with the new bare name.
        /// </summary>
        public bool SaveUploadedFile(UploadFilesBO upl, String formName)
        {
            try
            {
                String[] dates = upl.Date.Split('-'); ////Actually this is from_date
                String[] dates1 = upl.Date.Split('-');//This is to_date
                String[] files = upl.FileName.Split('.');
                String final_filename = string.Empty;
                if ((upl.ToDate != "")&&(upl.ToDate !=null))
                {
                     dates1 = upl.ToDate.Split('-');
                }
                // The parts are joined without dashes, and the source's last extension is kept.
                // Date x-y-z, an empty ToDate, provider P and source in.csv give P_xyz_xyz.csv.
                final_filename = upl.ProviderObj.Name + "_" + dates[0] + dates[1] + dates[2] + "_" + dates1[0] + dates1[1] + dates1[2] + "." + files[files.Length - 1];
                String sPath = upl.Date;
                //Get data source path
                FolderPath fPath = new FolderPath();
                String dataSrcPath = fPath.getPath("DataSource", formName);

                DirectoryInfo destinFldrInfo = null;
                if (!Directory.Exists((dataSrcPath + sPath)))
                    destinFldrInfo = Directory.CreateDirectory((dataSrcPath + sPath));
                else destinFldrInfo = new DirectoryInfo((dataSrcPath + sPath));

                // subDir ends as the last existing subfolder listed, or null when there are none.
                // Excel files and their XML are cleared and written there.
                DirectoryInfo[] dirInfo = destinFldrInfo.GetDirectories();
                DirectoryInfo subDir = null;
                foreach (DirectoryInfo d in dirInfo)
                {
                    String dataFileSrcPath = d.Name;
                    if (!Directory.Exists((dataSrcPath + sPath + "\\" + dataFileSrcPath)))
                        subDir = Directory.CreateDirectory((dataSrcPath + sPath + "\\" + dataFileSrcPath));
                    else subDir = new DirectoryInfo((dataSrcPath + sPath + "\\" + dataFileSrcPath));
                }

                //txt,xls,xlsx,xml,dat
                //Delete existing same files
                String[] arrFile = final_filename.Split('.');

                // The base name is final_filename without its last extension, with any other dots
                // dropped because the pieces are joined without them. For example, P_xyz_xyz.csv
                // gives P_xyz_xyz.
                String fileName = "";
                for (int i = 0; i < arrFile.Length - 1; i++)
                {
                    fileName = fileName + arrFile[i];
                }
                // .dat
                if (File.Exists(dataSrcPath + sPath + @"\" + fileName + ".dat"))
                {
                    // Every handled extension is cleared under the same base name: .dat and .txt
                    // in the date folder, and .xls, .xlsx and .xml in subDir. Re-uploading the
                    // same provider and period as another type therefore leaves a single file.
                    File.Delete(dataSrcPath + sPath + @"\" + fileName + ".dat");

                }
                //.txt
                if (File.Exists(dataSrcPath + sPath + @"\" + fileName + ".txt"))
                {
                    File.Delete(dataSrcPath + sPath + @"\" + fileName + ".txt");
                }
                //.xls
                if (File.Exists(subDir + @"\" + fileName + ".xls"))
                {
                    File.Delete(subDir + @"\" + fileName + ".xls");
                }
                //.xlsx
                if (File.Exists(subDir + @"\" + fileName + ".xlsx"))
                {
                    File.Delete(subDir + @"\" + fileName + ".xlsx");
                }

                //.xml
                if (File.Exists(subDir + @"\" + fileName + ".xml"))
                {
                    File.Delete(subDir + @"\" + fileName + ".xml");
                }

                // The extension test is case-sensitive and uses the source name. Excel sources go
                // into subDir with overwrite, and any other type is copied into the date folder
                // itself.
                if ((files[files.Length - 1] == "xls" || files[files.Length - 1] == "xlsx"))
                {
                    String refXmlFilePath = new FolderPath().getPath("IntermediateExcel", formName);

                    File.Copy(upl.FileName, subDir + @"\" + final_filename, true);
                    // The IntermediateExcel file is copied beside the workbook as base.xml and
                    // then deleted, so one save consumes it. This copy does not overwrite, and it
                    // only succeeds because the .xml delete above has already run.
                    if (File.Exists(refXmlFilePath))
                    {
                        File.Copy(refXmlFilePath, subDir + @"\" + fileName + ".xml");
                        File.Delete(refXmlFilePath);
                    }
                }
                else
                    File.Copy(upl.FileName, (dataSrcPath + sPath + @"\" + final_filename), true);
                upl.FileName = final_filename;
                return true;
            }
            catch (Exception exe)
            {
                errorStr = exe.Message;
                new ErrorLog().Save(exe);
                return false;
            }
        }

        //Not using from frmSchedule: Done to avoid deleting file if data imported in DB is invalid.
        public bool DeleteUploadFile(UploadFilesBO delFile, String formName)
        {
            try
            {
                FolderPath fPath = new FolderPath();
                String dataSrcPath = fPath.getPath("DataSource", formName);

                // Looks for the file directly in the date folder first. Otherwise it treats the
                // text before the first '_' as a subfolder name and removes that folder. It
                // returns true even when neither is found.
                if (File.Exists(dataSrcPath + delFile.Date + "\\" + delFile.FileName))
                {
                    File.Delete(dataSrcPath + delFile.Date + "\\" + delFile.FileName);
                }
                else
                {
                    //Get FolderName from file name and delete that folder
                    String[] name = delFile.FileName.Split('_');
                    if (Directory.Exists(dataSrcPath + delFile.Date + "\\" + name[0]))
                    {
                        DirectoryInfo di = new DirectoryInfo(dataSrcPath + delFile.Date + "\\" + name[0]);
                        FileInfo[] filinfo = di.GetFiles();
                        // Files are emptied first because Directory.Delete without the recursive
                        // flag fails on a non-empty folder. A folder that still holds subfolders
                        // throws, and the method then returns false.
                        foreach (FileInfo f in filinfo)
                            f.Delete();
                        Directory.Delete(dataSrcPath + delFile.Date + "\\" + name[0]);
                    }
                }
                return true;
            }
            catch (Exception exe)
            {
                errorStr = exe.Message;
                new ErrorLog().Save(exe);
                return false;
            }
        }

        /// <summary>
        /// There is no try/catch here, so exceptions reach the caller and errorStr is left
        /// untouched.
        /// </summary>
        public List<FormDetailsBO> GetFormDetails(String formName)
        {
            FormDetails frmdetails = new FormDetails();
            List<FormDetailsBO> frmBOlst = frmdetails.ReadFormDetails(formName);

            return frmBOlst;
        }

        /// <summary>
        /// Returns the five keys BankCode, BankType, CmpCode, CmpUrl and CompanyName, with an empty
        /// string for any key absent from the file, or returns null on any exception.
        /// </summary>
        public Hashtable GetUserPreferences()
        {
            Hashtable htdetails = new Hashtable();
            try
            {
                FolderPath fPath = new FolderPath();
                String usrDetails = fPath.getPath("UserDetails", "");

                using (FileStream fs = File.Open(usrDetails, FileMode.OpenOrCreate, FileAccess.Read))
                {
                    using (TextReader reader = new StreamReader(fs))
                    {
                        String line = "";
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Keys are tested with Contains in this order, and the first hit wins.
                            // The value is only the text between the first and second '=', so
                            // CmpUrl=a=b yields a. A key that appears on two lines makes
                            // Hashtable.Add throw, so the method returns null.
                            if (line.Contains("BankCode="))
                            {
                                if (line.Split('=').Length > 1)
                                    htdetails.Add("BankCode", line.Split('=')[1]);
                            }
                            else if (line.Contains("BankType="))
                            {
                                if (line.Split('=').Length > 1)
                                    htdetails.Add("BankType", line.Split('=')[1]);
                            }
                            else if (line.Contains("CmpCode="))
                            {
                                if (line.Split('=').Length > 1)
                                    htdetails.Add("CmpCode", line.Split('=')[1]);
                            }
                            else if (line.Contains("CmpUrl="))
                            {
                                if (line.Split('=').Length > 1)
                                    htdetails.Add("CmpUrl", line.Split('=')[1]);
                            }
                            else if (line.Contains("CompanyName="))
                            {
                                if (line.Split('=').Length > 1)
                                    htdetails.Add("CompanyName", line.Split('=')[1]);
                            }
                        }
                        reader.Close();
                    }
                    fs.Close();
                }
                if (!htdetails.ContainsKey("BankCode"))
                {
                    htdetails.Add("BankCode", "");
                }
                if (!htdetails.ContainsKey("BankType"))
                {
                    htdetails.Add("BankType", "");
                }
                if (!htdetails.ContainsKey("CmpUrl"))
                {
                    htdetails.Add("CmpUrl", "");
                }
                if (!htdetails.ContainsKey("CmpCode"))
                {
                    htdetails.Add("CmpCode", "");
                }
                if (!htdetails.ContainsKey("CompanyName"))
                {
                    htdetails.Add("CompanyName", "");
                }
            }
            catch (Exception exe)
            {
                errorStr = exe.Message;
                new ErrorLog().Save(exe);
                return null;
            }
            return htdetails;
        }

        /// <summary>
        /// GetUserPreferences runs before FileMode.Create truncates the file. Old keys missing from
        /// userDetails are then added into the caller's table in place, so a partial update keeps
        /// the other settings.
        /// </summary>
        public bool SaveUserPreferences(Hashtable userDetails)
        {
            try
            {
                FolderPath fPath = new FolderPath();
                Hashtable olddetails = GetUserPreferences();
                using (FileStream fs = File.Open(fPath.getPath("UserDetails", ""), FileMode.Create, FileAccess.Write))
                {
                    using (TextWriter writer = new StreamWriter(fs))
                    {
                        foreach (string key in olddetails.Keys)
                        {
                            if (!userDetails.ContainsKey(key))
                            {
                                userDetails.Add(key, olddetails[key].ToString());
                            }
                        }
                        // Writes one key=value line per entry, in Hashtable order, which is not
                        // fixed. Keys beyond the five known ones are written, but
                        // GetUserPreferences does not read them back.
                        foreach (string key in userDetails.Keys)
                        {
                            writer.WriteLine(key + "=" + userDetails[key].ToString());
                        }
                        writer.Close();
                    }
                    fs.Close();
                }
            }
            catch (Exception exe)
            {
                errorStr = exe.Message;
                new ErrorLog().Save(exe);                
                return false;
            }
            return true;
        }
    }
}
