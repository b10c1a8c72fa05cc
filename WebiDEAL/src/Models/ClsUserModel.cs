/*
 * Keeps user accounts as Row elements in XML_User.xml and reads form rows from XML_Form.xml. Both
 * files sit in a folder built by joining the RepositoryPath and XmlDataBasePath app settings. The
 * class is both the model that MVC views bind to and the object that reads and writes the file.
 * Callers fill the properties and then call an insert or update method, which loads the whole
 * file, changes a row in memory and saves the whole file back. Each method loads the file again,
 * so the file is the only state shared between calls. Every write of a password goes through
 * BridgeTool.BO.EncryptDecrypt.Encrypt, and the select methods return the stored value as it is.
 */
#region NameSpace

using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Linq.Expressions;
using System.IO;

#endregion

namespace WebiDEAL.Models
{
    //Used to create a new user as well as to getDetails for Update
    public class ClsUserModel : ClsMasterModel
    {
        #region Properties

        /// <summary>
        /// Holds the numeric key written to the UserId attribute. Update, lookup and the duplicate
        /// check compare it as text, using ToString.
        /// </summary>
        private int _UserId;
        public int PropPubStrUserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                _UserId = value;
            }
        }

        private string _UserName;
        [DisplayName("User Name")]
        public string PropPubStrName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
            }
        }

        private string _EmailId;
        [DisplayName("Email Address")]
        public string PropPubStrEmail
        {
            get
            {
                return _EmailId;
            }
            set
            {
                _EmailId = value;
            }
        }

        private bool _IsActive;
        [DisplayName("Is Active")]
        public bool PropPubBoolIsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
            }
        }

        /// <summary>
        /// Options for a role drop-down list in a view. No method in this class fills it or reads
        /// it.
        /// </summary>
        private IEnumerable<SelectListItem> _EnSelLstItmRoles;
        [DisplayName("Role")]
        public IEnumerable<SelectListItem> PropPubEnSelLstItmRoles
        {
            get
            {
                return _EnSelLstItmRoles;
            }
            set
            {
                _EnSelLstItmRoles = value;
            }
        }

        /// <summary>
        /// No method in this class sets or reads this role text.
        /// </summary>
        private string _RoleDescri;
        public string PropPubStrRoleDescri
        {
            get
            {
                return _RoleDescri;
            }
            set
            {
                _RoleDescri = value;
            }
        }

        private int _RoleId;
        public int PropPubIntRoleId
        {
            get
            {
                return _RoleId;
            }
            set
            {
                _RoleId = value;
            }
        }

        private string _LoginId;
        [DisplayName("Login-Id")]
        public string PropPubStrLoginId
        {
            get
            {
                return _LoginId;
            }
            set
            {
                _LoginId = value;
            }
        }

        /// <summary>
        /// On create or insert this holds the plain password, which is encrypted as it is written.
        /// When filled by FunPubEnLiSelectUser or FunPubSelectUserByUserId, it holds the encrypted
        /// value read from the file.
        /// </summary>
        private string _Password;
        [DataType(DataType.Password)]
        [DisplayName("Password")]
        public string PropPubStrPassword
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
            }
        }

        private string _ConfirmPassword;
        [DataType(DataType.Password)]
        [DisplayName("Confirm Password")]
        public string PropPubStrConfirmPassword
        {
            get
            {
                return _ConfirmPassword;
            }
            set
            {
                _ConfirmPassword = value;
            }
        }

        /// <summary>
        /// No method in this class sets or reads this value.
        /// </summary>
        private string _UsrForms;
        public string PropPubStrForms
        {
            get
            {
                return _UsrForms;
            }
            set
            {
                _UsrForms = value;
            }
        }

        private int _CategoryId;
        public int PropPubIntCategoryId
        {
            get
            {
                return _CategoryId;
            }
            set
            {
                _CategoryId = value;
            }
        }


        /// <summary>
        /// Options for a category drop-down list in a view. Only PropPubIntCategoryId is written to
        /// the file.
        /// </summary>
        private IEnumerable<SelectListItem> _EnClsCategoryModel;
        [DisplayName("Category")]
        public IEnumerable<SelectListItem> PropPubEnClsCategoryModel
        {
            get
            {
                return _EnClsCategoryModel;
            }
            set
            {
                _EnClsCategoryModel = value;
            }
        }

        private string _CategoryName;
        public string PropPubStrCategoryName
        {
            get
            {
                return _CategoryName;
            }
            set
            {
                _CategoryName = value;
            }
        }

        private int _QuestionId;
        public int PropPubIntQuestionId
        {
            get
            {
                return _QuestionId;
            }
            set
            {
                _QuestionId = value;
            }
        }

        /// <summary>
        /// Options for a security-question drop-down list. Only PropPubIntQuestionId is written to
        /// the file.
        /// </summary>
        private IEnumerable<SelectListItem> _EnClsQuestionModel;
        [DisplayName("Question")]
        public IEnumerable<SelectListItem> PropPubEnClsQuestionModel
        {
            get
            {
                return _EnClsQuestionModel;
            }
            set
            {
                _EnClsQuestionModel = value;
            }
        }

        /// <summary>
        /// A null answer is stored as an empty string, because XAttribute rejects a null value.
        /// </summary>
        private string _Answer;
        [DisplayName("Answer")]
        public string PropPubStrAnswer
        {
            get
            {
                return _Answer;
            }
            set
            {
                _Answer = value;
            }
        }

        #endregion

        #region Create User
        /// <summary>
        /// Method to Create a new user
        /// </summary>
        public void FunPubVoidCreateUser()
        {
            // Builds a document with one Row. It always gets UserId 101, so the id sequence that
            // maxId continues starts at 101. Name, EmailId and LoginId are passed as they are, so
            // a null in any of them makes the XAttribute constructor throw before anything is
            // saved.
            XDocument xdoc = new XDocument(
                            new XDeclaration("1.0", "utf-8", "yes"),
                                new XComment("***** User Details ******"),
                                 new XElement("Document",
                                     new XElement("Row",
                                     new XAttribute("UserId", "101"),
                                     new XAttribute("Name", PropPubStrName),
                                     new XAttribute("EmailId", PropPubStrEmail),
                                     new XAttribute("RoleId", PropPubIntRoleId),
                                     new XAttribute("LoginId", PropPubStrLoginId),
                                     new XAttribute("Password", BridgeTool.BO.EncryptDecrypt.Encrypt(PropPubStrPassword, "ENCRYPTION_KEY_PLACEHOLDER")),
                                     new XAttribute("Status", PropPubBoolIsActive),
                                     new XAttribute("QuestionId", PropPubIntQuestionId),
                                     new XAttribute("Answer", PropPubStrAnswer ?? ""),
                                     new XAttribute("CategoryId", PropPubIntCategoryId)))); 
            // The setting values and the file name are joined with no separator, so
            // XmlDataBasePath must end with one. The @ before ConfigurationSettings only marks a
            // verbatim identifier. Saving replaces any existing file at this path with this single
            // row.
            xdoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");
        }

        #endregion

        /// <summary>
        /// Method to get Max UserId
        /// </summary>
        /// <returns></returns>
        public int maxId()
        {
            // Reads the whole file every time, so an insert reads it twice: once in
            // FunPubVoidInsertUser and once here.
            XDocument xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");
            // Parses every UserId with int.Parse, so a row whose UserId is missing or not a number
            // throws.
            var xdoc = from emp in xUser.Descendants("Row")
                       select int.Parse(emp.Attribute("UserId").Value);
            // If the file holds no Row elements, Max on the empty int sequence throws
            // InvalidOperationException.
            int maxID = xdoc.Max();
            // Returns one more than the largest id. For example, rows 101, 102 and 105 give 106.
            // Gaps are not reused.
            return maxID = maxID + 1;
        }

        #region Insert User
        /// <summary>
        /// Method to Insert Details of user
        /// </summary>
        public void FunPubVoidInsertUser()
        {
            // The file's existence decides between starting a new file and appending to the
            // existing one.
            if (File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml") == false)
            {
                // The first user of a new file is written with the fixed id 101 instead of a value
                // from maxId.
                this.FunPubVoidCreateUser();
            }
            else
            {
                // Assumes the root element is Document. Element returns null if it is not, and the
                // Add below then throws.
                XDocument xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");

                // maxId runs while this element is built and reloads the file from disk. If two
                // inserts run at once, both can read the same maximum and get the same id.
                xUser.Element("Document").Add(new XElement("Row",
                            new XAttribute("UserId", maxId()),
                            new XAttribute("Name", PropPubStrName),
                            new XAttribute("EmailId", PropPubStrEmail),
                            new XAttribute("RoleId", PropPubIntRoleId),
                            new XAttribute("LoginId", PropPubStrLoginId),
                            new XAttribute("Password", BridgeTool.BO.EncryptDecrypt.Encrypt(PropPubStrPassword, "ENCRYPTION_KEY_PLACEHOLDER")),
                            new XAttribute("Status", PropPubBoolIsActive),
                            new XAttribute("QuestionId", PropPubIntQuestionId),
                            new XAttribute("Answer", PropPubStrAnswer ?? ""),
                            new XAttribute("CategoryId", PropPubIntCategoryId)));

                // Writes the whole document back, replacing the file with the loaded rows plus the
                // new one.
                xUser.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");
            }
        }

        #endregion

        #region Update user
        /// <summary>
        /// Method to Update User
        /// </summary>
        /// <param name="UserId">UserId of the User to be Updated</param>
        public void FunPubVoidUpdateUser(int UserId)
        {
            XDocument xUser;
            XElement xUpdUser;

            // Only Name, EmailId, RoleId, Status and CategoryId are changed below. LoginId,
            // Password, QuestionId and Answer keep their stored values.
            xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");

            // Matches the UserId text exactly, so 101 matches "101" but not "0101". First throws
            // InvalidOperationException when no row matches, and nothing is saved.
            xUpdUser = xUser.Element("Document").Elements("Row").Where(xRow => xRow.Attribute("UserId").Value == UserId.ToString()).First();

            xUpdUser.SetAttributeValue("Name", PropPubStrName);
            xUpdUser.SetAttributeValue("EmailId", PropPubStrEmail);
            xUpdUser.SetAttributeValue("RoleId", PropPubIntRoleId);
            // A bool is written as "true" or "false". The select methods read it back with
            // Convert.ToBoolean, which ignores case.
            xUpdUser.SetAttributeValue("Status", PropPubBoolIsActive);
            xUpdUser.SetAttributeValue("CategoryId", PropPubIntCategoryId);

            xUser.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");
        }

        #endregion

        /// <summary>
        /// Method to Update Password
        /// </summary>
        /// <param name="Password">New Password</param>
        /// <param name="LoginId">LoginID</param>
        /// <returns>Boolean True or False</returns>
        public bool FunPubBoolUpdatePassword(string Password, string LoginId)
        {
            // Any failure returns false instead of throwing. This covers a missing file, an
            // unknown LoginId (First throws) and a null Password (Trim throws).
            try
            {
                XDocument xUser;
                XElement xUpdUser;
                xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");

                xUpdUser = xUser.Element("Document").Elements("Row").Where(xRow => xRow.Attribute("LoginId").Value == LoginId).First();

                // The new password is trimmed before it is encrypted. Insert and create encrypt
                // PropPubStrPassword without trimming.
                xUpdUser.SetAttributeValue("Password", BridgeTool.BO.EncryptDecrypt.Encrypt(Password.Trim(), "ENCRYPTION_KEY_PLACEHOLDER"));

                xUser.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");

                // True only after the file has been saved.
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Method to reset the Password by LoginId and mail the new one to the User
        /// </summary>
        /// <returns>Returns 1 in case of Valied Login Else -1</returns>
        public int FunPubStrGetUserEmailId()
        {
            // Works from PropPubStrLoginId, which the caller must set first. It takes no
            // parameter.
            XDocument xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");

            var xUserEmail = xUser.Element("Document").Elements("Row").Where(xRow => xRow.Attribute("LoginId").Value == PropPubStrLoginId);

            // Exactly one matching row is required. An unknown LoginId and a LoginId shared by two
            // rows both return -1, and nothing is changed.
            if (xUserEmail.Count() == 1)
            {
                XElement xPwd = xUserEmail.First();

                // The new password comes from CommonClass.RandomPassword. Only its encrypted form
                // is stored, and only the mail carries the plain text.
                string strNewPassword = new CommonClass.RandomPassword().GetPassword();

                xPwd.SetAttributeValue("Password", BridgeTool.BO.EncryptDecrypt.Encrypt(strNewPassword, "ENCRYPTION_KEY_PLACEHOLDER"));

                // The file is saved before the mail is sent. If SendMailMessage throws, the new
                // password is already stored and the method does not reach its return.
                xUser.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");
                // The plain new password is sent as the mail body, to the EmailId attribute of the
                // matched row.
                CommonClass.SendMail.SendMailMessage("noreply@mail.example", xPwd.Attribute("EmailId").Value, "", "", "iDEAL New Password", strNewPassword);
                return 1;    // Valid Login Id.. New password send to user mail id
            }
            else
                return -1;    // Invalid Login Id        
        }

        #region Select User

        /// <summary>
        /// Method to Select All User as List of Class ClsUserModel
        /// </summary>
        /// <returns> Returns IEnumerable<UserModel> Class</returns>
        public IEnumerable<ClsUserModel> FunPubEnLiSelectUser()
        {

            // The file is loaded now, but the query below is deferred. Rows are parsed each time
            // the caller enumerates the result, and each pass creates new ClsUserModel objects.
            XDocument xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");

            // Every row must have all ten attributes. A missing one throws NullReferenceException
            // when enumerated, and a non-numeric or non-boolean value throws during parsing.
            return from Usr in xUser.Descendants("Row")
                   select new ClsUserModel
                   {
                       // UserId is read with Convert.ToInt32 and the other numbers with int.Parse.
                       // For valid text both give the same value.
                       PropPubStrUserId = Convert.ToInt32(Usr.Attribute("UserId").Value),
                       PropPubStrName = Usr.Attribute("Name").Value.ToString(),
                       PropPubStrEmail = Usr.Attribute("EmailId").Value.ToString(),
                       PropPubIntRoleId = int.Parse(Usr.Attribute("RoleId").Value),
                       PropPubStrLoginId = Usr.Attribute("LoginId").Value.ToString(),
                       PropPubStrPassword = Usr.Attribute("Password").Value.ToString(),
                       PropPubIntQuestionId = int.Parse(Usr.Attribute("QuestionId").Value),
                       PropPubStrAnswer = Usr.Attribute("Answer").Value.ToString(),
                       PropPubBoolIsActive = Convert.ToBoolean(Usr.Attribute("Status").Value),
                       PropPubIntCategoryId = int.Parse(Usr.Attribute("CategoryId").Value)
                   };
        }

        /// <summary>
        /// Method to Selecting Data by Id
        /// </summary>
        /// <param name="Id">UserId to which Data has to be Selected</param>
        /// <returns>Returns Selected Data as ClsUserModel Class</returns>
        public ClsUserModel FunPubSelectUserByUserId(string Id)
        {
            XDocument xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");

            // Id is compared as text, so it must match the stored UserId exactly. First throws
            // InvalidOperationException when no row matches.
            return (from Usr in xUser.Descendants("Row")
                    where Usr.Attribute("UserId").Value == Id
                    select new ClsUserModel
                    {
                        PropPubStrUserId = Convert.ToInt32(Usr.Attribute("UserId").Value),
                        PropPubStrName = Usr.Attribute("Name").Value.ToString(),
                        PropPubStrEmail = Usr.Attribute("EmailId").Value.ToString(),
                        PropPubIntRoleId = int.Parse(Usr.Attribute("RoleId").Value),
                        PropPubStrLoginId = Usr.Attribute("LoginId").Value.ToString(),
                        PropPubStrPassword = Usr.Attribute("Password").Value.ToString(),
                        PropPubIntQuestionId = int.Parse(Usr.Attribute("QuestionId").Value),
                        PropPubStrAnswer = Usr.Attribute("Answer").Value.ToString(),
                        PropPubIntCategoryId = int.Parse(Usr.Attribute("CategoryId").Value),
                        PropPubBoolIsActive = Convert.ToBoolean(Usr.Attribute("Status").Value)
                    }).First();
        }

        /// <summary>
        /// Method to Selecting Data by LoginId
        /// </summary>
        /// <param name="ParamLoginId">LoginId to which Data has to be Selected</param>
        /// <returns>Returns Role and Category as ClsUserModel Class</returns>
        public ClsUserModel FunPubSelectUserByLoginId(string ParamLoginId)
        {

            XDocument xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");


            // Only RoleId and CategoryId are filled. The other properties of the returned object
            // keep their default values. First throws when the LoginId is not found.
            return (from Usr in xUser.Descendants("Row")
                    where Usr.Attribute("LoginId").Value == ParamLoginId
                    select new ClsUserModel
                    {
                        PropPubIntRoleId = int.Parse(Usr.Attribute("RoleId").Value),
                        PropPubIntCategoryId = int.Parse(Usr.Attribute("CategoryId").Value)
                    }).First();
        }


        /// <summary>
        /// Method to Select User Name by LoginId
        /// </summary>
        /// <param name="ParamLoginId">LoginId to which Data has to be Selected</param>
        /// <returns>Returns the User Name, or null if no LoginId is given</returns>
        public string FunPubSelectUserNameByLoginId(string ParamLoginId)
        {

            // A null LoginId returns null without reading the file. Any other value that matches
            // no row makes First throw.
            if (ParamLoginId != null)
            {
                XDocument xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");

                // Builds a temporary ClsUserModel only to carry the Name attribute. The first row
                // with this LoginId wins.
                return (from Usr in xUser.Descendants("Row")
                        where Usr.Attribute("LoginId").Value == ParamLoginId
                        select new ClsUserModel
                        {
                            PropPubStrName = Usr.Attribute("Name").Value.ToString()
                        }).First().PropPubStrName;
            }
            else
                return null;
        }

        #endregion

        #region SelectRowsForFormLists
        /// <summary>
        /// Method toget Info on All Forms for User
        /// </summary>
        /// <param name="UserId">UserId to which Strings to select </param>
        /// <returns>Returns List of clsFormListModel</returns>
        public List<ClsFormListModel> FunPubSelectAllActiveFormsByUserId(string UserId)
        {
            XDocument xForm = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Form.xml");
            XDocument xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");
            IEnumerable<ClsReturn> RefArraylstForms;
            // Takes the CategoryId of the first row whose UserId text equals the argument. If no
            // row matches, First throws before XML_Form.xml is used.
            int intCateId = Convert.ToInt32(xUser.Descendants("Row").Where(xRow => xRow.Attribute("UserId").Value == UserId)
                .Select(xRow => xRow.Attribute("CategoryId").Value).First());
            // A category of 0 means every form that ClsReturn.FunPubSelectAllActiveForms returns
            // is marked. Any other category limits the marked forms to that category's list.
            if (intCateId != 0)
            {
                // The category's forms come back as a '|' separated string of Form_Id values. A
                // form matches when its Form_Id text equals one item exactly. For example, "3|7"
                // marks the forms with ids 3 and 7, while an item "07" would not match "7".
                RefArraylstForms = from xFormRow in xForm.Descendants("Row")
                                   where new ClsCategoryModel().FunPubStrGetFormsByCategoryId(intCateId).Split('|').Contains(xFormRow.Attribute("Form_Id").Value)
                                   select new ClsReturn
                                   {
                                       PropPubIntId = Convert.ToInt32(xFormRow.Attribute("Form_Id").Value)
                                   };
            }
            else
            {
                RefArraylstForms = new ClsReturn().FunPubSelectAllActiveForms();
            }

            List<ClsFormListModel> arrlstForms = new List<ClsFormListModel>();

            // Every form in XML_Form.xml appears in the result, in file order. IsChecked shows
            // whether the form is in the reference set built above.
            foreach (XElement xdocForms in xForm.Descendants("Row"))
            {
                ClsFormListModel obj = new ClsFormListModel();

                obj.IntFormId = Convert.ToInt32(xdocForms.Attribute("Form_Id").Value);
                obj.StrFormName = xdocForms.Attribute("FormName").Value.ToString();
                obj.IsChecked = false;

                // Compares the ids as integers. Stops at the first match, so duplicate entries in
                // the reference set have no effect.
                foreach (ClsReturn objRef in RefArraylstForms)
                {
                    if (Convert.ToInt32(xdocForms.Attribute("Form_Id").Value) == objRef.PropPubIntId)
                    {
                        obj.IsChecked = true;
                        break;
                    }
                }
                arrlstForms.Add(obj);
            }
            return arrlstForms;
        }


        /// <summary>
        /// Method toget Info on All Forms for User
        /// </summary>
        /// <param name="LoginId">LoginId to which Strings to select </param>
        /// <returns>Returns List of clsFormListModel</returns>
        public List<ClsFormListModel> FunPubSelectAllActiveFormsByLoginId(string LoginId)
        {
            XDocument xForm = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Form.xml");
            XDocument xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");
            IEnumerable<ClsReturn> RefArraylstForms;
            // Same as the UserId version above, except that the user row is found by exact LoginId
            // text. The rest of the method repeats the same marking of forms.
            int intCateId = Convert.ToInt32(xUser.Descendants("Row").Where(xRow => xRow.Attribute("LoginId").Value == LoginId)
                .Select(xRow => xRow.Attribute("CategoryId").Value).First());
            // A category of 0 marks every form that FunPubSelectAllActiveForms returns. Any other
            // value restricts marking to that category's Form_Id list.
            if (intCateId != 0)
            {
                RefArraylstForms = from xFormRow in xForm.Descendants("Row")
                                   where new ClsCategoryModel().FunPubStrGetFormsByCategoryId(intCateId).Split('|').Contains(xFormRow.Attribute("Form_Id").Value)
                                   select new ClsReturn
                                   {
                                       PropPubIntId = Convert.ToInt32(xFormRow.Attribute("Form_Id").Value)
                                   };
            }
            else
            {
                RefArraylstForms = new ClsReturn().FunPubSelectAllActiveForms();
            }

            List<ClsFormListModel> arrlstForms = new List<ClsFormListModel>();

            foreach (XElement xdocForms in xForm.Descendants("Row"))
            {
                ClsFormListModel obj = new ClsFormListModel();

                obj.IntFormId = Convert.ToInt32(xdocForms.Attribute("Form_Id").Value);
                obj.StrFormName = xdocForms.Attribute("FormName").Value.ToString();
                obj.IsChecked = false;

                // This enumeration re-runs the deferred category query for each form row.
                foreach (ClsReturn objRef in RefArraylstForms)
                {
                    if (Convert.ToInt32(xdocForms.Attribute("Form_Id").Value) == objRef.PropPubIntId)
                    {
                        obj.IsChecked = true;
                        break;
                    }
                }
                arrlstForms.Add(obj);
            }
            return arrlstForms;
        }
        #endregion

        /// <summary>
        /// Method to Check Whether the Login-Id is already used by another User
        /// </summary>
        /// <param name="StrLocLoginId">Login-Id to be checked</param>
        /// <param name="IntLocUserId">UserId of the User to be excluded from the check</param>
        /// <returns>Bool Whether or Not the Login-Id already exists</returns>
        public bool FunPubIsUserAlreadyExists(string StrLocLoginId, int IntLocUserId)
        {
            XDocument xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");
            // Counts rows that use this LoginId and belong to a different UserId, so a user being
            // edited does not clash with its own row. For example, if "abc" belongs to UserId 102,
            // the call ("abc", 102) returns false and ("abc", 0) returns true.
            int count = xUser.Descendants("Row").Where(xdocUser => xdocUser.Attribute("UserId").Value != IntLocUserId.ToString() && xdocUser.Attribute("LoginId").Value == StrLocLoginId).Count();

            if (count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Method to Check Wheather the User is Approved or Not by Admin
        /// </summary>
        /// <param name="StrLocLoginId">Login-Id of User</param>
        /// <returns>Bool Whether or Not user is approved</returns>
        public bool FunPubBoolIsApproved(string StrLocLoginId)
        {
            XDocument xUser = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + @ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_User.xml");

            // A row with no Approve attribute gives a null string, and Convert.ToBoolean returns
            // false for null, so such a user counts as not approved. First throws when the LoginId
            // is not found.
            bool isApprove = (from xdocUser in xUser.Descendants("Row")
                              where xdocUser.Attribute("LoginId").Value == StrLocLoginId
                              select Convert.ToBoolean((string)xdocUser.Attribute("Approve"))).First();

            return isApprove;
        }

    }
}
