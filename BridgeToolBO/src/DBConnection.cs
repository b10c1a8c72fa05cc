/*
 * Keeps named database connection aliases in an XML file found through FolderPath, and turns them
 * into Oracle or SQL Server connection strings. Every method loads the file again, so a change
 * saved by SaveAlias, EditAlias or DeleteAlias is seen by the next read. The write methods save
 * the whole document back. Alias names are stored as plain text, while the other attributes pass
 * through EncryptDecrypt, so lookups match on Name directly and decrypt the rest. Failures are
 * logged with ErrorLog, copied into errorStr, and reported as null or false instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Xml.Linq;


namespace BridgeTool.BO
{
    public class DBConnection
    {
        /// <summary>
        /// Holds the message of the most recent caught exception. No method resets it on success,
        /// so after a later call works it may still hold an older error.
        /// </summary>
        public string errorStr = "";
        /// <summary>
        /// Builds a connection string from the alias's decrypted fields. Returns an empty string
        /// when no alias has that name or its DbType is neither "Oracle" nor "SQL Server", and null
        /// only when building the string throws. A failure inside GetAlias is caught there and
        /// arrives here as a missing alias.
        /// </summary>
        public string GetDbConnectionString(string aliasName)
        {
            try
            {
                string dbConn = string.Empty;
                DbConnBO objHost;
               
                    objHost = GetAlias(aliasName);
                    if (objHost != null)
                    {
                        // An empty Sid selects the service-name form. For example, Sid "" with
                        // ServiceName "sales" yields (SERVICE_NAME = sales), while Sid "x" yields
                        // (SID = x) and ServiceName is ignored.
                        if (objHost.DbType == "Oracle")
                        {
                            dbConn = "Data Source = " + "(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = "+objHost.ServerName+")(PORT = " + objHost.PortNo+")))"
                     + (objHost.Sid == "" ? "(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + objHost.ServiceName + ")));" : "(CONNECT_DATA = (SERVER = DEDICATED)(SID = " + objHost.Sid + ")));")
                     + " User Id = " + objHost.UserID + "; Password = " + objHost.Password + ";";
                        }
                        else if (objHost.DbType == "SQL Server")
                        {
                            // The SQL Server form uses only ServerName, DbName and the
                            // credentials; PortNo, Sid and ServiceName play no part.
                            dbConn = "Data Source = " + objHost.ServerName + "; " + "Initial Catalog = " + objHost.DbName + "; User Id = " + objHost.UserID + "; Password = " + objHost.Password + ";";
                        }
                    }
                return dbConn;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                errorStr = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// GetAlias returns null both for an unknown name and for its own failure, so either case
        /// gives an empty string here rather than null.
        /// </summary>
        public string GetDbType(string aliasName)
        {
            try
            {
                DbConnBO objhost = GetAlias(aliasName);
                if (objhost != null)
                    return (objhost.DbType);

                return "";
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                errorStr = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Appends a new Alias element under the root and rewrites the file. It does not check for
        /// an existing alias of the same name; with duplicates, GetAlias, EditAlias and DeleteAlias
        /// act only on the first one in document order.
        /// </summary>
        public bool SaveAlias(DbConnBO alias)
        {
            try
            {
                FolderPath fp = new FolderPath();
                XDocument doc = XDocument.Load(fp.getPath("DBAlias", ""));
                // Name is written unencrypted because every lookup compares the Name attribute to
                // the plain alias name. Each other field goes through EncryptDecrypt.Encrypt and
                // is decrypted again on read.
                XElement ele = XElement.Parse("<Alias Name='" + alias.Name + "' DbType='" + EncryptDecrypt.Encrypt(alias.DbType)
                    + "' ServerName='" + EncryptDecrypt.Encrypt(alias.ServerName) + "' PortNo='" + EncryptDecrypt.Encrypt(alias.PortNo)
                    + "' Sid='" + EncryptDecrypt.Encrypt(alias.Sid) + "' ServiceName='" + EncryptDecrypt.Encrypt(alias.ServiceName)
                    + "' DbName='" + EncryptDecrypt.Encrypt(alias.DbName) + "' UserID='" + EncryptDecrypt.Encrypt(alias.UserID)
                    + "' Password='" + EncryptDecrypt.Encrypt(alias.Password) + "' />");
                    doc.Root.Add(ele);
                    doc.Save(fp.getPath("DBAlias", ""));
                    return true;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                errorStr = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads every Alias element and decrypts its fields. If an Alias lacks any of the nine
        /// attributes, Attribute returns null and the .Value access throws, so the whole call
        /// returns null rather than a partial list.
        /// </summary>
        public List<DbConnBO> GetAlias()
        {
            try
            {
                List<DbConnBO> lst = new List<DbConnBO>();
                FolderPath fp = new FolderPath();
                XDocument doc = XDocument.Load(fp.getPath("DBAlias", ""));
                lst = (from xele in doc.Root.Descendants("Alias")
                       select new DbConnBO
                       {
                           Name = xele.Attribute("Name").Value,
                           DbType = EncryptDecrypt.Decrypt(xele.Attribute("DbType").Value),
                           ServerName = EncryptDecrypt.Decrypt(xele.Attribute("ServerName").Value),
                           DbName = EncryptDecrypt.Decrypt(xele.Attribute("DbName").Value),
                           ServiceName = EncryptDecrypt.Decrypt(xele.Attribute("ServiceName").Value),
                           Sid = EncryptDecrypt.Decrypt(xele.Attribute("Sid").Value),
                           PortNo = EncryptDecrypt.Decrypt(xele.Attribute("PortNo").Value),
                           UserID = EncryptDecrypt.Decrypt(xele.Attribute("UserID").Value),
                           Password = EncryptDecrypt.Decrypt(xele.Attribute("Password").Value)
                       }).ToList();
                return lst;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                errorStr = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Uses the same projection as GetAlias() but filtered by name, and the first match wins. A
        /// null result means either no match or a load or decrypt error; only errorStr tells them
        /// apart.
        /// </summary>
        public DbConnBO GetAlias(string aliasName)
        {
            try
            {
                FolderPath fp = new FolderPath();
                XDocument doc = XDocument.Load(fp.getPath("DBAlias", ""));
                List<DbConnBO> lstAlias = (from xele in doc.Root.Descendants("Alias") where xele.Attribute("Name").Value == aliasName 
                                           select new DbConnBO
                                           {
                                               Name = xele.Attribute("Name").Value,
                                               DbType = EncryptDecrypt.Decrypt(xele.Attribute("DbType").Value),
                                               ServerName = EncryptDecrypt.Decrypt(xele.Attribute("ServerName").Value),
                                               DbName = EncryptDecrypt.Decrypt(xele.Attribute("DbName").Value),
                                               ServiceName = EncryptDecrypt.Decrypt(xele.Attribute("ServiceName").Value),
                                               Sid = EncryptDecrypt.Decrypt(xele.Attribute("Sid").Value),
                                               PortNo = EncryptDecrypt.Decrypt(xele.Attribute("PortNo").Value),
                                               UserID = EncryptDecrypt.Decrypt(xele.Attribute("UserID").Value),
                                               Password = EncryptDecrypt.Decrypt(xele.Attribute("Password").Value)
                                           }).ToList();
                if (lstAlias.Count > 0)
                    return lstAlias[0];
                else
                    return null;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                errorStr = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Reads only the plain Name attributes, so nothing is decrypted and the names come back in
        /// document order.
        /// </summary>
        public List<string> GetAliasNames()
        {
            try
            {
                FolderPath fp = new FolderPath();
                XDocument doc = XDocument.Load(fp.getPath("DBAlias", ""));
                List<string> lstAlias = (from xele in doc.Descendants("Alias")
                                         select xele.Attribute("Name").Value).ToList();
                return lstAlias;
            }
            catch(Exception ex)
            {
                new ErrorLog().Save(ex);
                errorStr = ex.Message;
                return null;
            }
        }

        public bool DeleteAlias(string aliasName)
        {
            try
            {
                FolderPath fp = new FolderPath();
                XElement found = null;
                XDocument doc = XDocument.Load(fp.getPath("DBAlias", ""));
                // The loop stops at the first element with that name, so only one element is
                // removed even when the name appears more than once.
                foreach (var xele in doc.Root.Descendants("Alias"))
                {
                    if (xele.Attribute("Name").Value == aliasName)
                    {
                        found = xele;
                        break;
                    }
                }
                // If no alias matched, found is still null and Remove throws. In that case the
                // file is not saved and the method returns false.
                found.Remove();
                doc.Save(fp.getPath("DBAlias", ""));
                return true;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                errorStr = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Overwrites the encrypted fields of the first alias whose Name equals hst.Name; the name
        /// itself never changes.
        /// </summary>
        public bool EditAlias(DbConnBO hst)
        {
            try
            {
                FolderPath fp = new FolderPath();
                XDocument doc = XDocument.Load(fp.getPath("DBAlias", ""));
                List<XElement> elements = (from xele in doc.Root.Descendants("Alias")
                                           where xele.Attribute("Name").Value == hst.Name
                                           select xele).ToList();
                if (elements.Count > 0)
                {
                    XElement element = elements[0];
                    element.Attribute("DbType").Value = EncryptDecrypt.Encrypt(hst.DbType);
                    element.Attribute("ServerName").Value = EncryptDecrypt.Encrypt(hst.ServerName);
                    element.Attribute("PortNo").Value = EncryptDecrypt.Encrypt(hst.PortNo);
                    element.Attribute("Sid").Value = EncryptDecrypt.Encrypt(hst.Sid);
                    element.Attribute("ServiceName").Value = EncryptDecrypt.Encrypt(hst.ServiceName);
                    element.Attribute("DbName").Value = EncryptDecrypt.Encrypt(hst.DbName);
                    element.Attribute("UserID").Value = EncryptDecrypt.Encrypt(hst.UserID);
                    element.Attribute("Password").Value = EncryptDecrypt.Encrypt(hst.Password);
                }
                // This save runs even when no alias matched, so an unknown name still rewrites the
                // file unchanged and returns true.
                doc.Save(fp.getPath("DBAlias", ""));
                return true;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                errorStr = ex.Message;
                return false;
            }
        }
    }
}
