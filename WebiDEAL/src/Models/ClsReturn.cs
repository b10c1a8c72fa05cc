/*
 * Stores returns as Return elements with attributes in Returns.xml, and each return's presentation
 * link bases in PreLnkBases.xml inside a folder named after the return's Id, both under the path
 * built from the RepositoryPath and XmlDataBasePath app settings. Every method loads the file
 * fresh with XDocument.Load and, when writing, saves the whole document back, so nothing but the
 * instance's own properties is carried between calls. FunPubSave assigns an Id and writes an empty
 * XSDPath, FunPubUpdate stores the XSDPath property, and only a non-empty XSDPath makes
 * FunPubSelect read PreLnkBases.xml, which FunPubSavePreLnkBases builds and
 * FunPubUpdatePreLnkBases edits. The remaining queries filter Returns.xml by Status, by a
 * category's form list, or by the user's role.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using System.IO;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Class ClsReturn defines the required/basic properties of a return.
    /// It also contains Functionality that is required by a return/form,
    /// such as presentation link bases with their dimensions and domains.
    /// </summary>
    public class ClsReturn : ClsMasterModel
    {
        #region ClsReturn's Properties

        /// <summary>
        /// Matched against the Id attribute of a Return element and used as the name of the
        /// return's link-base folder; FunPubSave overwrites it with the next free Id.
        /// </summary>
        public int PropPubIntId { get; set; }
        public string PropPubStrName { get; set; }
        /// <summary>
        /// Persisted in the Status attribute as True or False.
        /// </summary>
        public bool PropPubBoolIsActive { get; set; }
        public string PropPubStrInstanceNameSpace { get; set; }
        public string PropPubStrTaxonomyNameSpace { get; set; }
        /// <summary>
        /// Empty for a newly saved return; FunPubSelect loads the link bases only when this is
        /// non-empty.
        /// </summary>
        public string PropPubStrXSDPath { get; set; }
        /// <summary>
        /// FunPubSelect fills this with a deferred query, so its XML parsing and the per-item
        /// dimension lookup run again each time it is enumerated.
        /// </summary>
        public IEnumerable<ClsPreLnkBase> PropPubLstPreLnkBase { get; set; }
        /// <summary>
        /// This property, PropPubXsdFiles and PropPubLstPeriod are neither written to nor read from
        /// the XML by the methods of this class.
        /// </summary>
        public string PropPubStrPostBackMode { get; set; }
        public IEnumerable<SelectListItem> PropPubXsdFiles { get; set; }
        /// <summary>
        /// Persisted in the PeriodId attribute; FunPubStrSelectByReturnId hands it back as text.
        /// </summary>
        public int PropPubIntPeriodId { get; set; }
        public IEnumerable<SelectListItem> PropPubLstPeriod { get; set; }
        public string PropPubStrVersion { get; set; }
        public string PropPubStrHref { get; set; }

        /// <summary>
        /// Path of the XML data repository
        /// </summary>
        private readonly string PriConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];

        /// <summary>
        /// Path of returns.xml
        /// </summary>
        private readonly string PriConstStrReturnPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";

        #endregion ClsReturn's Properties

        /// <summary>
        /// Method Update PreLnkbase to XML file
        /// </summary>
        public void FunPubUpdatePreLnkBases()
        {
            // Loads the existing file first, so this method only edits IsSelected flags on entries
            // that FunPubSavePreLnkBases already wrote; a missing file makes Load throw.
            XDocument xdoc = XDocument.Load(PriConstStrDataRepoPath + "//" + PropPubIntId + "//PreLnkBases.xml");

            XElement xeleLstPreLnkBase = xdoc.Element("PreLnkBases");

            // A null list leaves the document content unchanged, but the file is still rewritten
            // below.
            if (this.PropPubLstPreLnkBase != null)
            {
                foreach (ClsPreLnkBase ClsPreLnkBase in PropPubLstPreLnkBase)
                {
                    // First throws InvalidOperationException when an entry's Id has no matching
                    // PreLnkBase element; because saving happens after the loop, that aborts the
                    // whole update and nothing reaches disk.
                    var AddNewChild = (from ele in xeleLstPreLnkBase.Elements("PreLnkBase") where int.Parse(ele.Attribute("Id").Value) == ClsPreLnkBase.PropPubIntId select ele).First();
                    // The bool is written as True or False, the text that bool.Parse in
                    // FunPubSelect reads back.
                    AddNewChild.SetAttributeValue("IsSelected", ClsPreLnkBase.PropPubBoolIsSelected);
                }
            }
            if (!Directory.Exists(PriConstStrDataRepoPath + "//" + PropPubIntId))
            {
                Directory.CreateDirectory(PriConstStrDataRepoPath + "//" + PropPubIntId);
            }

            // The old file is deleted and the edited in-memory document is saved in its place.
            if (File.Exists(PriConstStrDataRepoPath + "//" + PropPubIntId + "//PreLnkBases.xml"))
            {
                File.Delete(PriConstStrDataRepoPath + "//" + PropPubIntId + "//PreLnkBases.xml");
            }
            xdoc.Save(PriConstStrDataRepoPath + "//" + PropPubIntId + "//PreLnkBases.xml");
        }

        /// <summary>
        /// Method Save preLnkbases 
        /// </summary>
        public void FunPubSavePreLnkBases()
        {
            // Returns.xml is read here only to look up the Return element for this Id.
            XDocument xdoc = XDocument.Load(@PriConstStrReturnPath);

            // First throws InvalidOperationException if no Return has this Id, so link bases are
            // never written for an unknown return.
            XElement xeleThisReturn = (from xele in xdoc.Descendants("Return")
                                       where int.Parse(xele.Attribute("Id").Value) == PropPubIntId
                                       select xele).First();

            // The new file is built from scratch from PropPubLstPreLnkBase and replaces whatever
            // was stored before; a null list yields an empty PreLnkBases root.
            XElement xeleLstPreLnkBase = new XElement("PreLnkBases");

            if (PropPubLstPreLnkBase != null)
            {
                foreach (ClsPreLnkBase ClsPreLnkBase in PropPubLstPreLnkBase)
                {
                    // Dimensions and domains are flattened into one DimDom per dimension-domain
                    // pair, repeating the dimension's attributes: 2 dimensions with 3 and 1
                    // domains give 4 DimDom elements, and a dimension with no domains gives none.
                    XElement xeleNewDimDoms = new XElement("DimDoms");
                    // PropPubLstDimDoms and each PropPubLstDoms must be non-null, or foreach
                    // throws NullReferenceException.
                    foreach (ClsDimDoms ClsDD in ClsPreLnkBase.PropPubLstDimDoms)
                    {
                        foreach (ClsDoms ClsDom in ClsDD.PropPubLstDoms)
                        {
                            // Only Dom and DomText are mapped from null to empty; Dim and DimText,
                            // like Name and RoleURI below, must be non-null because XAttribute
                            // throws ArgumentNullException on a null value.
                            xeleNewDimDoms.Add(new XElement("DimDom",
                                new XAttribute("DimOrder", ClsDD.PropPubDecDimOrder),
                                new XAttribute("Dim", ClsDD.PropPubStrDim),
                                new XAttribute("DimText", ClsDD.PropPubStrDimText),
                                new XAttribute("Dom", ClsDom.PropPubStrDom == null ? string.Empty : ClsDom.PropPubStrDom),
                                new XAttribute("DomText", ClsDom.PropPubStrDomText == null ? string.Empty : ClsDom.PropPubStrDomText),
                                new XAttribute("Selected", ClsDom.PropPubBoolIsSelected),
                                new XAttribute("TypeDim", ClsDD.PropPubBoolIsTypeDim)));
                        }
                    }

                    // Each link base gets an empty CustEles element; IsSelected, IsPriEleVert and
                    // IsScenario are written as True or False for FunPubSelect to parse.
                    xeleLstPreLnkBase.Add(new XElement("PreLnkBase", new XAttribute("Id", ClsPreLnkBase.PropPubIntId),
                        new XAttribute("Name", ClsPreLnkBase.PropPubStrName),
                        new XAttribute("RoleURI", ClsPreLnkBase.PropPubStrRoleURI),
                        new XAttribute("IsSelected", ClsPreLnkBase.PropPubBoolIsSelected),
                        new XAttribute("IsPriEleVert", ClsPreLnkBase.PropPubBoolIsPriEleVert),
                        new XAttribute("IsScenario", ClsPreLnkBase.PropPubBoolIsScenario),
                        xeleNewDimDoms,
                        new XElement("CustEles")));
                }
            }

            XDocument xdocPreLnkBase = new XDocument();
            
            // Creates the per-return folder the first time link bases are saved for this Id.
            if (!Directory.Exists(PriConstStrDataRepoPath + "//" + PropPubIntId))
            {
                Directory.CreateDirectory(PriConstStrDataRepoPath + "//" + PropPubIntId);
            }

            xdocPreLnkBase.Add(xeleLstPreLnkBase);

            if (File.Exists(PriConstStrDataRepoPath + "//" + PropPubIntId + "//PreLnkBases.xml"))
            {
                File.Delete(PriConstStrDataRepoPath + "//" + PropPubIntId + "//PreLnkBases.xml");
            }
            xdocPreLnkBase.Save(PriConstStrDataRepoPath + "//" + PropPubIntId + "//PreLnkBases.xml");
        }

        /// <summary>
        /// Method Insert into return.xml 
        /// </summary>
        public ClsReturn FunPubSave()
        {
            XDocument xdoc = XDocument.Load(PriConstStrReturnPath);

            // MaxReturnId reloads Returns.xml and gives 1000 when there are no returns, so the
            // first Id is 1001 and later ones are the highest Id plus one. Name must be non-null,
            // since XAttribute rejects a null value.
            PropPubIntId = MaxReturnId() + 1;

            // XSDPath is written empty, so FunPubSelect skips loading PreLnkBases.xml for a new
            // return until FunPubUpdate stores a path. An XAttribute cannot take a null value, so
            // the optional fields (both namespaces, Version and Href) are written empty when null.
            xdoc.Element("Returns").Add(new XElement("Return",
                   new XAttribute("Id", PropPubIntId),
                   new XAttribute("Name", PropPubStrName),
                   new XAttribute("InstanceNameSpace", PropPubStrInstanceNameSpace ?? string.Empty),
                   new XAttribute("TaxonomyNameSpace", PropPubStrTaxonomyNameSpace ?? string.Empty),
                   new XAttribute("PeriodId", PropPubIntPeriodId),
                   new XAttribute("Status", PropPubBoolIsActive),
                   new XAttribute("Version", PropPubStrVersion ?? string.Empty),
                   new XAttribute("Href", PropPubStrHref ?? string.Empty),
                   new XAttribute("XSDPath", "")));
            xdoc.Save(PriConstStrReturnPath);

            // Hands back this same instance, now carrying the assigned Id.
            return this;
        }

        /// <summary>
        /// Method Update Return in return.xml
        /// </summary>
        public void FunPubUpdate()
        {
            XDocument xdoc = XDocument.Load(PriConstStrReturnPath);

            // First throws InvalidOperationException when the Id is not present, so an update
            // never creates a return.
            XElement xeleThisReturn = (from xele in xdoc.Descendants("Return")
                                       where int.Parse(xele.Attribute("Id").Value) == PropPubIntId
                                       select xele).First();

            // SetAttributeValue removes an attribute when given null, which is why the optional
            // fields below are mapped to empty strings; the select methods read every one of these
            // attributes through Value and need them present.
            xeleThisReturn.SetAttributeValue("Name", PropPubStrName);
            xeleThisReturn.SetAttributeValue("InstanceNameSpace",PropPubStrInstanceNameSpace != null?PropPubStrInstanceNameSpace:string.Empty);
            xeleThisReturn.SetAttributeValue("TaxonomyNameSpace", PropPubStrTaxonomyNameSpace != null ? PropPubStrTaxonomyNameSpace : string.Empty);
            // PeriodId is stored as decimal text and Status as True or False, the forms that the
            // select methods parse.
            xeleThisReturn.SetAttributeValue("PeriodId", PropPubIntPeriodId.ToString());
            // Storing a non-empty XSDPath is what makes FunPubSelect load PreLnkBases.xml for this
            // return.
            xeleThisReturn.SetAttributeValue("XSDPath", PropPubStrXSDPath == null ? string.Empty : PropPubStrXSDPath);
            xeleThisReturn.SetAttributeValue("Version", PropPubStrVersion != null ? PropPubStrVersion : string.Empty);
            xeleThisReturn.SetAttributeValue("Href", PropPubStrHref != null ? PropPubStrHref : string.Empty);
            xeleThisReturn.SetAttributeValue("Status", PropPubBoolIsActive);

            xdoc.Save(PriConstStrReturnPath);
        }

        /// <summary>
        /// Method Select Return by Id
        /// </summary>
        public ClsReturn FunPubSelect(int ParamIntId)
        {
            XDocument xdoc = XDocument.Load(PriConstStrReturnPath);

            // First throws InvalidOperationException for an unknown Id, and each attribute read
            // below must exist on the element.
            ClsReturn CurrentReturn = (from xele in xdoc.Descendants("Return")
                                       where int.Parse(xele.Attribute("Id").Value) == ParamIntId
                                       select new ClsReturn
                                       {
                                           PropPubIntId = ParamIntId,
                                           PropPubStrName = xele.Attribute("Name").Value,
                                           PropPubStrInstanceNameSpace = xele.Attribute("InstanceNameSpace").Value,
                                           PropPubStrTaxonomyNameSpace = xele.Attribute("TaxonomyNameSpace").Value,
                                           PropPubIntPeriodId = int.Parse(xele.Attribute("PeriodId").Value),
                                           PropPubStrXSDPath = xele.Attribute("XSDPath").Value,
                                           PropPubStrVersion = xele.Attribute("Version").Value,
                                           PropPubStrHref = xele.Attribute("Href").Value,
                                           PropPubBoolIsActive = Convert.ToBoolean(xele.Attribute("Status").Value)
                                       }).First();

            // An empty XSDPath, as FunPubSave writes it, means no link bases are loaded and
            // PropPubLstPreLnkBase stays null.
            if (CurrentReturn.PropPubStrXSDPath != null && CurrentReturn.PropPubStrXSDPath != string.Empty)
            {
                // This file is loaded eagerly here; only the projection below is deferred.
                XDocument xdocPreLnkBase = XDocument.Load(PriConstStrDataRepoPath + ParamIntId + "\\PreLnkBases.xml");

                // Deferred query: the attribute parsing and
                // ClsDimDoms.FunPubSelectByPreLnkBaseRoleURI run on every enumeration, and format
                // errors surface then rather than inside this method.
                CurrentReturn.PropPubLstPreLnkBase = from ele in xdocPreLnkBase.Descendants("PreLnkBase")
                                                     select new ClsPreLnkBase
                                                     {
                                                         PropPubIntId = int.Parse(ele.Attribute("Id").Value),
                                                         PropPubStrName = ele.Attribute("Name").Value,
                                                         PropPubStrRoleURI = ele.Attribute("RoleURI").Value,
                                                         PropPubBoolIsSelected = bool.Parse(ele.Attribute("IsSelected").Value),
                                                         PropPubBoolIsPriEleVert = bool.Parse(ele.Attribute("IsPriEleVert").Value),
                                                         PropPubLstDimDoms = new ClsDimDoms().FunPubSelectByPreLnkBaseRoleURI(ParamIntId, ele.Attribute("RoleURI").Value),
                                                         PropPubBoolIsScenario = bool.Parse(ele.Attribute("IsScenario").Value)
                                                     };
            }
            return CurrentReturn;
        }

        /// <summary>
        /// Method Select all returns from returns.xml
        /// </summary>
        public IEnumerable<ClsReturn> FunPubSelectAll()
        {
            XDocument xdoc = XDocument.Load(PriConstStrReturnPath);

            // The document is loaded now, but the projection is deferred, so attribute parsing
            // errors appear only when the caller enumerates the result.
            return from ele in xdoc.Descendants("Return")
                   select new ClsReturn
                   {
                       PropPubIntId = int.Parse(ele.Attribute("Id").Value),
                       PropPubStrName = ele.Attribute("Name").Value,
                       PropPubStrInstanceNameSpace = ele.Attribute("InstanceNameSpace").Value,
                       PropPubStrTaxonomyNameSpace = ele.Attribute("TaxonomyNameSpace").Value,
                       PropPubIntPeriodId = int.Parse(ele.Attribute("PeriodId").Value),
                       PropPubStrXSDPath = ele.Attribute("XSDPath").Value,
                       PropPubStrVersion = ele.Attribute("Version").Value,
                       PropPubStrHref = ele.Attribute("Href").Value,
                       PropPubBoolIsActive = Convert.ToBoolean(ele.Attribute("Status").Value)
                   };
        }

        /// <summary>
        /// Method to get max id of Return
        /// </summary>
        /// <returns>Maximum id of Return</returns>
        public int MaxReturnId()
        {
            IEnumerable<XElement> IEnXmlFormReturn = XDocument.Load(PriConstStrReturnPath).Descendants("Return");

            // No returns yields 1000, which makes FunPubSave's first Id 1001.
            if (IEnXmlFormReturn.Count() == 0)
            {
                return 1000;
            }
            else
            {
                // Every Id must parse as an int or int.Parse throws FormatException; Ids 1001,
                // 1004 and 1002 give 1004.
                return (from ele in IEnXmlFormReturn
                        select int.Parse(ele.Attribute("Id").Value)).Max();
            }
        }

        /// <summary>
        /// Method to Select All Active Forms By LoginId
        /// </summary>
        /// <param name="LoginId">Id of User</param>
        /// <returns>List of ClsReturn</returns>
        public IEnumerable<ClsReturn> FunPubSelectAllActiveFormsByLoginId(string LoginId)
        {
            ClsUserModel ClsUser = new ClsUserModel().FunPubSelectUserByLoginId(LoginId);

            // A user whose RoleId equals the AdminRoleId setting sees every active return
            // regardless of category.
            if (int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]) == ClsUser.PropPubIntRoleId)
            {
                return this.FunPubSelectAllActiveForms();
            }
            else
            {
                XDocument xDocReturns = XDocument.Load(this.PriConstStrReturnPath);

                // The category's forms come as one '|'-separated string of return Ids, so
                // "1001|1003" yields two entries to join on.
                string[] strStrForms = new ClsCategoryModel().FunPubStrGetFormsByCategoryId(ClsUser.PropPubIntCategoryId).Split('|');

                // The join compares Id text exactly, so "1001 " or "01001" will not match; results
                // follow the category list order, a repeated Id yields a repeated entry, only Id
                // and Name are filled, and the query runs when enumerated.
                return from a in strStrForms
                       join Frm in xDocReturns.Descendants("Return")
                           on a equals Frm.Attribute("Id").Value
                       where bool.Parse(Frm.Attribute("Status").Value) == true
                       select new ClsReturn
                       {
                           PropPubIntId = Convert.ToInt32(Frm.Attribute("Id").Value),
                           PropPubStrName = Frm.Attribute("Name").Value
                       };
            }
        }

        /// <summary>
        /// Method to Select All Active Forms
        /// </summary>
        internal IEnumerable<ClsReturn> FunPubSelectAllActiveForms()
        {
            var lstReturn = 
            from xForm in XDocument.Load(this.PriConstStrReturnPath).Descendants("Return")
            where bool.Parse(xForm.Attribute("Status").Value) == true
            select xForm;

            List<ClsReturn> lstClsForm = new List<ClsReturn>();
            ClsReturn CurrentForm;

            // Materialised into a list, so Returns.xml is read and parsed once here, in file
            // order.
            foreach(XElement xForm in lstReturn)            
            {
                CurrentForm = new ClsReturn();               
                CurrentForm.PropPubIntId = Convert.ToInt32(xForm.Attribute("Id").Value);
                CurrentForm.PropPubStrName = xForm.Attribute("Name").Value;
                CurrentForm.PropPubIntPeriodId = Convert.ToInt32(xForm.Attribute("PeriodId").Value);
                CurrentForm.PropPubStrTaxonomyNameSpace = xForm.Attribute("TaxonomyNameSpace").Value;
                CurrentForm.PropPubStrXSDPath = xForm.Attribute("XSDPath").Value;
                CurrentForm.PropPubStrInstanceNameSpace = xForm.Attribute("InstanceNameSpace").Value;
                CurrentForm.PropPubBoolIsActive = Convert.ToBoolean(xForm.Attribute("Status").Value);
                CurrentForm.PropPubStrVersion = xForm.Attribute("Version").Value;
                CurrentForm.PropPubStrHref = xForm.Attribute("Href").Value;
                lstClsForm.Add(CurrentForm);
            }

            return lstClsForm;
        }

        /// <summary>
        /// Goes through FunPubSelect, so it throws for a non-numeric or unknown Id and also loads
        /// PreLnkBases.xml when the return has an XSDPath.
        /// </summary>
        internal string FunPubStrSelectByReturnId(string Id)
        {
            return this.FunPubSelect(int.Parse(Id)).PropPubIntPeriodId.ToString();
            
        }

        internal IEnumerable<ClsReturn> FunPubSelectAllByLoginId(string LoginId)
        {
            ClsUserModel ClsUser = new ClsUserModel().FunPubSelectUserByLoginId(LoginId);

            // Admins get only active returns, through FunPubSelectAllActiveForms.
            if (int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]) == ClsUser.PropPubIntRoleId)
            {
                return this.FunPubSelectAllActiveForms();
            }
            else
            {
                XDocument xDocReturns = XDocument.Load(this.PriConstStrReturnPath);

                string[] strStrForms = new ClsCategoryModel().FunPubStrGetFormsByCategoryId(ClsUser.PropPubIntCategoryId).Split('|');

                // Unlike the admin branch this join has no Status filter, so a category's inactive
                // returns are included; matching, ordering and duplicates follow the same rules as
                // in FunPubSelectAllActiveFormsByLoginId, but every attribute is filled.
                return from a in strStrForms
                       join Frm in xDocReturns.Descendants("Return")
                           on a equals Frm.Attribute("Id").Value
                           select new ClsReturn
                           {
                               PropPubIntId = Convert.ToInt32(Frm.Attribute("Id").Value),
                               PropPubStrName = Frm.Attribute("Name").Value,
                               PropPubIntPeriodId = Convert.ToInt32(Frm.Attribute("PeriodId").Value),
                               PropPubStrTaxonomyNameSpace = Frm.Attribute("TaxonomyNameSpace").Value,
                               PropPubStrXSDPath = Frm.Attribute("XSDPath").Value,
                               PropPubStrInstanceNameSpace = Frm.Attribute("InstanceNameSpace").Value,
                               PropPubStrVersion = Frm.Attribute("Version").Value,
                               PropPubStrHref = Frm.Attribute("Href").Value,
                               PropPubBoolIsActive = Convert.ToBoolean(Frm.Attribute("Status").Value)
                       };
            }
        }

        /// <summary>
        /// Method to Select All Returns By Not In Category
        /// </summary>
        /// <param name="Cid">Id of Category</param>
        /// <returns>List of Returns</returns>
        internal IEnumerable<ClsReturn> FunPubSelectAllByNotInCategory(int Cid)
        {
            // Category membership comes back from ClsCategoryModel as a list of int Ids.
            List<int> id = new ClsCategoryModel().GetIntAllFormIdByCategoryId(Cid);
            // Builds the same path that PriConstStrReturnPath holds.
            XDocument xDocReturns = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml");
            // Keeps returns whose Id is absent from the category list; List.Contains scans the
            // list once per return.
            IEnumerable<XElement> xForm = from xF in xDocReturns.Descendants("Return")
                                          where !id.Contains(Convert.ToInt32(xF.Attribute("Id").Value))
                                          select xF;
            List<ClsReturn> lstClsForm = new List<ClsReturn>();
            ClsReturn CurrentForm;
            // Materialised into a list in Returns.xml order.
            foreach (XElement Frm in xForm)
            {
                CurrentForm = new ClsReturn();

                CurrentForm.PropPubIntId = Convert.ToInt32(Frm.Attribute("Id").Value);
                CurrentForm.PropPubStrName = Frm.Attribute("Name").Value;
                CurrentForm.PropPubIntPeriodId = Convert.ToInt32(Frm.Attribute("PeriodId").Value);
                CurrentForm.PropPubStrTaxonomyNameSpace = Frm.Attribute("TaxonomyNameSpace").Value;
                CurrentForm.PropPubStrXSDPath = Frm.Attribute("XSDPath").Value;
                CurrentForm.PropPubStrInstanceNameSpace = Frm.Attribute("InstanceNameSpace").Value;
                CurrentForm.PropPubBoolIsActive = Convert.ToBoolean(Frm.Attribute("Status").Value);
                CurrentForm.PropPubStrVersion = Frm.Attribute("Version").Value;
                CurrentForm.PropPubStrHref = Frm.Attribute("Href").Value;
                lstClsForm.Add(CurrentForm);
            }
            return lstClsForm;
        }

        /// <summary>
        /// Method to Select All Returns By Category
        /// </summary>
        /// <param name="Cid">Id of Category</param>
        /// <returns>List of Returns</returns>
        internal IEnumerable<ClsReturn> FunPubSelectAllByCategory(int Cid)
        {
            List<int> id = new ClsCategoryModel().GetIntAllFormIdByCategoryId(Cid);
            XDocument xDocReturns = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml");
            // The complement of FunPubSelectAllByNotInCategory: for the same category the two
            // results together cover every Return element, each in file order.
            IEnumerable<XElement> xForm = from xF in xDocReturns.Descendants("Return")
                                          where id.Contains(Convert.ToInt32(xF.Attribute("Id").Value))
                                          select xF;
            List<ClsReturn> lstClsForm = new List<ClsReturn>();
            ClsReturn CurrentForm;
            foreach (XElement Frm in xForm)
            {
                CurrentForm = new ClsReturn();

                CurrentForm.PropPubIntId = Convert.ToInt32(Frm.Attribute("Id").Value);
                CurrentForm.PropPubStrName = Frm.Attribute("Name").Value;
                CurrentForm.PropPubIntPeriodId = Convert.ToInt32(Frm.Attribute("PeriodId").Value);
                CurrentForm.PropPubStrTaxonomyNameSpace = Frm.Attribute("TaxonomyNameSpace").Value;
                CurrentForm.PropPubStrXSDPath = Frm.Attribute("XSDPath").Value;
                CurrentForm.PropPubStrInstanceNameSpace = Frm.Attribute("InstanceNameSpace").Value;
                CurrentForm.PropPubBoolIsActive = Convert.ToBoolean(Frm.Attribute("Status").Value);
                CurrentForm.PropPubStrVersion = Frm.Attribute("Version").Value;
                CurrentForm.PropPubStrHref = Frm.Attribute("Href").Value;
                lstClsForm.Add(CurrentForm);
            }
            return lstClsForm;
        }

        /// <summary>
        /// Method to Check the Returns is existing or not.
        /// </summary>
        /// <param name="ParamReturnName">Name of the Return you wants to check.</param>
        /// <returns>
        /// 1. true - If Return is not existing.
        /// 2. false - If Return is existing.
        /// </returns>
        public bool FunPubBoolIsExist(string ParamReturnName)
        {
            // Only direct Return children of the Returns root are checked, not deeper descendants
            // as in the other queries.
            XDocument xdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "\\Returns.xml");

            // The name comparison is ordinal and case-sensitive, so "Form A" and "form a" count as
            // different names.
            int CountExist = (from xForm in xdoc.Element("Returns").Elements("Return")
                              where xForm.Attribute("Name").Value == ParamReturnName.ToString()
                              select xForm).Count();

            // The sense is inverted: true means the name is still free.
            if (CountExist > 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Method to Check the Returns is existing or not.
        /// </summary>
        /// <param name="ParamReturnName">Name of the Return you wants to check.</param>
        /// <returns>
        /// 1. true - If Return is not existing.
        /// 2. false - If Return is existing.
        /// </returns>
        public bool FunPubBoolIsExist(string ParamReturnName, int ReturnId)
        {
            // Same check as the overload above, but it skips the return being edited so that
            // return may keep its own name.
            XDocument xdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "\\Returns.xml");

            // With return 1005 named "A", ("A", 1005) gives true and ("A", 1006) gives false.
            int CountExist = (from xForm in xdoc.Element("Returns").Elements("Return")
                              where (xForm.Attribute("Name").Value == ParamReturnName && (int.Parse(xForm.Attribute("Id").Value) != ReturnId))
                              select xForm).Count();

            if (CountExist > 0)
                return false;
            else
                return true;
        }
    }
}
