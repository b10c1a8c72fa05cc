#region include namespace

using System.Collections.Generic;
using System.Data.SqlClient;
using CommonClass;

#endregion

namespace WebiDEAL.Models
{
    /// <summary>
    /// This Class is used to Handle List User Table
    /// </summary>
    public class ClsUserListModel : ClsMasterModel
    {
        #region Public variables
        /// <summary>
        /// Collection of ClsUserModel
        /// </summary>
        private IEnumerable<ClsUserModel> _EnUserMod;

        /// <summary>
        /// Property set or return the Value of _EnUserMod
        /// </summary>
        public IEnumerable<ClsUserModel> PropPubEnUserMod { get { return _EnUserMod; } set { _EnUserMod = value; } }
        #endregion
    }
}
