/*
 * Keeps an XML mapping of spreadsheet positions, nested as Provider, Sheet, MainBlock and Cell
 * records, and lets callers add to it, remove from it, query it and inspect it. Saving and
 * querying load the file into a DataSet, where the nested elements become tables linked by
 * generated Provider_Id, Sheet_Id and MainBlock_Id columns. Deletion and the presence check walk
 * the same nesting with LINQ to XML. Each sheet uses one block named M1, and its Type, Cell or
 * Column, decides which Cell attributes apply: position and value fields for Cell, or start row,
 * header row, end symbol and text provider settings for Column. Each file-reading method catches
 * failures, keeps the message in errorStr, passes the exception to ErrorLog.Save and returns a
 * fallback value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Xml;
using System.Xml.Linq;

namespace BridgeTool.BO
{
    public class ExcelMapping
    {
        /// <summary>
        /// Holds the message of the most recent caught exception or missing-file notice; successful
        /// calls do not reset it, so it can be stale.
        /// </summary>
        public string errorStr = "";
        /// <summary>
        /// Collects messages for values that SaveExcelMapping does not write while folding several
        /// Cell rows at one position together; it is only appended to, never cleared here.
        /// </summary>
        public List<string> NotAdded = new List<string>();
        public ExcelMapping() { }

        /// <summary>
        /// Turns a 1-based column number into spreadsheet letters, building the name from its last
        /// letter backwards; zero or negative input gives an empty string. For 28, (27 % 26) = 1
        /// gives B and (28 - 1) / 26 = 1 remains, which gives A, so the result is AB, while 26
        /// yields Z alone because (26 - 25) / 26 is 0.
        /// </summary>
        public string GetColumnForExcel(int columnNumber)
        {
            int columnNumber1 = columnNumber;
            string ColumnName = String.Empty;
            while (columnNumber1 > 0)
            {
                // Subtracting one first makes each digit run 1..26 instead of 0..25, because no
                // letter stands for zero.
                int modulo = (columnNumber1 - 1) % 26;
                ColumnName = Convert.ToChar(65 + modulo).ToString() + ColumnName;
                columnNumber1 = (columnNumber1 - modulo) / 26;
            }
            return ColumnName;
        }
        /// <summary>
        /// Adds the rows of excelMappedDS's Cell table under the given provider and sheet and
        /// writes the whole mapping back to Filepath. Provider, sheet and M1 block records that are
        /// missing are created along the way. Returns true on success and false after logging any
        /// exception.
        /// </summary>
        public bool SaveExcelMapping(DataSet excelMappedDS, string Filepath, string FormName, string ProvName, string SheetName, string Type)
        {
            try
            {
                int ProvId = -1;
                DataSet ExMap = new DataSet();
                // A missing file is first created with an empty ExcelData root, so ReadXml has
                // something to load.
                if (!File.Exists(Filepath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xmlDoc.AppendChild(docNode);

                    XmlNode productsNode = xmlDoc.CreateNode(XmlNodeType.Element, "ExcelData", null);
                    xmlDoc.AppendChild(productsNode);
                    xmlDoc.Save(Filepath);
                }
                ExMap.ReadXml(Filepath);
                // When no Cell table is read, as with a freshly created file, ExMap is replaced by
                // an empty DataSet with the table layout for the chosen Type, and anything read
                // from the file is discarded.
                if (!ExMap.Tables.Contains("Cell"))
                {
                    if (Type == "Cell")
                    {
                        ExMap = CreateDataSetForExcelMapped();
                    }
               
                    else
                    {
                        ExMap = CreateDataSetForExcelMappedCol();
                    }
                }
                int SheetId = -1;
                // The scan does not stop at a match, so if a provider name occurs more than once,
                // the id of the last matching row is used.
                foreach (DataRow prvrow in ExMap.Tables["Provider"].Rows)
                {
                    if (prvrow["Name"].ToString() == ProvName)
                        ProvId = Convert.ToInt32(prvrow["Provider_Id"]);

                }
                if (ProvId == -1)
                {
                    // A new id equals the table's row count before the insert; for example, with
                    // two providers stored, the third gets id 2.
                    ProvId = ExMap.Tables["Provider"].Rows.Count;
                    DataRow newRow = ExMap.Tables["Provider"].NewRow();
                    newRow["Name"] = ProvName;
                    newRow["Provider_Id"] = ProvId;
                    ExMap.Tables["Provider"].Rows.Add(newRow);

                }

                foreach (DataRow shrow in ExMap.Tables["Sheet"].Rows)
                {
                    // A sheet matches only by name within the provider id found or created above;
                    // both ids are compared as strings.
                    if (shrow["Name"].ToString() == SheetName && (shrow["Provider_Id"].ToString()) == Convert.ToString(ProvId))
                        SheetId = Convert.ToInt32(shrow["Sheet_Id"]);

                }
                if (SheetId == -1)
                {
                    SheetId = ExMap.Tables["Sheet"].Rows.Count;
                    DataRow newRow1 = ExMap.Tables["Sheet"].NewRow();
                    newRow1["Name"] = SheetName;
                    newRow1["Sheet_Id"] = SheetId;
                    newRow1["Provider_Id"] = ProvId;
                    ExMap.Tables["Sheet"].Rows.Add(newRow1);

                }
                // From here on ProvId holds the MainBlock id, not a provider id.
                ProvId = -1;

                foreach (DataRow noderow in ExMap.Tables["MainBlock"].Rows)
                {
                    // Only the block named M1 is looked for, and its Type is not compared here, so
                    // an existing block is reused even when it was saved under the other Type, and
                    // it keeps that Type.
                    if (noderow["Name"].ToString() == "M1" && (noderow["Sheet_Id"].ToString()) == Convert.ToString(SheetId))
                        ProvId = Convert.ToInt32(noderow["MainBlock_Id"]);

                }

                if (ProvId == -1)
                {
                    ProvId = ExMap.Tables["MainBlock"].Rows.Count;
                    DataRow newRow = ExMap.Tables["MainBlock"].NewRow();
                    newRow["Name"] = "M1";
                    newRow["Type"] = Type;
                    newRow["Sheet_Id"] = SheetId;
                    newRow["MainBlock_Id"] = ProvId;
                    ExMap.Tables["MainBlock"].Rows.Add(newRow);

                }
                // In Cell mode each incoming row is added first, and then every stored row at the
                // same row, column and block is gathered; finding two or more means the position
                // was already mapped, and they are folded into one.
                if (Type == "Cell")
                {
                    if (excelMappedDS.Tables["Cell"].Rows.Count > 0)
                    {
                        foreach (DataRow row in excelMappedDS.Tables["Cell"].Rows)
                        {
                            DataRow myRow;
                            myRow = ExMap.Tables["Cell"].NewRow();
                            myRow["MainBlock_Id"] = ProvId;
                            myRow["Dimension"] = row["Dimension"].ToString();
                            myRow["Primary"] = row["Primary"].ToString();
                            myRow["Multiplier"] = row["Multiplier"].ToString();
                            myRow["row"] = row["row"].ToString();
                            myRow["column"] = row["column"].ToString();
                            myRow["fromdate"] = row["fromdate"].ToString();
                            myRow["todate"] = row["todate"].ToString();
                            myRow["unit"] = row["unit"].ToString();
                            ExMap.Tables["Cell"].Rows.Add(myRow);

                            // The filter compares row and column as quoted strings and the block
                            // id as a number.
                            DataRow[] datarow = ExMap.Tables["Cell"].Select("row='" + row["row"].ToString() + "' and column='" + row["column"].ToString() + "' and MainBlock_Id=" + ProvId);
                            if (datarow.Length > 1)
                            {

                                // newrow comes from NewRow but is never added to the table; it
                                // only accumulates the folded values, starting with a
                                // column-by-column copy of the first match.
                                DataRow newrow = ExMap.Tables["Cell"].NewRow();
                                // Each matched row, the first one included, is removed from the
                                // table once it has been read, so only the combined row added
                                // below remains for the position.
                                for (int ar1 = 0; ar1 < datarow.Length; ar1++)
                                {
                                    DataRow dr = datarow[ar1];
                                    if (ar1 == 0)
                                    {
                                        for (int ar2 = 0; ar2 < ExMap.Tables["Cell"].Columns.Count; ar2++)
                                        {
                                            newrow[ar2] = dr[ar2];
                                        }
                                    }
                                    else
                                    {
                                        if (newrow["Dimension"] == "")
                                            newrow["Dimension"] = dr["Dimension"];
                                        else
                                        {
                                            if (dr["Dimension"] != "")
                                            {
                                                // When both hold values, Dimension entries from the
                                                // later row that are not yet in the comma list are
                                                // appended; for example, "a,b" and "b,c" give
                                                // "a,b,c".
                                                string[] newar = dr["Dimension"].ToString().Split(',');
                                                string[] newar2 = newrow["Dimension"].ToString().Split(',');
                                                foreach (string dm in newar)
                                                {
                                                    bool chkDup = false;
                                                    foreach (string dm1 in newar2)
                                                    {
                                                        if (dm1 == dm)
                                                        {
                                                            chkDup = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!chkDup)
                                                    {
                                                        if (newrow["Dimension"] != "")
                                                            newrow["Dimension"] = newrow["Dimension"] + "," + dm;
                                                        else
                                                            newrow["Dimension"] = dm;
                                                        
                                                    }
                                                }
                                            }
                                        }
                                        // For Primary, Multiplier, fromdate, todate and unit, a
                                        // later row's value either fills the field or is not
                                        // written and is recorded in NotAdded with a message
                                        // naming the field.
                                        if (newrow["Primary"] == "")
                                            newrow["Primary"] = dr["Primary"];
                                        else
                                        {
                                            NotAdded.Add(dr["Primary"] + "-Primary element can't be overwrite.");
                                        }
                                        if (newrow["Multiplier"] == "")
                                            newrow["Multiplier"] = dr["Multiplier"];
                                        else
                                        {
                                            NotAdded.Add(dr["Multiplier"] + "-Multiplier can't be overwrite.");
                                        }
                                        if (newrow["fromdate"] == "")
                                            newrow["fromdate"] = dr["fromdate"];
                                        else
                                        {
                                            NotAdded.Add(dr["fromdate"] + "-From Date can't be overwrite.");
                                        }
                                        if (newrow["todate"] == "")
                                            newrow["todate"] = dr["todate"];
                                        else
                                        {
                                            NotAdded.Add(dr["todate"] + "-To Date can't be overwrite.");
                                        }
                                        if (newrow["unit"] == "")
                                            newrow["unit"] = dr["unit"];
                                        else
                                        {
                                            NotAdded.Add(dr["unit"] + "-Unit can't be overwrite.");
                                        }

                                    }
                                    // Remove dublicate entry
                                    ExMap.Tables["Cell"].Rows.Remove(dr);
                                }

                                // Add New row for multiple entry
                                DataRow mrow = ExMap.Tables["Cell"].NewRow();
                                // The folded values are copied as strings into a fresh row tied to
                                // the current block, which becomes the single stored entry for
                                // that row and column.
                                mrow["MainBlock_Id"] = ProvId;
                                mrow["Dimension"] = newrow["Dimension"].ToString();
                                mrow["Primary"] = newrow["Primary"].ToString();
                                mrow["Multiplier"] = newrow["Multiplier"].ToString();
                                mrow["row"] = newrow["row"].ToString();
                                mrow["column"] = newrow["column"].ToString();
                                mrow["fromdate"] = newrow["fromdate"].ToString();
                                mrow["todate"] = newrow["todate"].ToString();
                                mrow["unit"] = newrow["unit"].ToString();
                                ExMap.Tables["Cell"].Rows.Add(mrow);
                            }
                        }
                    }
                }
                else
                {
                    // Column mode copies each incoming row's six settings under the block without
                    // any merging, so saving the same settings twice stores them twice.
                    if (excelMappedDS.Tables["Cell"].Rows.Count > 0)
                    {
                        foreach (DataRow row in excelMappedDS.Tables["Cell"].Rows)
                        {
                            DataRow myRow;
                            myRow = ExMap.Tables["Cell"].NewRow();
                            myRow["MainBlock_Id"] = ProvId;
                            myRow["startrow"] = row["startrow"].ToString();
                            myRow["headerrow"] = row["headerrow"].ToString();
                            myRow["endsymbol"] = row["endsymbol"].ToString();
                            myRow["cols"] = row["cols"].ToString();
                            myRow["endsymcol"] = row["endsymcol"].ToString();
                            myRow["textProvider"] = row["textProvider"].ToString();
                            ExMap.Tables["Cell"].Rows.Add(myRow);
                        }
                    }
                }

                // The whole DataSet is written back and replaces the file's previous content;
                // apart from creating a missing file, this is the method's only write.
                ExMap.WriteXml(Filepath);
                return true;
            }
            catch (Exception ex)
            {
                // The message is kept in errorStr and the exception is handed to ErrorLog before
                // false is returned.
                errorStr = ex.Message;
                ErrorLog el = new ErrorLog();
                el.Save(ex);
                return false;
            }
        }

      
        /// <summary>
        /// Removes only the first matching element. Returns true when the file is missing and sets
        /// errorStr. In COLUMN mode, the sheet is matched by name within the provider. An RType
        /// that matches no branch still re-saves the file unchanged.
        /// </summary>
        public bool DeleteExcelMapping(string Filepath, string ProvName, string SheetName, string Rowno, string Colno, string RType, string MapType)
        {
            try
            {
                if (!File.Exists(Filepath))
                {
                    errorStr = "ExcelMapping.xml does not exist for this provider";
                    return true;
                }

                // Elements are found by walking the Provider, Sheet and Cell nesting of the loaded
                // document; if a visited element lacks a compared attribute, reading its Value
                // throws and the call ends in the catch with false.
                XDocument domain = XDocument.Load(Filepath);
                List<XElement> listele;

                // MapType is compared in any letter case, but RType must match exactly.
                if (MapType.ToUpper() == "COLUMN")
                {
                    listele = (from xele in domain.Root.Descendants("Sheet")
                               where xele.Attribute("Name").Value == SheetName
                                     && xele.Ancestors("Provider").Any(p => p.Attribute("Name").Value == ProvName)
                               select xele).ToList();
                    if (listele.Count > 0)
                        listele[0].Remove();
                }
                else
                {
                    if (RType == "Provider")
                    {
                        // Removing a Provider element also removes every sheet, block and cell
                        // nested inside it.
                        listele = (from xele in domain.Root.Descendants("Provider")
                                   where xele.Attribute("Name").Value == ProvName
                                   select xele).ToList();
                        if (listele.Count > 0)
                            listele[0].Remove();
                    }
                    else if (RType == "SheetName")
                    {
                        listele = (from xele in domain.Root.Descendants("Sheet")
                                   where xele.Attribute("Name").Value == SheetName
                                         && xele.Ancestors("Provider").Any(p => p.Attribute("Name").Value == ProvName)
                                   select xele).ToList();
                        if (listele.Count > 0)
                            listele[0].Remove();
                    }
                    else if (RType == "RowCol")
                    {
                        // RowCol matches row and column within the given provider and sheet.
                        listele = (from xele in domain.Root.Descendants("Cell")
                                   where xele.Attribute("row").Value == Rowno && xele.Attribute("column").Value == Colno
                                         && xele.Ancestors("Sheet").Any(s => s.Attribute("Name").Value == SheetName)
                                         && xele.Ancestors("Provider").Any(p => p.Attribute("Name").Value == ProvName)
                                   select xele).ToList();
                        if (listele.Count > 0)
                            listele[0].Remove();
                    }
                }

                // The document is saved even when no element matched and nothing was removed.
                domain.Save(Filepath);

                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                ErrorLog el = new ErrorLog();
                el.Save(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns a DataSet with one table shaped like the stored Cell table, filled from the
        /// sheet's M1 block of the given Type: for Cell, the rows at each requested position; for
        /// Column, all of the block's rows.
        /// </summary>
        public DataSet GetExcelMapping(string Filepath, string ProvName, string SheetName, List<CellPos> Cells, string Type)
        {
            DataSet ExMap = null;
            DataSet DS = null;
            try
            {
                DataTable dtScment = new DataTable();
                ExMap = new DataSet();
                // A missing file is created with a DomainMapped root, while SaveExcelMapping
                // creates ExcelData.
                if (!File.Exists(Filepath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xmlDoc.AppendChild(docNode);

                    XmlNode productsNode = xmlDoc.CreateNode(XmlNodeType.Element, "DomainMapped", null);
                    xmlDoc.AppendChild(productsNode);
                    xmlDoc.Save(Filepath);
                }
                ExMap.ReadXml(Filepath);
                // With no stored Cell table, an empty layout for the Type is used, so the lookups
                // below find nothing.
                if (!ExMap.Tables.Contains("Cell"))
                {
                    if (Type == "Cell")
                    {
                        ExMap = CreateDataSetForExcelMapped();
                    }

                    else
                    {
                        ExMap = CreateDataSetForExcelMappedCol();
                    }
                }
                // A provider or sheet that is not found leaves its id at -1, which matches no
                // stored row, so the block id also stays -1 and the result table comes back empty.
                int ProvId = -1,SheetId=-1;
                foreach (DataRow prvrow in ExMap.Tables["Provider"].Rows)
                {
                    if (prvrow["Name"].ToString() == ProvName)
                        ProvId = Convert.ToInt32(prvrow["Provider_Id"]);
                }
                foreach (DataRow shrow in ExMap.Tables["Sheet"].Rows)
                {
                    if (shrow["Name"].ToString() == SheetName && (shrow["Provider_Id"].ToString()) == Convert.ToString(ProvId))
                        SheetId = Convert.ToInt32(shrow["Sheet_Id"]);
                }
                int MainId = -1;

                foreach (DataRow noderow in ExMap.Tables["MainBlock"].Rows)
                {
                    // Unlike SaveExcelMapping, this lookup also requires the block's Type to
                    // match, so asking for Column on a Cell block finds nothing.
                    if (noderow["Name"].ToString() == "M1" && (noderow["Sheet_Id"].ToString()) == Convert.ToString(SheetId) && (noderow["Type"].ToString()) == Type)
                        MainId = Convert.ToInt32(noderow["MainBlock_Id"]);
                }
                DS = new DataSet();
                // Clone copies the columns but no rows, which gives an empty result table with the
                // same layout.
                dtScment = ExMap.Tables["Cell"].Clone();                
                // With no stored cells at all, that empty table is returned straight away.
                if (ExMap.Tables["Cell"].DefaultView.Count == 0)
                {
                    DS.Tables.Add(dtScment);
                }
                else if (Type == "Cell")
                {
                    // Positions are looked up one by one, so a position listed twice adds its rows
                    // twice, and a position with no match adds nothing.
                    foreach (CellPos cpos in Cells)
                    {
                        DataRow[] dr = ExMap.Tables["Cell"].Select("MainBlock_Id=" + MainId + " and row='" + (cpos.Rowno.ToString()) + "' and column='" + (cpos.Colno.ToString()) + "'");
                        if (dr.Length > 0)
                        {
                            for (int strt = 0; strt < dr.Length; ++strt)
                            {
                                DataRow row = dtScment.NewRow();
                                // Copying by column index works because dtScment has the same
                                // columns in the same order as the source table.
                                for (int ar2 = 0; ar2 < ExMap.Tables["Cell"].Columns.Count; ar2++)
                                {
                                    row[ar2] = dr[strt][ar2];
                                }
                                dtScment.Rows.Add(row);
                            }
                        }
                    }
                    DS.Tables.Add(dtScment);
                }
                else if (Type == "Column")
                {
                    DataRow[] dr = ExMap.Tables["Cell"].Select("MainBlock_Id=" + MainId );
                    if (dr.Length > 0)
                    {
                        for (int strt = 0; strt < dr.Length; ++strt)
                        {
                            DataRow row = dtScment.NewRow();
                            for (int ar2 = 0; ar2 < ExMap.Tables["Cell"].Columns.Count; ar2++)
                            {
                                row[ar2] = dr[strt][ar2];
                            }
                            dtScment.Rows.Add(row);
                        }
                    }
                    DS.Tables.Add(dtScment);
                }
                // When cells exist and Type is neither Cell nor Column, DS is returned without any
                // table.
                return DS;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                ErrorLog el = new ErrorLog();
                el.Save(ex);
                // DS is still null if the failure happened before it was created; otherwise it is
                // returned, possibly without a table.
                return DS;
            }
        }

        /// <summary>
        /// Reports the Type of the first MainBlock row in the file, even when other blocks differ.
        /// Returns an empty string when the file is missing, has no blocks, or cannot be read.
        /// </summary>
        public string GetExMappingType(string Filepath)
        {
            DataSet ExMap = null;
            try
            {
                String s="";
                ExMap = new DataSet();
                if (!File.Exists(Filepath))
                {
                    errorStr = "Mapping File not exists.";
                    return "";
                }
                ExMap.ReadXml(Filepath);
                if (ExMap.Tables.Contains("MainBlock"))
                {
                    if (ExMap.Tables["MainBlock"].Rows.Count > 0)
                    {
                        s = ExMap.Tables["MainBlock"].Rows[0]["Type"].ToString();
                    }
                }
                return s;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                ErrorLog el = new ErrorLog();
                el.Save(ex);
                return "";
            }
        }

        /// <summary>
        /// Collects the textProvider value of every Cell row under each block whose Type is Column
        /// in any letter case. Returns null when the file is missing or has no Cell table, and
        /// returns the list built so far if an exception occurs partway through.
        /// </summary>
        public List<string> GetTextProviderForExcelProvider(string Filepath)
        {
            List<string> arTextProv = null;
            try
            {
                arTextProv = new List<string>();
                DataSet ExMap = new DataSet();
                if (!File.Exists(Filepath))
                {
                    errorStr = "Mapping File not exists.";
                    return null;
                }
                ExMap.ReadXml(Filepath);
                if (ExMap.Tables.Contains("Cell"))
                {
                    for (int i = 0; i < ExMap.Tables["MainBlock"].Rows.Count; i++)
                    {
                        if (ExMap.Tables["MainBlock"].Rows[i]["Type"].ToString().ToUpper() == "COLUMN")
                        {
                            int MainId = Convert.ToInt32(ExMap.Tables["MainBlock"].Rows[i]["MainBlock_Id"]);
                            DataRow[] dr = ExMap.Tables["Cell"].Select("MainBlock_Id=" + MainId);
                            if (dr.Length > 0)
                            {
                                for (int strt = 0; strt < dr.Length; ++strt)
                                {
                                    arTextProv.Add(dr[strt]["textProvider"].ToString());
                                }
                            }
                        }
                    }
                }
                else
                {
                    return null;
                }
                return arTextProv;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                ErrorLog el = new ErrorLog();
                el.Save(ex);
                return arTextProv;
            }
        }


        /// <summary>
        /// Reads every Unit element anywhere in the XML at Filepath and returns their Id attributes
        /// in document order. A missing file, unreadable XML or a Unit without Id ends in the catch
        /// and returns null, because the list is assigned only after the query completes.
        /// </summary>
        public List<string> GetUnitList(string Filepath)
        {
            List<string> unitList = null;
            try
            {
                XDocument concept = XDocument.Load(Filepath);
                unitList = (from xele in concept.Descendants("Unit")
                         select xele.Attribute("Id").Value).ToList();
                return unitList;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                ErrorLog el = new ErrorLog();
                el.Save(ex);
                return unitList;
            }
        
        }


        /// <summary>
        /// Checks whether the mapping holds a cell at Rowno and Colno under the named provider and
        /// sheet, inside the sheet's M1 block. The XML is loaded from the path that
        /// FolderPath.getPath returns for ExcelData and FormName. Any exception, such as a missing
        /// file or attribute, gives false.
        /// </summary>
        public bool IsCellEntrypresent(string Filepath, string SheetName, string ProvName, string FormName, string Rowno, string Colno)
        {
            try
            {
                FolderPath fp = new FolderPath();
                XDocument DomainEle = XDocument.Load(fp.getPath("ExcelData", FormName));

                // The nested from clauses step through Provider, Sheet, MainBlock and Cell in
                // turn; Descendants also reaches matches nested deeper at each level.
                List<string> listElem = (from xele3 in DomainEle.Descendants("Provider").Where(xele3 => xele3.Attribute("Name").Value == ProvName)
                                         from xele2 in xele3.Descendants("Sheet").Where(a => a.Attribute("Name").Value == SheetName)
                                         from xele in xele2.Descendants("MainBlock").Where(a => a.Attribute("Name").Value == "M1")
                                         from xele1 in xele.Descendants("Cell").Where(a => a.Attribute("row").Value == Rowno && a.Attribute("column").Value == Colno)
                                         select xele1.Value).ToList();

                if (listElem.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                ErrorLog el = new ErrorLog();
                el.Save(ex);
                return false;
            }
        }


        /// <summary>
        /// Builds an empty DataSet whose layout is inferred from a sample document for Cell mode.
        /// The nesting yields Provider, Sheet, MainBlock and Cell tables linked by the generated
        /// Provider_Id, Sheet_Id and MainBlock_Id columns that the save code fills, and each
        /// attribute becomes a column. ReadXmlSchema loads only the layout, so the sample values
        /// never become rows.
        /// </summary>
        private DataSet CreateDataSetForExcelMapped()
        {
            string sSchema = "<?xml version='1.0' encoding='UTF-8'?>" +
                             "<ExcelData>" +
                             "<Provider Name='p1'>" +
                             "<Sheet Name='s1'>" +
                             "<MainBlock Name='m1' Type='T1'>" +
                             "<Cell Dimension='d1' Primary='p1' Multiplier='1' row='0' column='0' fromdate='' todate='' unit=''/>" +
                             "</MainBlock>" +
                              "</Sheet>" +
                             "</Provider>" +
                             "</ExcelData>";

            DataSet ds = new DataSet();
            ds.ReadXmlSchema(new StringReader(sSchema));

            return ds;
        }

        /// <summary>
        /// Builds the same empty four-table layout, but the Cell table gets the Column-mode
        /// settings columns instead of the position and value fields.
        /// </summary>
        private DataSet CreateDataSetForExcelMappedCol()
        {
            string sSchema = "<?xml version='1.0' encoding='UTF-8'?>" +
                             "<ExcelData>" +
                             "<Provider Name='p1'>" +
                             "<Sheet Name='s1'>" +
                             "<MainBlock Name='m1' Type='T1'>" +
                             "<Cell startrow='0' headerrow='0' endsymbol='S1' cols='C1' endsymcol='E1' textProvider='T1'/>" +
                             "</MainBlock>" +
                              "</Sheet>" +
                             "</Provider>" +
                             "</ExcelData>";

            DataSet ds = new DataSet();
            ds.ReadXmlSchema(new StringReader(sSchema));

            return ds;
        }
    }
}
