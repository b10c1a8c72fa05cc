/*
 * Manages a return's templates in its PreLnkBases.xml. Each public method loads the whole file,
 * finds a PreLnkBase element by RoleURI through FunPriGetPreLnkBase, changes it and saves the file
 * again. Reads go through FunPriRead, and FunPubSelect adds the dimension members from ClsDimDoms.
 * Copy and Split share FunPriCopy, and Update and Split share FunPriDimDoms to turn the members
 * back into XML. Deleting a custom element also edits the template's mapping file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// A return's template: one presentation link (RoleURI) of its taxonomy, kept in
    /// &lt;return id&gt;/PreLnkBases.xml as PreLnkBases/PreLnkBase with its DimDoms and custom elements (CustEles/CustEle Name).
    /// </summary>
    public class ClsPreLnkBase : ClsMasterModel
    {
        public int PropPubIntId { get; set; }
        public string PropPubStrName { get; set; }
        public string PropPubStrRoleURI { get; set; }
        public bool PropPubBoolIsSelected { get; set; }
        public bool PropPubBoolIsPriEleVert { get; set; }
        public bool PropPubBoolIsScenario { get; set; }
        public bool PropPubBoolIsSequential { get; set; }
        public IEnumerable<ClsDimDoms> PropPubLstDimDoms { get; set; }
        public IEnumerable<string> PropPubCustEles { get; set; }
        public string PropPubStrSplitName { get; set; }

        /// <summary>
        /// The two settings are joined as they are, then the return id is added as a folder name.
        /// </summary>
        static string FunPriStrPath(int ParamIntReturnId)
        {
            return ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + "/PreLnkBases.xml";
        }

        /// <summary>
        /// The first template whose RoleURI matches wins, and First throws when none does. A copy
        /// keeps its source's RoleURI and is appended after it, so this lookup keeps finding the
        /// earlier one.
        /// </summary>
        static XElement FunPriGetPreLnkBase(XDocument ParamXDoc, string ParamStrRoleURI)
        {
            return ParamXDoc.Root.Elements("PreLnkBase").First(Plb => Plb.Attribute("RoleURI").Value == ParamStrRoleURI);
        }

        /// <summary>
        /// IsSequential is optional and reads as false when absent; the other attributes must be
        /// present. A template without CustEles yields an empty list, and dimension members are
        /// left null here.
        /// </summary>
        ClsPreLnkBase FunPriRead(int ParamIntReturnId, XElement ParamXPlb)
        {
            return new ClsPreLnkBase
            {
                PropPubIntId = int.Parse(ParamXPlb.Attribute("Id").Value),
                PropPubStrName = ParamXPlb.Attribute("Name").Value,
                PropPubStrRoleURI = ParamXPlb.Attribute("RoleURI").Value,
                PropPubBoolIsSelected = bool.Parse(ParamXPlb.Attribute("IsSelected").Value),
                PropPubBoolIsPriEleVert = bool.Parse(ParamXPlb.Attribute("IsPriEleVert").Value),
                PropPubBoolIsScenario = bool.Parse(ParamXPlb.Attribute("IsScenario").Value),
                PropPubBoolIsSequential = ParamXPlb.Attribute("IsSequential") != null && bool.Parse(ParamXPlb.Attribute("IsSequential").Value),
                PropPubCustEles = ParamXPlb.Elements("CustEles").Elements("CustEle").Select(Cust => Cust.Attribute("Name").Value).ToList()
            };
        }

        /// <summary>
        /// A return with no PreLnkBases.xml has no templates.
        /// </summary>
        public IEnumerable<ClsPreLnkBase> FunPubSelectByReturnId(int ParamIntReturnId)
        {
            if (!File.Exists(FunPriStrPath(ParamIntReturnId)))
                return new List<ClsPreLnkBase>();
            return XDocument.Load(FunPriStrPath(ParamIntReturnId)).Root.Elements("PreLnkBase").Select(Plb => FunPriRead(ParamIntReturnId, Plb)).ToList();
        }

        public ClsPreLnkBase FunPubSelect(int ParamIntReturnId, string ParamStrRoleURI)
        {
            // Unlike FunPubSelectByReturnId, this throws when the file is missing.
            ClsPreLnkBase objPreLnkBase = FunPriRead(ParamIntReturnId, FunPriGetPreLnkBase(XDocument.Load(FunPriStrPath(ParamIntReturnId)), ParamStrRoleURI));
            objPreLnkBase.PropPubLstDimDoms = new ClsDimDoms().FunPubSelectByPreLnkBaseRoleURI(ParamIntReturnId, ParamStrRoleURI);
            return objPreLnkBase;
        }

        /// <summary>
        /// Flattens the members to one DimDom per dimension-and-domain pair, repeating the
        /// dimension's attributes on each: a dimension with three domains gives three elements.
        /// Null lists count as empty, and null texts are stored empty.
        /// </summary>
        static XElement FunPriDimDoms(IEnumerable<ClsDimDoms> ParamLstDimDoms)
        {
            XElement XDimDoms = new XElement("DimDoms");
            foreach (ClsDimDoms ClsDD in ParamLstDimDoms ?? new List<ClsDimDoms>())
                foreach (ClsDoms ClsDom in ClsDD.PropPubLstDoms ?? new List<ClsDoms>())
                    XDimDoms.Add(new XElement("DimDom",
                        new XAttribute("DimOrder", ClsDD.PropPubDecDimOrder),
                        new XAttribute("Dim", ClsDD.PropPubStrDim),
                        new XAttribute("DimText", ClsDD.PropPubStrDimText ?? string.Empty),
                        new XAttribute("Dom", ClsDom.PropPubStrDom ?? string.Empty),
                        new XAttribute("DomText", ClsDom.PropPubStrDomText ?? string.Empty),
                        new XAttribute("Selected", ClsDom.PropPubBoolIsSelected),
                        new XAttribute("TypeDim", ClsDD.PropPubBoolIsTypeDim)));
            return XDimDoms;
        }

        /// <summary>
        /// Saves the layout of this template: primary elements vertical or not, and its dimension members.
        /// </summary>
        public void FunPubUpdate(int ParamIntReturnId)
        {
            XDocument XDoc = XDocument.Load(FunPriStrPath(ParamIntReturnId));
            XElement XPlb = FunPriGetPreLnkBase(XDoc, PropPubStrRoleURI);
            // Only the vertical flag and the members change; other attributes and the custom
            // elements stay as they are.
            XPlb.SetAttributeValue("IsPriEleVert", PropPubBoolIsPriEleVert);
            // A null member list keeps the stored DimDoms. Any list, even an empty one, replaces
            // them, and AddFirst makes them the element's first child.
            if (PropPubLstDimDoms != null)
            {
                XPlb.Elements("DimDoms").Remove();
                XPlb.AddFirst(FunPriDimDoms(PropPubLstDimDoms));
            }
            XDoc.Save(FunPriStrPath(ParamIntReturnId));
        }

        /// <summary>
        /// A copy of a template under a new name and the next Id; the copy shows the same presentation link.
        /// </summary>
        XElement FunPriCopy(XDocument ParamXDoc, string ParamStrRoleURI, string ParamStrNewName)
        {
            // The copy constructor deep-copies the element, so the copy keeps the RoleURI, flags,
            // DimDoms and custom elements. Its Id is one more than the highest: Ids 1, 2 and 5
            // give 6.
            XElement XCopy = new XElement(FunPriGetPreLnkBase(ParamXDoc, ParamStrRoleURI));
            XCopy.SetAttributeValue("Id", ParamXDoc.Root.Elements("PreLnkBase").Max(Plb => int.Parse(Plb.Attribute("Id").Value)) + 1);
            XCopy.SetAttributeValue("Name", ParamStrNewName);
            ParamXDoc.Root.Add(XCopy);
            return XCopy;
        }

        public void FunPubCopy(int ParamIntReturnId, string ParamStrRoleURI, string ParamStrNewName)
        {
            XDocument XDoc = XDocument.Load(FunPriStrPath(ParamIntReturnId));
            FunPriCopy(XDoc, ParamStrRoleURI, ParamStrNewName);
            XDoc.Save(FunPriStrPath(ParamIntReturnId));
        }

        /// <summary>
        /// A new template named PropPubStrSplitName holding the dimension members chosen here.
        /// </summary>
        public void FunPubSplit(int ParamIntReturnId)
        {
            XDocument XDoc = XDocument.Load(FunPriStrPath(ParamIntReturnId));
            // The split copies the template with this object's RoleURI under PropPubStrSplitName,
            // then takes the chosen members if any are set; a null list keeps the source's
            // members.
            XElement XSplit = FunPriCopy(XDoc, PropPubStrRoleURI, PropPubStrSplitName);
            if (PropPubLstDimDoms != null)
            {
                XSplit.Elements("DimDoms").Remove();
                XSplit.AddFirst(FunPriDimDoms(PropPubLstDimDoms));
            }
            XDoc.Save(FunPriStrPath(ParamIntReturnId));
        }

        public void FunPubRename(int ParamIntReturnId, string ParamStrRoleURI, string ParamStrNewName)
        {
            XDocument XDoc = XDocument.Load(FunPriStrPath(ParamIntReturnId));
            // Throws when no template has the RoleURI, and the file is then left unsaved.
            FunPriGetPreLnkBase(XDoc, ParamStrRoleURI).SetAttributeValue("Name", ParamStrNewName);
            XDoc.Save(FunPriStrPath(ParamIntReturnId));
        }

        /// <summary>
        /// True when no other template of the return has this name.
        /// </summary>
        public bool FunPubBoolIsExist(string ParamStrName, int ParamIntReturnId)
        {
            // Passes 0 as the Id to skip, so every template whose Id isn't 0 counts.
            return FunPubBoolIsExist(ParamStrName, ParamIntReturnId, 0);
        }

        public bool FunPubBoolIsExist(string ParamStrName, int ParamIntReturnId, int ParamIntPreLnkBaseId)
        {
            // Names are compared exactly and case-sensitively. The template with the given Id is
            // left out, so it can keep its own name.
            return !FunPubSelectByReturnId(ParamIntReturnId).Any(Plb => Plb.PropPubStrName == ParamStrName && Plb.PropPubIntId != ParamIntPreLnkBaseId);
        }

        /// <summary>
        /// 1 when the custom element is added, 2 when the template has one of that name already.
        /// </summary>
        public int FunPubInsertCustEle(int ParamIntReturnId, string ParamStrRoleURI, string ParamStrCustEleName)
        {
            XDocument XDoc = XDocument.Load(FunPriStrPath(ParamIntReturnId));
            XElement XPlb = FunPriGetPreLnkBase(XDoc, ParamStrRoleURI);
            // The name test is exact and case-sensitive, and nothing is saved when 2 is returned.
            if (XPlb.Elements("CustEles").Elements("CustEle").Any(Cust => Cust.Attribute("Name").Value == ParamStrCustEleName))
                return 2;
            // The CustEles container is created along with the first custom element.
            if (XPlb.Element("CustEles") == null)
                XPlb.Add(new XElement("CustEles"));
            XPlb.Element("CustEles").Add(new XElement("CustEle", new XAttribute("Name", ParamStrCustEleName)));
            XDoc.Save(FunPriStrPath(ParamIntReturnId));
            return 1;
        }

        public int FunPubRenameCustEle(int ParamIntReturnId, string ParamStrRoleURI, string ParamStrCustEleName, string ParamStrNewName)
        {
            XDocument XDoc = XDocument.Load(FunPriStrPath(ParamIntReturnId));
            IEnumerable<XElement> XCustEles = FunPriGetPreLnkBase(XDoc, ParamStrRoleURI).Elements("CustEles").Elements("CustEle");
            // Renaming to a name already present, including the element's own name, returns 2.
            // When the old name isn't found, First throws and nothing is saved.
            if (XCustEles.Any(Cust => Cust.Attribute("Name").Value == ParamStrNewName))
                return 2;
            XCustEles.First(Cust => Cust.Attribute("Name").Value == ParamStrCustEleName).SetAttributeValue("Name", ParamStrNewName);
            XDoc.Save(FunPriStrPath(ParamIntReturnId));
            return 1;
        }

        /// <summary>
        /// Removes the custom element and the mappings of its row (cells "row~column" of custom rows).
        /// </summary>
        public void FunPubDeleteCustEle(int ParamIntReturnId, string ParamStrRoleURI, string ParamStrCustEleName, string ParamStrCellId)
        {
            XDocument XDoc = XDocument.Load(FunPriStrPath(ParamIntReturnId));
            XElement XPlb = FunPriGetPreLnkBase(XDoc, ParamStrRoleURI);
            // Every custom element with that name is removed, and the template file is saved
            // before the mappings are touched.
            XPlb.Elements("CustEles").Elements("CustEle").Where(Cust => Cust.Attribute("Name").Value == ParamStrCustEleName).Remove();
            XDoc.Save(FunPriStrPath(ParamIntReturnId));

            // XPlb is still the element of the saved document, so its Id still names the mapping
            // file.
            string StrMapPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + "/Mapping_" + XPlb.Attribute("Id").Value + ".xml";
            if (File.Exists(StrMapPath))
            {
                XDocument XMap = XDocument.Load(StrMapPath);
                // Custom mapping rows of the same row are matched by the part before "~". For cell
                // "12~3", rows "12~1" and "12~7" are removed, while "13~3" and any non-custom rows
                // stay.
                XMap.Root.Elements("Row").Where(Row => bool.Parse(Row.Attribute("IsCust").Value) && Row.Attribute("Cell").Value.Split('~')[0] == ParamStrCellId.Split('~')[0]).Remove();
                XMap.Save(StrMapPath);
            }
        }
    }
}
