/*
 * Defines plain data holders. Day carries several forms of a date plus a list of form names.
 * ClsRoleModel holds a role's id, name and active flag, and its name is checked by data-annotation
 * validation attributes. ClsReturnList wraps a sequence of ClsReturn items on top of
 * ClsMasterModel.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Collections;

namespace WebiDEAL.Models
{
    public class Day
    {
        public DateTime Date { get; set; }
        public String _Date { get; set; }
        public string dateStr { get; set; }
        public int dtDay { get; set; }
        /// <summary>
        /// Nullable, so a Day can exist without a column value.
        /// </summary>
        public int? daycolumn { get; set; }

        public List<string> Forms { get; set; }
    }


    public class ClsRoleModel
    {

        Int32 intRoleId;
        String strName;
        Boolean boolIsActive;
        public Int32 IntRoleId
        {
            get
            {
                return intRoleId;
            }
            set
            {
                intRoleId = value;
            }
        }

        /// <summary>
        /// The pattern allows only 4 to 32 characters from its class, so a name like "ab" fails
        /// with "Only Alphabets are allowed" even though it passes the length limit of 50.
        /// </summary>
        [Required(ErrorMessage = "* Required")]
        [StringLength(50, ErrorMessage = "must be under 50")]
        [RegularExpression(@"^([a-zA-z\s]{4,32})$", ErrorMessage = "Only Alphabets are allowed")]
        [DisplayName("Role Description")]
        public String StrName
        {
            get
            {
                return strName;
            }
            set
            {
                strName = value;
            }
        }

        [DisplayName("Is active")]
        public Boolean BoolIsActive
        {
            get
            {
                return boolIsActive;
            }
            set
            {
                boolIsActive = value;
            }
        }

    }


    /// <summary>
    /// Adds one settable sequence of ClsReturn items to whatever ClsMasterModel provides.
    /// </summary>
    public class ClsReturnList : ClsMasterModel
    {
        IEnumerable<ClsReturn> lstReturns;

        public IEnumerable<ClsReturn> PropPubLstReturns
        {
            get { return lstReturns; }
            set { lstReturns = value; }
        }
    }
}
