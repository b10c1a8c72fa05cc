/*
 * View model for the forgot-password form, built on ClsMasterModel. It carries the login id, user
 * name, chosen security question and its list, the answer and a message. It holds data only; the
 * DisplayName attributes supply the labels that MVC label helpers show.
 */
#region Directives

using System.Collections.Generic;
using System.Web;
using CommonClass;
using System.ComponentModel;
using System.Web.Mvc;

#endregion

namespace WebiDEAL.Models
{
    /// <summary>
    /// This Class is used to handle Forgot password process
    /// </summary>
    public class ClsForgotPasswordModel : ClsMasterModel
    {
        #region Variables

        /// <summary>
        /// Stores Login id
        /// </summary>
        string _LoginId;

        /// <summary>
        /// Stores User name
        /// </summary>
        string _UserName;

        /// <summary>
        /// Stores Question Id
        /// </summary>
        int _IntQuestionId;

        /// <summary>
        /// Stores Question list
        /// </summary>
        IEnumerable<SelectListItem> _EnClsQuestionModel;

        /// <summary>
        /// Stores Answer
        /// </summary>
        string _StrAnswer;

        /// <summary>
        /// Stores Message
        /// </summary>
        string _StrMessage;

        #endregion

        #region Properties

        [DisplayName("Login Id")]
        public string loginId { get { return _LoginId; } set { _LoginId = value; } }

        [DisplayName("User Name")]
        public string UserName { get { return _UserName; } set { _UserName = value; } }

        /// <summary>
        /// This property has no DisplayName, so label helpers fall back to the property name. Until
        /// it is set, it is 0.
        /// </summary>
        public int PropPubIntQuestionId { get { return _IntQuestionId; } set { _IntQuestionId = value; } }

        /// <summary>
        /// These are the question dropdown items, and the value is null until the list is filled.
        /// </summary>
        [DisplayName("Question")]
        public IEnumerable<SelectListItem> PropPubEnClsQuestionModel { get { return _EnClsQuestionModel; } set { _EnClsQuestionModel = value; } }

        [DisplayName("Answer")]
        public string PropPubStrAnswer { get { return _StrAnswer; } set { _StrAnswer = value; } }

        /// <summary>
        /// The label shown for this message property is "Current Password".
        /// </summary>
        [DisplayName("Current Password")]
        public string PropPubStrMessage { get { return _StrMessage; } set { _StrMessage = value; } }

        #endregion
    }
}
