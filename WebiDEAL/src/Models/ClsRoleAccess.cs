/*
 * Keeps role permissions as Row elements in an XML file whose path is the RepositoryPath and
 * XmlDataBasePath app settings followed by XML_RoleAccess.xml. Each row holds an option id, a role
 * id and three flags. An instance is both the record and the operations on it: create, insert and
 * update write the values currently in its properties, so callers must set those first. Every
 * operation loads and saves the whole file by itself, keeping no state between calls. The access
 * checks resolve a login to a role through XML_User.xml, and the role equal to the AdminRoleId
 * setting is granted everything without reading stored flags.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using System.Configuration;
using System.IO;

namespace WebiDEAL.Models
{
    public class ClsRoleAccess
    {
        /// <summary>
        /// This method is used to initially create a RoleAccess xml file.
        /// </summary>
        public void FunPubVoidCreateRoleAccess()
        {
            // Builds a fresh document whose single Row comes from the current properties and saves
            // it over any existing file, so calling it when the file exists drops every other row.
            XDocument TemplateXML = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                               new XComment("***** RoleAccess Details ******"),
                                    new XElement("Document",
                                    new XElement("Row",
                                            new XAttribute("OptionId", PropPubStrOptionId),
                                            new XAttribute("RoleId", PropPubIntRoleId),
                                            new XAttribute("HasNew", PropPubIntHasNew),
                                            new XAttribute("HasEdit", PropPubIntHasEdit),
                                            new XAttribute("HasView", PropPubIntHasView))
                                        ));
            TemplateXML.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");

        }


        /// <summary>
        /// This method is used to insert a new record into RoleAccess xml file.
        /// </summary>
        public void FunPubVoidInsertRoleAccess()
        {
            // When the file is missing, creating it already writes the current row, so returning
            // here keeps that row from being added twice.
            if (!System.IO.File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml"))
            {
                FunPubVoidCreateRoleAccess();
                return;
            }
            XDocument TemplateXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");

            // Rows are appended under the root Document element without looking for an existing
            // role and option pair. A second insert of the same pair leaves two rows, and update
            // then changes only the first of them.
            TemplateXML.Element("Document").Add(
                          new XElement("Row",
                                              new XAttribute("OptionId", PropPubStrOptionId),
                                              new XAttribute("RoleId", PropPubIntRoleId),
                                              new XAttribute("HasNew", PropPubIntHasNew),
                                              new XAttribute("HasEdit", PropPubIntHasEdit),
                                              new XAttribute("HasView", PropPubIntHasView))
                                          );

            TemplateXML.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");
        }


        /// <summary>
        /// This method is used to update a existing record.
        /// </summary>
        public void FunPubVoidUpdateRoleAccess()
        {
            XDocument Doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");
            // The row is matched by comparing the stored attribute text with the property's string
            // form, so role 7 matches only RoleId="7". First throws InvalidOperationException when
            // no row matches, and then nothing is saved.
            XElement XRoleDoc = Doc.Descendants("Row").Where(XRow => XRow.Attribute("RoleId").Value.ToString() == PropPubIntRoleId.ToString() && XRow.Attribute("OptionId").Value.ToString() == PropPubStrOptionId.ToString()).First();

            // SetAttributeValue writes the bools as true or false, the text that bool.Parse reads
            // back in the select and access methods.
            XRoleDoc.SetAttributeValue("HasNew", PropPubIntHasNew);
            XRoleDoc.SetAttributeValue("HasEdit", PropPubIntHasEdit);
            XRoleDoc.SetAttributeValue("HasView", PropPubIntHasView);

            Doc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");
        }


        /// <summary>
        /// This method is used to delete a existing record.
        /// </summary>
        /// <param name="Id">RoleId</param>
        public void FunPubVoidDeleteRoleAccess(int Id)
        {
            IEnumerable<XElement> XRoleEle;

            XDocument Doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");

            // Every row of the role is matched across all options, again by text comparison of
            // RoleId.
            XRoleEle = Doc.Descendants("Row").Where(XRoleDoc => XRoleDoc.Attribute("RoleId").Value.ToString() == Id.ToString());

            // The Remove extension collects the matches before detaching them, so detaching does
            // not disturb the pending query. With no matches, the file is saved unchanged.
            XRoleEle.Remove();

            Doc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");

        }


        /// <summary>
        /// This method is used to run a select query to fetch records.
        /// </summary>
        /// <param name="ParamIntRoleId">RoleId</param>
        /// <returns>A list of records</returns>
        public IEnumerable<Models.ClsRoleAccess> FunPubSelectRoleAccess(int ParamIntRoleId)
        {
            // AdminRoleId must parse as an integer, or int.Parse throws here before any file is
            // read.
            if (ParamIntRoleId == int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]))
            {
                // The file is loaded when this query is built, but filtering and projection run
                // only when the caller enumerates, so parse errors in the rows surface then. For
                // the admin role the stored flags are ignored and every flag is reported as true.
                return from XDoc in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml").Descendants("Row")
                       where (int.Parse(XDoc.Attribute("RoleId").Value) == ParamIntRoleId)
                       select new Models.ClsRoleAccess()
                       {
                           PropPubStrOptionId = XDoc.Attribute("OptionId").Value,
                           PropPubIntRoleId = int.Parse(XDoc.Attribute("RoleId").Value),
                           PropPubIntHasNew = true,
                           PropPubIntHasEdit = true,
                           PropPubIntHasView = true
                       };
            }

            else
            {

                // Other roles get the stored flags. bool.Parse accepts True or False in any letter
                // case and throws on any other text.
                return from XDoc in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml").Descendants("Row")
                       where (int.Parse(XDoc.Attribute("RoleId").Value) == ParamIntRoleId)
                       select new Models.ClsRoleAccess()
                       {
                           PropPubStrOptionId = XDoc.Attribute("OptionId").Value,
                           PropPubIntRoleId = int.Parse(XDoc.Attribute("RoleId").Value),
                           PropPubIntHasNew = bool.Parse(XDoc.Attribute("HasNew").Value),
                           PropPubIntHasEdit = bool.Parse(XDoc.Attribute("HasEdit").Value),
                           PropPubIntHasView = bool.Parse(XDoc.Attribute("HasView").Value)
                       };
            }
        }

        /// <summary>
        /// Answers one permission question for a login. ParamAction is appended to Has to pick the
        /// attribute, so Edit reads HasEdit; only New, Edit and View name attributes that rows
        /// carry.
        /// </summary>
        public bool FunPubIsAccessible(string ParamLoginId, string ParamAction, string ParamOptionId)
        {
            int RopeId;
            XDocument xml = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

            // The login's first Row in XML_User.xml supplies the role, and an unknown login makes
            // First throw InvalidOperationException.
            RopeId = int.Parse((from xml2 in xml.Descendants("Row") where xml2.Attribute("LoginId").Value == ParamLoginId select xml2).First().Attribute("RoleId").Value);

            // Admins pass every check without the role access file being opened.
            if (RopeId == int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]))
            {
                return true;
            }
            else
            {
                XDocument RoleAccessxml = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");

                // The first row for this option and role decides. Unlike the overload below, a
                // missing row makes First throw instead of denying access.
                object XElementDoc = (from xRoleAccess in RoleAccessxml.Descendants("Row")
                                      where xRoleAccess.Attribute("OptionId").Value.ToString() == ParamOptionId
                                                 && (int.Parse(xRoleAccess.Attribute("RoleId").Value.ToString()) == RopeId)
                                      select xRoleAccess.Attribute("Has" + ParamAction).Value).First();

                return bool.Parse(XElementDoc.ToString());

            }// End of Not Admin
        }

        /// <summary>
        /// Returns all three flags for a login and option at once. Every flag is true for admins,
        /// otherwise the flags come from the first matching row, and every flag is false when the
        /// role has no row for the option.
        /// </summary>
        public Models.ClsRoleAccess FunPubIsAccessible(string ParamLoginId, string ParamOptionId)
        {
            int RopeId;
            XDocument xml = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

            RopeId = int.Parse((from xml2 in xml.Descendants("Row") where xml2.Attribute("LoginId").Value == ParamLoginId select xml2).First().Attribute("RoleId").Value);

            if (RopeId == int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]))
            {
                return new Models.ClsRoleAccess()
                {
                    PropPubStrOptionId = ParamOptionId,
                    PropPubIntRoleId = RopeId,
                    PropPubIntHasNew = true,
                    PropPubIntHasEdit = true,
                    PropPubIntHasView = true
                };
            }
            else
            {
                XDocument RoleAccessxml = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");

                IEnumerable<XElement> XElementDoc = (from XDoc in RoleAccessxml.Descendants("Row")
                                                     where (XDoc.Attribute("OptionId").Value == ParamOptionId)
                                                     && (int.Parse(XDoc.Attribute("RoleId").Value) == RopeId)
                                                     select XDoc);

                // Count() runs the filter once to choose between the stored row and the all-false
                // default; the projection below runs it again and keeps the first match.
                if (XElementDoc.Count() > 0)
                {
                    return (from XDoc in XElementDoc
                            select new Models.ClsRoleAccess()
                            {
                                PropPubStrOptionId = XDoc.Attribute("OptionId").Value,
                                PropPubIntRoleId = int.Parse(XDoc.Attribute("RoleId").Value),
                                PropPubIntHasNew = bool.Parse(XDoc.Attribute("HasNew").Value),
                                PropPubIntHasEdit = bool.Parse(XDoc.Attribute("HasEdit").Value),
                                PropPubIntHasView = bool.Parse(XDoc.Attribute("HasView").Value)

                            }).First();
                }
                else
                {
                    return new Models.ClsRoleAccess()
                    {
                        PropPubStrOptionId = ParamOptionId,
                        PropPubIntRoleId = RopeId,
                        PropPubIntHasNew = false,
                        PropPubIntHasEdit = false,
                        PropPubIntHasView = false
                    };
                }

            }// End of Not Admin
        }

        #region Getter&Setterpublic
        private string strOptionId;
        public string PropPubStrOptionId
        {
            get { return strOptionId; }
            set { strOptionId = value; }
        }


        /// <summary>
        /// Update and delete match this role id as text, while select and the access checks parse
        /// the attribute as an int, so a stored 07 matches 7 only in the latter.
        /// </summary>
        private int intRoleId;
        public int PropPubIntRoleId
        {
            get { return intRoleId; }
            set { intRoleId = value; }
        }


        /// <summary>
        /// The flags named PropPubInt hold bools and are saved as the HasNew, HasEdit and HasView
        /// attributes.
        /// </summary>
        private bool blnHasNew;
        public bool PropPubIntHasNew
        {
            get { return blnHasNew; }
            set { blnHasNew = value; }
        }


        private bool blnHasEdit;
        public bool PropPubIntHasEdit
        {
            get { return blnHasEdit; }
            set { blnHasEdit = value; }
        }


        private bool blnHasView;

        public bool PropPubIntHasView
        {
            get { return blnHasView; }
            set { blnHasView = value; }
        }
        #endregion


    }
}
