/*
 * Carries the login form fields, with data-annotation rules that MVC model validation checks, and
 * authenticates them against a user XML file in the configured repository. The file is read again
 * on every authentication call, so edits to it apply at the next login.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Configuration;
using CommonClass;

namespace WebiDEAL.Models
{
    public class ClsLoginModel
    {
        #region Members

        /// <summary>
        /// Backs LoginId. The annotation on that property caps it at 10 characters when validation
        /// runs.
        /// </summary>
        string _strLoginId;

        string _strPassword;
        string _strMsg;
        bool _rememberMe;
        
        #endregion

        #region Properties

        /// <summary>
        /// Setter for Login Id
        /// </summary>
        [Required(ErrorMessage = "* Required"), StringLength(10, ErrorMessage = "must be under 10"), DisplayName("Login-Id")]
        public string LoginId
        {
            set
            {
                _strLoginId = value;
            }
            get
            {
                return _strLoginId;
            }
        }

        /// <summary>
        /// Setter for User Password.
        /// </summary>
        [Required(ErrorMessage = "* Required"), DisplayName("Password"), DataType(DataType.Password)]
        public string Password
        {
            set
            {
                _strPassword = value;
            }
            get
            {
                return _strPassword;
            }
        }

        /// <summary>
        /// Setter for Status Message.
        /// </summary>
        public string PropPubStrMessage
        {
            set
            {
                _strMsg = value;
            }
            get
            {
                return _strMsg;
            }
        }

        /// <summary>
        /// Setter for Remember me checkbox.
        /// </summary>
        public bool rememberMe
        {
            set
            {
                _rememberMe = value;
            }
            get
            {
                return _rememberMe;
            }
        }
                        
        #endregion

        #region Methods

        /// <summary>
        /// Validate the User based on Login-Id and password for Login page.
        /// </summary>
        /// <returns></returns>
        public bool FunPubBoolUserAuthentication()
        {
            // The path joins RepositoryPath, XmlDataBasePath and XML_User.xml with no separator,
            // so XmlDataBasePath must end with one. A missing file makes Load throw.
            XDocument xml = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
            // A Row matches only when its LoginId equals the input exactly (case-sensitive,
            // untrimmed), its Password equals the trimmed input encrypted by
            // EncryptDecrypt.Encrypt, and its Status parses as true. A null password is first
            // treated as empty. A Row missing LoginId or Password throws NullReferenceException,
            // and a Row that passes both checks but has a Status other than true or false throws
            // FormatException.
            int count = xml.Descendants("Row").Where(xml2 => xml2.Attribute("LoginId").Value == LoginId && xml2.Attribute("Password").Value == BridgeTool.BO.EncryptDecrypt.Encrypt((Password ?? string.Empty).Trim(), "ENCRYPTION_KEY_PLACEHOLDER") && bool.Parse(xml2.Attribute("Status").Value)).Count();
            // Any positive count, including duplicate rows for one user, counts as success.
            if (count > 0)
                return true;
            else
                return false;
        }

        #endregion
        
    }
}
