/*
 * Reads and writes roles and their per-option access rights in two XML files, XML_Role.xml and
 * XML_RoleAccess.xml, found by joining the RepositoryPath and XmlDataBasePath app settings. Each
 * method loads the file it needs from disk afresh and saves straight away, so nothing is kept
 * between calls beyond the instance's own properties. Role rows carry RoleId, Name and Status
 * attributes. Access rows carry OptionId, RoleId and the HasNew, HasEdit and HasView flags, and
 * they link to roles only through a matching RoleId. Insert and update write the role file first
 * and the access file second, as two separate saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Configuration;
using System.Xml.Linq;
using System.ComponentModel;


namespace WebiDEAL.Models
{
    public class ClsSecuirityShellModel : ClsMasterModel
    {
        private int _PropPubIntRoleId;
        public int PropPubIntRoleId
        {
            get { return _PropPubIntRoleId; }
            set { _PropPubIntRoleId = value; }
        }

        private string _PropPubStrRoleStrName;
        [DisplayName("Role Description")]
        public string PropPubStrRoleStrName
        {
            get { return _PropPubStrRoleStrName; }
            set { _PropPubStrRoleStrName = value; }
        }

        private bool _PropPubBoolIsActive;
        [DisplayName("Is Active")]
        public bool PropPubBoolIsActive
        {
            get { return _PropPubBoolIsActive; }
            set { _PropPubBoolIsActive = value; }
        }
        private IEnumerable<ClsRoleAccess> _PropPubEnRoleAccess;
        public IEnumerable<ClsRoleAccess> PropPubEnRoleAccess
        {
            get { return _PropPubEnRoleAccess; }
            set { _PropPubEnRoleAccess = value; }
        }

        private IEnumerable<ClsOptionsModel> _PropPubEnAllOptions;
        public IEnumerable<ClsOptionsModel> PropPubEnAllOptions
        {
            get { return _PropPubEnAllOptions; }
            set { _PropPubEnAllOptions = value; }
        }

        /// <summary>
        /// Every construction calls FunPubSelectAllOptions, including each instance made in the
        /// LINQ projections below, so listing n roles calls it once per role.
        /// </summary>
        public ClsSecuirityShellModel()
        {
            PropPubEnAllOptions = new ClsOptionsModel().FunPubSelectAllOptions();
        }

        /// <summary>
        /// Finds the role row by RoleId with First, which throws InvalidOperationException when no
        /// row matches, then changes that row in place.
        /// </summary>
        public void FunPubUpdateSecShell()
        {
            XDocument xRole = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
            XElement xRolesec = xRole.Descendants("Row").First(Rol => int.Parse(Rol.Attribute("RoleId").Value) == PropPubIntRoleId);
            // For the role id given by the AdminRoleId setting only the name changes; its status
            // and access rows are left as they are.
            if (PropPubIntRoleId == int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]))
            {
                xRolesec.SetAttributeValue("Name", PropPubStrRoleStrName);
                xRole.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
            }
            else
            {
                xRolesec.SetAttributeValue("Name", PropPubStrRoleStrName);
                // A bool passed to SetAttributeValue is written as lowercase "true" or "false",
                // the form FunPubSelectAllActiveRoles compares against.
                xRolesec.SetAttributeValue("Status", PropPubBoolIsActive);
                xRole.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
                XDocument xRoleAccess = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_RoleAccess.xml");
                // Every existing access row for this role is removed before the new rows are
                // added, so the saved rights are exactly the entries in PropPubEnRoleAccess; an
                // empty collection leaves the role with no access rows.
                xRoleAccess.Descendants("Row").Where<XElement>(XRolAcc => int.Parse(XRolAcc.Attribute("RoleId").Value) == PropPubIntRoleId).Remove();
                // The role file is already saved here, so if PropPubEnRoleAccess is null the
                // foreach throws, the name and status change stays, and the access file keeps its
                // old rows because it is never saved.
                foreach (ClsRoleAccess objRoleAccess in PropPubEnRoleAccess)
                {
                    xRoleAccess.Element("Document").Add(new XElement("Row",
                    new XAttribute("OptionId", objRoleAccess.PropPubStrOptionId),
                    new XAttribute("RoleId", PropPubIntRoleId),
                    new XAttribute("HasNew", objRoleAccess.PropPubIntHasNew),
                    new XAttribute("HasEdit", objRoleAccess.PropPubIntHasEdit),
                    new XAttribute("HasView", objRoleAccess.PropPubIntHasView)));
                }
                xRoleAccess.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_RoleAccess.xml");
            }
        }
        public void FunPubInsertSecShell()
        {
            // The new id is taken from the file before it is loaded for writing; for existing ids
            // 1, 2 and 5 it is 6.
            int maxId = FunPubIntmaxId();
            XDocument xRole = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
            xRole.Element("Document").Add(new XElement("Row",
                       new XAttribute("RoleId", maxId),
                       new XAttribute("Name", PropPubStrRoleStrName),
                       new XAttribute("Status", PropPubBoolIsActive)));
            xRole.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
            XDocument xRoleAccess = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_RoleAccess.xml");
            // Access rows get the same new id so they link to the role row just written.
            foreach (ClsRoleAccess objRoleAccess in PropPubEnRoleAccess)
            {
                xRoleAccess.Element("Document").Add(new XElement("Row",
                       new XAttribute("OptionId", objRoleAccess.PropPubStrOptionId),
                       new XAttribute("RoleId", maxId),
                       new XAttribute("HasNew", objRoleAccess.PropPubIntHasNew),
                       new XAttribute("HasEdit", objRoleAccess.PropPubIntHasEdit),
                       new XAttribute("HasView", objRoleAccess.PropPubIntHasView)));
            }
            xRoleAccess.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_RoleAccess.xml");
        }
        public ClsSecuirityShellModel FunPubSelectSecShell(int ParamIntRoleId)
        {
            XDocument xRole = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
            // First throws InvalidOperationException when the id is not in the file; RoleId is
            // copied from the argument rather than parsed from the row.
            ClsSecuirityShellModel objRolUpdateMod = xRole.Descendants("Row").Where(Role => int.Parse(Role.Attribute("RoleId").Value) == ParamIntRoleId).Select(Role => new ClsSecuirityShellModel
            {
                PropPubIntRoleId = ParamIntRoleId,
                PropPubStrRoleStrName = Role.Attribute("Name").Value,
                PropPubBoolIsActive = bool.Parse(Role.Attribute("Status").Value)
            }).First();
            objRolUpdateMod.PropPubEnRoleAccess = new ClsRoleAccess().FunPubSelectRoleAccess(ParamIntRoleId);
            // This replaces the option list the constructor already loaded for this instance.
            objRolUpdateMod.PropPubEnAllOptions = new ClsOptionsModel().FunPubSelectAllOptions();
            return objRolUpdateMod;
        }
        public int FunPubIntmaxId()
        {
            XDocument xRole = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
            // Max throws InvalidOperationException when the file has no role rows, so an insert
            // needs at least one existing row.
            int id = xRole.Descendants("Row").Select(Role => int.Parse(Role.Attribute("RoleId").Value)).Max();
            return id = id + 1;
        }

        public IEnumerable<ClsSecuirityShellModel> FunPubEnSelectRole()
        {
            XDocument xRole = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
            // The projection is deferred: the file is loaded now, but row parsing and object
            // creation, with the constructor's option load, repeat each time the result is
            // enumerated.
            IEnumerable<ClsSecuirityShellModel> Objrole = xRole.Descendants("Row").Select(Role => new ClsSecuirityShellModel
                                                      {
                                                          PropPubIntRoleId = int.Parse(Role.Attribute("RoleId").Value),
                                                          PropPubStrRoleStrName = Role.Attribute("Name").Value,
                                                          PropPubBoolIsActive = bool.Parse(Role.Attribute("Status").Value)
                                                      });
            return Objrole;
        }
        public bool FunPubBoolGetRoleExist()
        {
            XDocument xRoleDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
            // A name match counts only on a row with a different id, so a role may keep its own
            // name on update; the comparison is exact and case-sensitive. With the default RoleId
            // of 0, every row with that name counts unless its id is 0.
            return xRoleDoc.Descendants("Row").Where(xRole => xRole.Attribute("Name").Value.ToString() == PropPubStrRoleStrName && !(int.Parse(xRole.Attribute("RoleId").Value) == PropPubIntRoleId)).Count() > 0;
        }

        public string FunPubStrGetRoleName(int RoleId)
        {
            XDocument xRoleDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
            // First throws InvalidOperationException when no row has this id.
            return xRoleDoc.Descendants("Row").Where(xRole => int.Parse(xRole.Attribute("RoleId").Value) == RoleId).Select(xRole => xRole.Attribute("Name").Value).First();
        }

        public IEnumerable<ClsSecuirityShellModel> FunPubSelectAllActiveRoles()
        {
            XDocument xRoleDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
            // Only a Status of exactly "true" counts as active, the form the bool writes produce.
            // The returned models keep the default false for PropPubBoolIsActive because it is not
            // set here, and the query is deferred like FunPubEnSelectRole.
            IEnumerable<ClsSecuirityShellModel> ObjRoles = xRoleDoc.Descendants("Row").Where(xRole => xRole.Attribute("Status").Value.ToString() == "true").Select(Rol => new ClsSecuirityShellModel
                                                              {
                                                                  PropPubIntRoleId = int.Parse(Rol.Attribute("RoleId").Value),
                                                                  PropPubStrRoleStrName = Rol.Attribute("Name").Value
                                                              });
            return ObjRoles;
        }
    }
}
