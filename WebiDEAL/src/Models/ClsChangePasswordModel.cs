/*
 * Updates one user's row in XML_User.xml, found under the folder joined from the RepositoryPath
 * and XmlDataBasePath app settings, changing the password, the security question and answer, or
 * both. Each method loads the whole file, takes the first Row whose LoginId equals loginId, sets
 * attributes and then saves. The save is the last step, so a failed lookup leaves the file as it
 * was. Any failure, such as a missing file, no matching row or a null field, is caught and shows
 * only as a false return.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Xml.Linq;
using BridgeTool.BO;
using System.Web.Mvc;

namespace WebiDEAL.Models
{
    /// <summary>
    /// The bool methods read loginId, Password, NewPassword, PropPubIntQuestionId and
    /// PropPubStrAnswer straight from this instance, so these must be bound before calling them.
    /// </summary>
    public class ClsChangePasswordModel : ClsMasterModel
    {
        [DisplayName("Login Id")]
        public string loginId { get; set; }

        [DisplayName("Old Password")]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        [DisplayName("New Password")]
        [DataType(DataType.Password)]
        public string NewPassword { get; set; }

        [DisplayName("Confirm New Password")]
        [DataType(DataType.Password)]
        public string ConfirmPassword { get; set; }

        [Required(ErrorMessage="* Required")]
        public int PropPubIntQuestionId { get; set; }

        [DisplayName("Question")]
        public IEnumerable<SelectListItem> PropPubEnClsQuestionModel { get; set; }

        [DisplayName("Answer")]
        public string PropPubStrAnswer { get; set; }

        /// <summary>
        /// Both passwords are trimmed before encryption, so leading or trailing spaces typed by the
        /// user never count.
        /// </summary>
        public bool FunPubBoolChangePassword()
        {
            XDocument XDoc;
            XElement Xele;
            try
            {
                XDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                // The old password is checked here: a row matches only when its stored Password
                // equals the encrypted, trimmed Password, so a wrong old password leaves nothing
                // for First, which throws and turns the result into false.
                Xele = XDoc.Element("Document").Elements("Row").Where(xUser => xUser.Attribute("LoginId").Value == this.loginId && xUser.Attribute("Password").Value ==
                    EncryptDecrypt.Encrypt(this.Password.Trim(), "ENCRYPTION_KEY_PLACEHOLDER")).First();
                Xele.SetAttributeValue("Password", EncryptDecrypt.Encrypt(this.NewPassword.Trim(), "ENCRYPTION_KEY_PLACEHOLDER"));
                Xele.SetAttributeValue("QuestionId", this.PropPubIntQuestionId);
                // SetAttributeValue removes the attribute when the value is null, so a null answer
                // deletes Answer from the row instead of storing an empty one.
                Xele.SetAttributeValue("Answer", this.PropPubStrAnswer);
                XDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                return true;
            }
            catch
            {
                return false;
            }

        }


        /// <summary>
        /// Matches the row by login id alone, with no old-password check, and leaves QuestionId and
        /// Answer as they were.
        /// </summary>
        public bool FunPubBoolUpdatePassword()
        {
            XDocument XDoc;
            XElement Xele;
            try
            {
                XDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                Xele = XDoc.Element("Document").Elements("Row").Where(xUser => xUser.Attribute("LoginId").Value == this.loginId).First();
                Xele.SetAttributeValue("Password", EncryptDecrypt.Encrypt(this.NewPassword.Trim(), "ENCRYPTION_KEY_PLACEHOLDER"));
                XDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                return true;
            }
            catch
            {

                return false;
            }
        }

        /// <summary>
        /// Changes only QuestionId and Answer; the stored password is not touched.
        /// </summary>
        public bool FunPubBoolChangeQuestion()
        {
            XDocument XDoc;
            XElement Xele;
            try
            {
                XDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                Xele = XDoc.Element("Document").Elements("Row").Where(xUser => xUser.Attribute("LoginId").Value == this.loginId).First();
                Xele.SetAttributeValue("QuestionId", this.PropPubIntQuestionId);
                Xele.SetAttributeValue("Answer", this.PropPubStrAnswer);
                XDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                return true;
            }
            catch
            {
                return false;
            }
        }


    }
}
