/*
 * Turns per-provider XML layout files into in-memory sheet and block objects that say where values
 * sit in a spreadsheet. The constructor resolves the UtilityData and ExcelMapping paths through
 * FolderPath. ReadProperty_Old walks the Provider, Sheet and MainBlock elements of the first file,
 * and looks in the second file for row contexts keyed by a master code. ReadProperty resolves an
 * ExcelData path for each form and reads its COLUMN, Cell and Ignore blocks. Both readers keep
 * only Provider nodes whose Name matches the requested provider, and each adds its sheets to its
 * own static result. identifyAttribute gives the old reader lower-cased attribute names, so it can
 * choose a row-context shape by which attributes are present, and most failures end as a false
 * return rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BridgeTool.BO;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;


namespace BridgeTool
{
    namespace BAL
    {
        /// <summary>
        /// Loads per-provider spreadsheet layout definitions from XML into the static obj_ExcelData
        /// (old format) or obj_ExcelData1 (new format). Because they are static, each load replaces
        /// the previous result for every user of this class.
        /// </summary>
        public class DataProperty
        {
            /// <summary>
            /// Set only by the constructor and read only by ReadProperty_Old.
            /// </summary>
            private string XMLPath = "";
            /// <summary>
            /// Resolved right after XMLPath in the constructor. A throw from this second getPath
            /// call leaves XMLPath resolved and this one at its initial value.
            /// </summary>
            private string mappingPath = "";
            /// <summary>
            /// Not set by the constructor. ReadProperty overwrites it on every call from its
            /// FormName argument, so after several calls it holds the path for the last form
            /// requested.
            /// </summary>
            private string exceldataPath = "";
            /// <summary>
            /// Null until ReadProperty_Old first runs. Code that reads it before any load gets
            /// null, not an empty ExcelData.
            /// </summary>
            public static ExcelData obj_ExcelData = null;
            /// <summary>
            /// Written only by ReadProperty and independent of obj_ExcelData, so loading one format
            /// leaves the other format's last result in place.
            /// </summary>
            public static ExcelDataNew obj_ExcelData1 = null;
            /// <summary>
            /// Paths are resolved once, at construction. If resolution fails, the error is logged
            /// and the paths stay empty, so the later File.Exists checks simply fail.
            /// </summary>
            public DataProperty()
            {
                // One try covers both lookups, and they run in order. A throw from the first
                // lookup skips the second and leaves both paths unset.
                try
                {
                // The FolderPath instance is used only for these two lookups and is not kept.
                FolderPath objPath = new FolderPath();
                    // The empty second argument is the same parameter that ReadProperty fills with
                    // a form name. These two paths are looked up without one.
                    XMLPath = objPath.getPath("UtilityData","");
                    mappingPath = objPath.getPath("ExcelMapping","");
                }
                catch(Exception ex)
                {
                   // The exception is logged and not rethrown, so new DataProperty() does not
                   // throw when path lookup fails.
                   new BridgeTool.BO.ErrorLog().Save(ex);
                }

            }

            /// <summary>
            /// Reads the old layout format for ProvName from the UtilityData XML. The optional
            /// ExcelMapping file supplies the child entries for mapping row contexts. Returns false
            /// if the file is missing, if any MainBlock has a bad Multiplier or row range, or on
            /// any other exception.
            /// </summary>
            public bool ReadProperty_Old(string ProvName)
            {
                try
                {

                    // IsMapCode gates two later steps: whether xmldoc1 is loaded, and whether the
                    // MappingDefault and Mapping branches may run and read its root.
                    bool IsMapCode = false;
                    // The mapping file is optional. Without it, the MappingDefault and Mapping row
                    // contexts are skipped, but the rest of the layout still loads.
                    if (File.Exists(mappingPath)) IsMapCode = true;

                    // The static result is reset here, before parsing. If the method returns false
                    // part way through, the sheets added before the failure stay visible.
                    obj_ExcelData = new ExcelData();
                    // These first instances are placeholders. Each variable gets a new object when
                    // its own element is met (Sheet, MainBlock, DimElement, RowContext,
                    // IgnoreList), so separate elements do not share objects.
                    Sheet obj_Sheet = new Sheet();
                    MainBlock obj_MainBlock = new MainBlock();
                    TypeList obj_typeList = new TypeList();
                    IgnoreList obj_ignoreList = new IgnoreList();
                    TypeElement obj_typeElement = new TypeElement();
                    // xmldoc receives the UtilityData layout. xmldoc1 below receives the mapping
                    // file when one exists.
                    XmlDocument xmldoc = new XmlDocument();
                    // Setting XmlResolver to null stops loading from resolving external DTDs or
                    // entities referenced by the file.
                    xmldoc.XmlResolver = null;
                    XmlDocument xmldoc1 = new XmlDocument();
                    xmldoc1.XmlResolver = null;
                    // The mapping file is loaded before the layout file. A malformed mapping file
                    // throws here, goes to the outer catch and fails the whole read, even though a
                    // missing one is tolerated.
                    if (IsMapCode)
                        xmldoc1.Load(mappingPath);
                    PrimElement objPrim = new PrimElement();
                    // When the layout file is absent the method returns false. obj_ExcelData has
                    // already been replaced above, so the previous provider's sheets are gone and
                    // an empty result is left.
                    if (File.Exists(XMLPath))
                    {
                        // A malformed layout file throws here, and the outer catch logs it.
                        xmldoc.Load(XMLPath);
                        // The root element's own name is not checked. Only its direct children are
                        // scanned.
                        XmlNode root = xmldoc.DocumentElement;
                     
                        // Comment nodes reach this loop, but their Name is never Provider, so the
                        // check below filters them out.
                        foreach (XmlNode provNode in root.ChildNodes)
                        {
                            // The element-name test is case-sensitive, although the Name value
                            // test below is not, so an element spelled provider in lower case is
                            // ignored.
                            if (provNode.Name == "Provider")
                            {
                                // Provider names are matched case-insensitively. Every matching
                                // Provider node adds its sheets. A Provider node without a Name
                                // attribute throws, and the whole load fails.
                                if (ProvName.ToLower() == provNode.Attributes["Name"].Value.ToLower())
                                {
                                    // Several Sheet elements under one provider become several
                                    // Sheet objects, added in document order.
                                    foreach (XmlNode sheetNode in provNode.ChildNodes)
                                    {
                                        if (sheetNode.Name == "Sheet")
                                        {
                                            // A fresh Sheet is built for each Sheet element and
                                            // added only after its block loop ends. A return false
                                            // from inside one of its MainBlocks therefore leaves
                                            // this sheet out.
                                            obj_Sheet = new Sheet();
                                            // Name is required. On a Sheet without it the indexer
                                            // yields null, the Value access throws, and the outer
                                            // catch fails the read.
                                            obj_Sheet.name = sheetNode.Attributes["Name"].Value;
                                            foreach (XmlNode mainBlockNode in sheetNode.ChildNodes)
                                            {
                                                if (mainBlockNode.Name == "MainBlock")
                                                {
                                                    // obj_typeElement is reset along with the block, but
                                                    // only DimElement below fills a TypeElement through
                                                    // this variable. Row contexts build their
                                                    // TypeElements inline.
                                                    obj_MainBlock = new MainBlock();
                                                    obj_typeElement = new TypeElement();
                                                    try
                                                    {
                                                        // A non-numeric or missing Multiplier makes the
                                                        // whole read fail, not just this block. Parsing uses
                                                        // the current culture.
                                                        obj_MainBlock.Multiplier = Convert.ToDouble(mainBlockNode.Attributes["Multiplier"].Value);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // This return bypasses the outer catch, so a bad
                                                        // Multiplier is not written to the error log.
                                                        return false; 
                                                    }
                                                    // If the row parse below fails, the method has
                                                    // already returned. The IgnoreList check later
                                                    // therefore sees the parsed values, not these zeros.
                                                    int startRow = 0;
                                                    int endRow = 0;
                                                    bool rowChk = false;
                                                    try
                                                    {
                                                        // Both rows must be integers with StartRow no
                                                        // greater than EndRow. For example, 5..3 fails the
                                                        // read, while 5..5 is accepted.
                                                        startRow = Convert.ToInt32(mainBlockNode.Attributes["StartRow"].Value);
                                                        endRow = Convert.ToInt32(mainBlockNode.Attributes["EndRow"].Value);
                                                        if (startRow > endRow)
                                                        {
                                                            rowChk = true;
                                                            return false;
                                                        }
                                                        // The original attribute strings are stored, not the
                                                        // parsed integers.
                                                        obj_MainBlock.startRow = mainBlockNode.Attributes["StartRow"].Value;
                                                        obj_MainBlock.endRow = mainBlockNode.Attributes["EndRow"].Value;
                                                        // MapCodeCheck starts false for each block. Only a
                                                        // MappingDefault or Mapping row context switches it
                                                        // on, and only when the mapping file exists.
                                                        obj_MainBlock.MapCodeCheck = false;
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // Like the Multiplier catch, this handles a missing
                                                        // or non-integer StartRow or EndRow and returns
                                                        // without logging.
                                                        return false;
                                                    }

                                                    // Children are handled by separate name tests. A
                                                    // node has one name, so at most one test applies,
                                                    // and unknown names and comment nodes pass through
                                                    // all of them.
                                                    foreach (XmlNode mainProp in mainBlockNode.ChildNodes)
                                                    {
                                                        // Each PrimElement child adds its Tag entries to the
                                                        // block's primary list. Several PrimElement elements
                                                        // in one block append to the same list.
                                                        if (mainProp.Name == "PrimElement")
                                                        {

                                                            foreach (XmlNode tegnode in mainProp.ChildNodes)
                                                            {
                                                                // The object is created for every child node, but
                                                                // only Tag children are added, so comments and other
                                                                // elements are ignored.
                                                                objPrim = new PrimElement();
                                                                if (tegnode.Name == "Tag")
                                                                {
                                                                    // id and col are both required on a Tag. A missing
                                                                    // one throws and fails the whole read through the
                                                                    // outer catch.
                                                                    objPrim.ID = tegnode.Attributes["id"].Value;
                                                                    objPrim.COL = tegnode.Attributes["col"].Value;
                                                                    // Primary entries keep the document order of their
                                                                    // Tag elements.
                                                                    obj_MainBlock.obj_primaryList.Add(objPrim);
                                                                }
                                                            }
                                                        }
                                                        // Each IgnoreList element becomes one IgnoreList
                                                        // object, with its Columns and Rows strings stored
                                                        // unparsed.
                                                        if (mainProp.Name == "IgnoreList")
                                                        {
                                                            int t;
                                                            obj_ignoreList = new IgnoreList();
                                                            // Rows is required. Without it the read fails before
                                                            // any entry for this element is added.
                                                            string strRows = mainProp.Attributes["Rows"].Value;
                                                            // This loop only classifies each row number as
                                                            // inside or outside the range (exclusive on both
                                                            // ends), and leaves the loop at the first row
                                                            // outside it. It rejects nothing: the Rows string is
                                                            // stored unchanged below. A non-numeric entry throws
                                                            // and fails the read. Empty entries, as in "3,,5",
                                                            // are skipped.
                                                            foreach (string strRow in strRows.Split(','))
                                                            {
                                                                if (strRow != "")
                                                                {
                                                                    t = Convert.ToInt32(strRow);
                                                                    // With StartRow 2, EndRow 10 and Rows "3,12,5", 3
                                                                    // continues, 12 breaks, and 5 is never parsed. A
                                                                    // non-numeric entry after the first out-of-range one
                                                                    // therefore does not fail the read.
                                                                    if (startRow < t && t < endRow) continue;
                                                                    else break;

                                                                }
                                                            }
                                                            // Columns is required too. It is read before Rows is
                                                            // read a second time, and neither value is split
                                                            // here.
                                                            obj_ignoreList.Columns = mainProp.Attributes["Columns"].Value;
                                                            obj_ignoreList.Rows = mainProp.Attributes["Rows"].Value;
                                                            // Ignore entries are appended in document order.
                                                            // Several IgnoreList elements in one block give
                                                            // several entries.
                                                            obj_MainBlock.obj_ignoreList.Add(obj_ignoreList);

                                                        }
                                                        // Each DimElement gets its own TypeList holding
                                                        // exactly one TypeElement. Only that element's Tag
                                                        // is assigned here.
                                                        if (mainProp.Name == "DimElement")
                                                        {
                                                            obj_typeList = new TypeList();
                                                            obj_typeElement = new TypeElement();
                                                            // Tag is required. A DimElement without it fails the
                                                            // read through the outer catch.
                                                            obj_typeElement.Tag = mainProp.Attributes["Tag"].Value;
                                                            obj_typeList.obj_typeElement.Add(obj_typeElement);
                                                            obj_MainBlock.obj_DimList.Add(obj_typeList);

                                                        }
                                                        // Each RowContext is classified by which attributes
                                                        // it carries. It is then filled from its own
                                                        // children (Default, General) or from the mapping
                                                        // file (MappingDefault, Mapping).
                                                        if (mainProp.Name == "RowContext")
                                                        {
                                                            bool row = false;
                                                            // One TypeList per RowContext, and every entry
                                                            // produced for this context is appended to it.
                                                            obj_typeList = new TypeList();
                                                            string attrProperty = "";
                                                            // Attribute names are lower-cased, so this
                                                            // classification ignores case. Later reads such as
                                                            // Attributes["defaultCol"] are case-sensitive,
                                                            // though, so they need the exact spelling.
                                                            List<string> attrList = identifyAttribute(mainProp);
                                                            // The order of precedence matters. MasterMapCode +
                                                            // CodeCol + defaultCol gives MappingDefault. Any
                                                            // other set containing defaultCol gives Default.
                                                            // MasterMapCode + CodeCol without defaultCol gives
                                                            // Mapping. Anything else gives General.
                                                            if (attrList.Contains("mastermapcode") && attrList.Contains("codecol") && attrList.Contains("defaultcol"))
                                                                attrProperty = "MappingDefault"; //default col and code col and code are there 
                                                            else if (attrList.Contains("defaultcol"))
                                                                attrProperty = "Default";
                                                            else if (attrList.Contains("mastermapcode") && attrList.Contains("codecol"))
                                                                attrProperty = "Mapping";
                                                            else
                                                                attrProperty = "General";


                                                            // root1 is null when no mapping file was loaded. The
                                                            // mapping branches below are guarded by IsMapCode,
                                                            // so they never read it in that case.
                                                            List<string> attrList2=null;

                                                            XmlNode root1 = xmldoc1.DocumentElement;
                                                            // MappingDefault without a mapping file matches no
                                                            // branch, and the context is dropped silently.
                                                            if (attrProperty == "MappingDefault" && IsMapCode)
                                                            {
                                                                // As in the Mapping branch, the flag is set before
                                                                // any mapping node is matched, so it is true even
                                                                // when no Code matches.
                                                                obj_MainBlock.MapCodeCheck = true;
                                                                // Exceptions inside this try are caught below and
                                                                // not logged. The method still returns true with
                                                                // whatever entries were added before the throw.
                                                                try
                                                                {
                                                                    // Every mapping node whose Code equals this
                                                                    // MasterMapCode adds its children. A mapping node
                                                                    // without a Code attribute throws. That error is
                                                                    // swallowed by the catch below, leaving a partial
                                                                    // list.
                                                                    foreach (XmlNode mainNode in root1.ChildNodes)
                                                                    {
                                                                        // The Code comparison is exact and case-sensitive. A
                                                                        // comment directly under the mapping root has no
                                                                        // attribute collection, so this test throws on it
                                                                        // and ends the scan there.
                                                                        if (mainProp.Attributes["MasterMapCode"].Value == mainNode.Attributes["Code"].Value)
                                                                        {
                                                                            // Each child of a matching mapping node adds one
                                                                            // TypeElement. Which fields it fills depends on the
                                                                            // child's own attributes, while CodeCol comes from
                                                                            // the RowContext in every case.
                                                                            foreach (XmlNode childNode in mainNode.ChildNodes)
                                                                            {
                                                                                // attrList2 is recomputed for each child, so the
                                                                                // RowContext's own attrList is left intact here.
                                                                                attrList2 = identifyAttribute(childNode);
                                                                                // The most specific attribute set is tested first. A
                                                                                // child with Tag, Pelem, Col and MapCode would also
                                                                                // match the later branches, so reordering them would
                                                                                // change ColPE and PrimElem.
                                                                                if (attrList2.Contains("tag") && attrList2.Contains("pelem") && attrList2.Contains("col") && attrList2.Contains("mapcode"))
                                                                                {
                                                                                    // Tag, Pelem, Col and MapCode are all present, so
                                                                                    // every field is filled.
                                                                                    obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                    {
                                                                                        Tag = childNode.Attributes["Tag"].Value
                                                                                        ,
                                                                                        PrimElem = childNode.Attributes["Pelem"].Value
                                                                                        ,
                                                                                        ColPE = childNode.Attributes["Col"].Value
                                                                                        ,
                                                                                        defaultCOL = mainProp.Attributes["defaultCol"].Value
                                                                                        ,
                                                                                        MapCode = childNode.Attributes["MapCode"].Value
                                                                                        ,
                                                                                        MapCodeColumn = mainProp.Attributes["CodeCol"].Value
                                                                                    });
                                                                                    // The same obj_typeList is added once for every
                                                                                    // child element. The row-context list therefore ends
                                                                                    // up with repeated references to one shared list,
                                                                                    // not one list per child.
                                                                                    obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                                }
                                                                                else if (attrList2.Contains("tag") && attrList2.Contains("pelem")&&attrList2.Contains("mapcode"))
                                                                                {
                                                                                    // Tag, Pelem and MapCode without Col: ColPE is left
                                                                                    // empty and defaultCol still comes from the context.
                                                                                    obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                    {
                                                                                        Tag = childNode.Attributes["Tag"].Value
                                                                                        ,
                                                                                        PrimElem = childNode.Attributes["Pelem"].Value
                                                                                        ,
                                                                                        ColPE = ""
                                                                                        ,
                                                                                        defaultCOL = mainProp.Attributes["defaultCol"].Value
                                                                                        ,
                                                                                        MapCode = childNode.Attributes["MapCode"].Value
                                                                                        ,
                                                                                        MapCodeColumn = mainProp.Attributes["CodeCol"].Value
                                                                                    });
                                                                                    obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                                }
                                                                                else if (attrList2.Contains("tag") && attrList2.Contains("col") && attrList2.Contains("mapcode"))
                                                                                {
                                                                                    // Tag, Col and MapCode without Pelem: defaultCOL is
                                                                                    // set to empty here, while the other three branches
                                                                                    // take it from the RowContext.
                                                                                    obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                    {
                                                                                        Tag = childNode.Attributes["Tag"].Value
                                                                                        ,
                                                                                        PrimElem = ""
                                                                                        ,
                                                                                        ColPE = childNode.Attributes["Col"].Value
                                                                                        ,
                                                                                        defaultCOL = ""
                                                                                        ,
                                                                                        MapCode = childNode.Attributes["MapCode"].Value
                                                                                        ,
                                                                                        MapCodeColumn = mainProp.Attributes["CodeCol"].Value
                                                                                    });
                                                                                    obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                                }
                                                                                else
                                                                                {
                                                                                    // Any other child lands here, but Tag and MapCode
                                                                                    // are still read. A child lacking either throws, the
                                                                                    // catch below takes the error, and the remaining
                                                                                    // children and mapping nodes are not processed.
                                                                                    obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                    {
                                                                                        Tag = childNode.Attributes["Tag"].Value
                                                                                        ,
                                                                                        PrimElem = ""
                                                                                        ,
                                                                                        ColPE = ""
                                                                                        ,
                                                                                        defaultCOL = mainProp.Attributes["defaultCol"].Value
                                                                                        ,
                                                                                        MapCode = childNode.Attributes["MapCode"].Value
                                                                                        ,
                                                                                        MapCodeColumn = mainProp.Attributes["CodeCol"].Value
                                                                                    });
                                                                                    obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    // The message is held only in this local variable.
                                                                    // The failure is neither logged nor returned, and
                                                                    // parsing moves on to the next child of the
                                                                    // MainBlock.
                                                                    string errorMessage = ex.Message;
                                                                }
                                                            }
                                                            else if (attrProperty == "Default")
                                                            {
                                                                // A Default context reads only its own children and
                                                                // needs no mapping file, so it is handled whether or
                                                                // not IsMapCode is set.
                                                                try
                                                                {
                                                                    foreach (XmlNode childNode in mainProp.ChildNodes)
                                                                    {
                                                                        // Reusing attrList replaces the RowContext's
                                                                        // attribute names with the child's. A child with no
                                                                        // attributes, such as a comment, gives an empty list
                                                                        // and matches neither branch below, so it is skipped
                                                                        // without error.
                                                                        attrList = identifyAttribute(childNode);
                                                                        // row is never set to true in this method, so this
                                                                        // branch never runs. Every child goes through the
                                                                        // Count >= 1 branch below.
                                                                        if (attrList.Count > 1 && row == true)
                                                                        {
                                                                            if (attrList.Contains("tag") && attrList.Contains("pelem") && attrList.Contains("col"))
                                                                            {
                                                                                obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                {
                                                                                    Tag = childNode.Attributes["Tag"].Value
                                                                                    ,
                                                                                    PrimElem = childNode.Attributes["Pelem"].Value
                                                                                    ,
                                                                                    ColPE = childNode.Attributes["Col"].Value
                                                                                    ,
                                                                                    defaultCOL = mainProp.Attributes["defaultCol"].Value
                                                                                    ,
                                                                                    MapCode = ""
                                                                                    ,
                                                                                    MapCodeColumn = ""
                                                                                });
                                                                                obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                            }
                                                                            else if (attrList.Contains("tag") && attrList.Contains("pelem"))
                                                                            {
                                                                                obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                {
                                                                                    Tag = childNode.Attributes["Tag"].Value
                                                                                    ,
                                                                                    PrimElem = childNode.Attributes["Pelem"].Value
                                                                                    ,
                                                                                    ColPE = ""
                                                                                    ,
                                                                                    defaultCOL = mainProp.Attributes["defaultCol"].Value
                                                                                    ,
                                                                                    MapCode = ""
                                                                                    ,
                                                                                    MapCodeColumn = ""
                                                                                });
                                                                                obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                            }
                                                                            else if (attrList.Contains("tag") && attrList.Contains("col"))
                                                                            {
                                                                                obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                {
                                                                                    Tag = childNode.Attributes["Tag"].Value
                                                                                    ,
                                                                                    PrimElem = ""
                                                                                    ,
                                                                                    ColPE = childNode.Attributes["Col"].Value
                                                                                     ,
                                                                                    defaultCOL = mainProp.Attributes["defaultCol"].Value
                                                                                    ,
                                                                                    MapCode = ""
                                                                                    ,
                                                                                    MapCodeColumn = ""
                                                                                });
                                                                                obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                            }

                                                                        }
                                                                        else if (attrList.Count >= 1)
                                                                        {
                                                                            // Tag, Pelem and Col together are tested first.
                                                                            // Every branch in this group takes defaultCOL from
                                                                            // the RowContext and leaves MapCode and
                                                                            // MapCodeColumn empty.
                                                                            if (attrList.Contains("tag") && attrList.Contains("pelem") && attrList.Contains("col"))
                                                                            {
                                                                                obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                {
                                                                                    Tag = childNode.Attributes["Tag"].Value
                                                                                    ,
                                                                                    PrimElem = childNode.Attributes["Pelem"].Value
                                                                                    ,
                                                                                    ColPE = childNode.Attributes["Col"].Value
                                                                                    ,
                                                                                    defaultCOL = mainProp.Attributes["defaultCol"].Value
                                                                                    ,
                                                                                    MapCode = ""
                                                                                    ,
                                                                                    MapCodeColumn = ""
                                                                                });
                                                                                obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                            }
                                                                            else if (attrList.Contains("tag") && attrList.Contains("pelem"))
                                                                            {
                                                                                obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                {
                                                                                    Tag = childNode.Attributes["Tag"].Value
                                                                                    ,
                                                                                    PrimElem = childNode.Attributes["Pelem"].Value
                                                                                    ,
                                                                                    ColPE = ""
                                                                                    ,
                                                                                    defaultCOL = mainProp.Attributes["defaultCol"].Value
                                                                                    ,
                                                                                    MapCode = ""
                                                                                    ,
                                                                                    MapCodeColumn = ""
                                                                                });
                                                                                obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                            }
                                                                            else if (attrList.Contains("tag") && attrList.Contains("col"))
                                                                            {
                                                                                obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                {
                                                                                    Tag = childNode.Attributes["Tag"].Value
                                                                                    ,
                                                                                    PrimElem = ""
                                                                                    ,
                                                                                    ColPE = childNode.Attributes["Col"].Value
                                                                                     ,
                                                                                    defaultCOL = mainProp.Attributes["defaultCol"].Value
                                                                                    ,
                                                                                    MapCode =""
                                                                                    ,
                                                                                    MapCodeColumn = ""
                                                                                });
                                                                                obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                            }
                                                                            else
                                                                            {
                                                                                // A child with attributes but neither Pelem nor Col
                                                                                // keeps only its Tag and the context's defaultCol.
                                                                                // If it also lacks Tag, the read throws, the catch
                                                                                // below takes the error, and the context's later
                                                                                // children are not added.
                                                                                obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                {
                                                                                    Tag = childNode.Attributes["Tag"].Value
                                                                                    ,
                                                                                    PrimElem = ""
                                                                                    ,
                                                                                    ColPE = ""
                                                                                     ,
                                                                                    defaultCOL = mainProp.Attributes["defaultCol"].Value
                                                                                    ,
                                                                                    MapCode = ""
                                                                                    ,
                                                                                    MapCodeColumn = ""
                                                                                });
                                                                                obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                            }

                                                                        }
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    // As in the MappingDefault branch, the error is
                                                                    // dropped without a log entry.
                                                                    string errorMessage = ex.Message; ;
                                                                }
                                                            }

                                                            else if (attrProperty == "Mapping" && IsMapCode)
                                                            {
                                                                // This is set before the lookup. A block is flagged
                                                                // even if no mapping node matches.
                                                                obj_MainBlock.MapCodeCheck = true;
                                                                // The lookup is the same as for MappingDefault:
                                                                // every mapping node whose Code matches
                                                                // MasterMapCode adds its children.
                                                                try
                                                                {
                                                                    foreach (XmlNode mainNode in root1.ChildNodes)
                                                                    {
                                                                        if (mainProp.Attributes["MasterMapCode"].Value == mainNode.Attributes["Code"].Value)
                                                                        {
                                                                            foreach (XmlNode childNode in mainNode.ChildNodes)
                                                                            {
                                                                                // Children with Tag and MapCode give one entry each.
                                                                                // Children lacking Tag or MapCode match neither test
                                                                                // and are skipped without error, unlike the
                                                                                // MappingDefault fallback branch, which throws on
                                                                                // them.
                                                                                attrList2 = identifyAttribute(childNode);
                                                                                // These two ifs are exclusive. A child with Tag,
                                                                                // MapCode and Col passes only the second, so it adds
                                                                                // one entry with the Col value. Without Col, the first
                                                                                // adds one entry with an empty ColPE.
                                                                                if (attrList2.Contains("tag") && attrList2.Contains("mapcode") && !attrList2.Contains("col"))
                                                                                {
                                                                                    // PrimElem and defaultCOL stay empty in Mapping
                                                                                    // contexts, since these contexts carry no
                                                                                    // defaultCol.
                                                                                    obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                    {
                                                                                        Tag = childNode.Attributes["Tag"].Value
                                                                                        ,
                                                                                        PrimElem = ""
                                                                                        ,
                                                                                        ColPE = ""
                                                                                        ,
                                                                                        defaultCOL = ""
                                                                                        ,
                                                                                        MapCode = childNode.Attributes["MapCode"].Value
                                                                                        ,
                                                                                        MapCodeColumn = mainProp.Attributes["CodeCol"].Value
                                                                                    });
                                                                                    obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                                }
                                                                                if (attrList2.Contains("tag") && attrList2.Contains("mapcode") && attrList2.Contains("col"))
                                                                                {
                                                                                    obj_typeList.obj_typeElement.Add(new TypeElement
                                                                                    {
                                                                                        Tag = childNode.Attributes["Tag"].Value
                                                                                        ,
                                                                                        PrimElem = ""
                                                                                        ,
                                                                                        ColPE = childNode.Attributes["Col"].Value
                                                                                        ,
                                                                                        defaultCOL = ""
                                                                                        ,
                                                                                        MapCode = childNode.Attributes["MapCode"].Value
                                                                                        ,
                                                                                        MapCodeColumn = mainProp.Attributes["CodeCol"].Value
                                                                                    });
                                                                                    obj_MainBlock.obj_RowContext.Add(obj_typeList);
                                                                                }

                                                                            }
                                                                        }
                                                                    }

                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    // The error is discarded here too, and the MainBlock
                                                                    // keeps the entries added before it.
                                                                    string errorMessage = ex.Message;
                                                                }
                                                            }
                                                            else if (attrProperty == "General")
                                                            {
                                                                // General contexts keep only the Tag of each child.
                                                                // A child without Tag, including a text or comment
                                                                // node, makes the read fail through the outer catch.
                                                                foreach (XmlNode childNode in mainProp.ChildNodes)
                                                                {
                                                                    // Entries are added only per child, so a General
                                                                    // context with no children adds nothing to the
                                                                    // block's row-context list.
                                                                    obj_typeList.obj_typeElement.Add(new TypeElement
                                                                    {
                                                                        Tag = childNode.Attributes["Tag"].Value
                                                                        ,
                                                                        PrimElem = ""
                                                                        ,
                                                                        ColPE = ""
                                                                        ,
                                                                        defaultCOL = ""
                                                                        ,
                                                                        MapCode = ""
                                                                        ,
                                                                        MapCodeColumn = ""
                                                                    });

                                                                    obj_MainBlock.obj_RowContext.Add(obj_typeList);

                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Only MainBlock children of the Sheet add a block.
                                                // Other children are ignored.
                                                if (mainBlockNode.Name == "MainBlock")
                                                    obj_Sheet.mainBlock.Add(obj_MainBlock);
                                            }


                                            // The sheet is added even if it had no MainBlock
                                            // children, which gives a Sheet with an empty block
                                            // list.
                                            obj_ExcelData.sheet.Add(obj_Sheet);
                                        }

                                    }
                                }
                            }
                        }

                    }
                    else return false;
                    // True is also returned when no Provider matched ProvName, which leaves
                    // obj_ExcelData with no sheets, and when row-context errors were swallowed
                    // above.
                    return true;
                }
                catch (Exception ex)
                {
                    // Missing required attributes, non-numeric IgnoreList entries, a General child
                    // without Tag, and load errors end here and are logged.
                    new BridgeTool.BO.ErrorLog().Save(ex);
                    return false;
                }
             }

            /// <summary>
            /// Returns the attribute names of xn in lower case, for case-insensitive presence
            /// checks. Returns an empty list for nodes that carry no attributes, such as text
            /// nodes.
            /// </summary>
            public List<string> identifyAttribute(XmlNode xn)
            {
                List<string> attributeList = new List<string>();
                XmlAttributeCollection xac = xn.Attributes;
                if (xac != null)
                {
                    // Names are added in the document order of the attributes.
                    for (int i = 0; i < xac.Count; i++)
                    {
                        // Name is the qualified name, so a prefixed attribute such as p:Tag
                        // becomes "p:tag" and does not satisfy a Contains("tag") test.
                        // Lower-casing uses the current culture.
                        attributeList.Add(xac[i].Name.ToLower());
                    }

                }
                return attributeList;
            }
            /// <summary>
            /// Reads the new layout format for ProvName from the ExcelData XML of FormName into the
            /// static obj_ExcelData1. Returns false if the file is missing or on any exception. A
            /// missing attribute anywhere fails the whole read.
            /// </summary>
            public bool ReadProperty(string ProvName,String FormName)
            {
                try
                {

                    // The result is reset before the file check, so a missing file also leaves an
                    // empty ExcelDataNew in place of the previous result.
                    obj_ExcelData1 = new ExcelDataNew();
                    // obj_Sheet is replaced for each Sheet element. obj_MainBlock is replaced for
                    // each COLUMN child and for each non-COLUMN block. This first instance is what
                    // gets added if a COLUMN block with no children comes before any other block.
                    ExcelSheet obj_Sheet = new ExcelSheet();
                    ExcelMainBlock obj_MainBlock = new ExcelMainBlock();

                    // Unlike ReadProperty_Old, the path is resolved on each call and depends on
                    // FormName. A throw from getPath is logged by the outer catch.
                    FolderPath objPath = new FolderPath();
                    exceldataPath = objPath.getPath("ExcelData", FormName);
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;
                    if (File.Exists(exceldataPath))
                    {
                        // A malformed file throws here, and the outer catch logs it.
                        xmldoc.Load(exceldataPath);
                        XmlNode root = xmldoc.DocumentElement;
                        // This parses the same file a second time as an XDocument, and the result
                        // is not read again.
                        XDocument doc = XDocument.Load(exceldataPath);

                        // The Provider, Sheet and MainBlock walk works as in ReadProperty_Old.
                        // Element names are matched case-sensitively, and comment nodes are
                        // filtered out by their name.
                        foreach (XmlNode provNode in root.ChildNodes)
                        {
                            if (provNode.Name == "Provider")
                            {
                                // Provider Name is required and compared case-insensitively. Every
                                // matching Provider adds its sheets.
                                if (ProvName.ToLower() == provNode.Attributes["Name"].Value.ToLower())
                                {
                                    foreach (XmlNode sheetNode in provNode.ChildNodes)
                                    {
                                        if (sheetNode.Name == "Sheet")
                                        {
                                            obj_Sheet = new ExcelSheet();
                                            // Sheet Name is required. A missing one fails the
                                            // read.
                                            obj_Sheet.name = sheetNode.Attributes["Name"].Value;
                                            foreach (XmlNode mainBlockNode in sheetNode.ChildNodes)
                                            {
                                                // Type is read only here. Any value other than
                                                // COLUMN, in any letter case, goes to the Cell
                                                // branch.
                                                if (mainBlockNode.Name == "MainBlock")
                                                {
                                                    // The Type attribute is required on every MainBlock,
                                                    // and its match ignores case.
                                                    if (mainBlockNode.Attributes["Type"].Value.ToString().ToUpper() == "COLUMN")
                                                    {
                                                        // A new block is built for each child, but only the
                                                        // last one survives to the add below. Earlier
                                                        // children in a COLUMN block are overwritten.
                                                        foreach (XmlNode childNode in mainBlockNode.ChildNodes)
                                                        {
                                                            obj_MainBlock = new ExcelMainBlock();
                                                            // strType is fixed to COLUMN here. The values below
                                                            // are stored as strings without parsing.
                                                            obj_MainBlock.strType = "COLUMN";
                                                            // All six lower-case attribute names are required on
                                                            // every child, and they are case-sensitive. A
                                                            // comment inside a COLUMN block has no attribute
                                                            // collection, so it throws here and fails the read.
                                                            obj_MainBlock.startrow = childNode.Attributes["startrow"].Value.ToString();
                                                            obj_MainBlock.headerrow = childNode.Attributes["headerrow"].Value.ToString();
                                                            obj_MainBlock.endsymbol = childNode.Attributes["endsymbol"].Value.ToString();
                                                            obj_MainBlock.cols = childNode.Attributes["cols"].Value.ToString();
                                                            obj_MainBlock.endsymcol = childNode.Attributes["endsymcol"].Value.ToString();
                                                            obj_MainBlock.textProvider = childNode.Attributes["textProvider"].Value.ToString();

                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A non-COLUMN block builds one ExcelMainBlock, and
                                                        // its lists are attached after all its children are
                                                        // read.
                                                        obj_MainBlock = new ExcelMainBlock();
                                                        List<ExcelElement> Rows = new List<ExcelElement>();
                                                        List<ExcelElement> Cols = new List<ExcelElement>();

                                                        List<string> IgnoreList = new List<string>();

                                                        // Cell and Ignore children go into one block.
                                                        // strType becomes "CELL" only if at least one Cell
                                                        // exists. Cols is always left as an empty list.
                                                        foreach (XmlNode childNode in mainBlockNode.ChildNodes)
                                                        {
                                                            // Children are picked by name, so comments and other
                                                            // elements are skipped here, unlike in the COLUMN
                                                            // branch. A block with only Ignore children leaves
                                                            // strType unset by this code.
                                                            if (childNode.Name == "Cell")
                                                            {
                                                                obj_MainBlock.strType = "CELL";
                                                                ExcelElement obj_ele = new ExcelElement();
                                                                List<DimensionDomain> obj_DimDom = new List<DimensionDomain>();
                                                                // Dimension is required even when it is empty. An
                                                                // empty value leaves Dimdom as an empty list.
                                                                string dims = childNode.Attributes["Dimension"].Value.ToString();
                                                                if (dims!="")
                                                                {
                                                                    // The Dimension format is "dim|domain" pairs
                                                                    // separated by commas, for example "A|X,B|Y" gives
                                                                    // two pairs. An entry with no '|' throws and fails
                                                                    // the read.
                                                                    string[] arrayDims = dims.Split(',');
                                                                    foreach (string dim in arrayDims)
                                                                    {
                                                                        // Only the first two parts are used: "A|X|Z" gives
                                                                        // Dimension A and Domain X, and Z is dropped. A
                                                                        // trailing comma, as in "A|X,", yields an empty
                                                                        // entry with no second part and fails the read.
                                                                        string[] arrayDims1 = dim.Split('|');

                                                                        DimensionDomain obj_dim = new DimensionDomain();
                                                                        obj_dim.Dimension = arrayDims1[0];
                                                                        obj_dim.Domain = arrayDims1[1];
                                                                        // Value takes the domain part too, so Domain and
                                                                        // Value are always equal here.
                                                                        obj_dim.Value = arrayDims1[1];

                                                                        obj_DimDom.Add(obj_dim);

                                                                    }
                                                                }
                                                                // These seven attributes are required on every Cell,
                                                                // and a missing one fails the read. Values such as
                                                                // Multiplier, row and column are stored as strings,
                                                                // so non-numeric text is not rejected here.
                                                                obj_ele.PrimEle = childNode.Attributes["Primary"].Value.ToString();
                                                                obj_ele.Muliplier = childNode.Attributes["Multiplier"].Value.ToString();
                                                                obj_ele.Rowno = childNode.Attributes["row"].Value.ToString();
                                                                obj_ele.Colno = childNode.Attributes["column"].Value.ToString();
                                                                obj_ele.Unit = childNode.Attributes["unit"].Value.ToString();
                                                                obj_ele.FromDate = childNode.Attributes["fromdate"].Value.ToString();
                                                                obj_ele.Todate = childNode.Attributes["todate"].Value.ToString();
                                                                obj_ele.Dimdom = obj_DimDom;
                                                                Rows.Add(obj_ele);
                                                            }
                                                            else if (childNode.Name == "Ignore")
                                                            {

                                                                // Cells is required on each Ignore element and is
                                                                // stored as one unparsed string per element.
                                                                string obj_IgnoreList = childNode.Attributes["Cells"].Value.ToString();
                                                                IgnoreList.Add(obj_IgnoreList);
                                                            }
                                                        }
                                                        // The three lists are attached once, after the loop.
                                                        // A block with no Cell or Ignore children still gets
                                                        // empty lists rather than null.
                                                        obj_MainBlock.Cols = Cols;
                                                        obj_MainBlock.Rows = Rows;
                                                        obj_MainBlock.IgnoreList = IgnoreList;
                                                    }
                                                }
                                                // As in the old format, only MainBlock children of
                                                // the Sheet add a block. Other children are ignored.
                                                if (mainBlockNode.Name == "MainBlock")
                                                    obj_Sheet.mainBlock.Add(obj_MainBlock);
                                            }

                                            // The sheet is added after all its blocks, even if it
                                            // has none.
                                            obj_ExcelData1.sheet.Add(obj_Sheet);
                                        }

                                    }
                                }
                            }
                        }

                    }
                    else return false;
                    // True also covers the case where no Provider matched, which leaves
                    // obj_ExcelData1 with no sheets.
                    return true;
                }
                catch (Exception ex)
                {
                    // Missing attributes, malformed Dimension entries and load errors end here and
                    // are logged.
                    new BridgeTool.BO.ErrorLog().Save(ex);
                    return false;
                }
             }
        }
    }
}
