#region include namespace

using System.Collections.Generic;
using System.Web;
using CommonClass;

#endregion

namespace WebiDEAL.Models
{
    /// <summary>
    ///  This Class is used to Handle List MasterWebRender Table
    /// </summary>
    public class ClsWebRenderListModel : ClsMasterModel
    {
        #region Public variables

        /// <summary>
        /// Collection of ClsWebRenderMst 
        /// </summary>
        private IEnumerable<ClsWebRenderMst> _EnWebRenderMod;

        /// <summary>
        /// Property set or return the Value of _EnWebRenderMod
        /// </summary>
        public IEnumerable<ClsWebRenderMst> ObjEnWebRenderMod { get { return _EnWebRenderMod; } set { _EnWebRenderMod = value; } }

        #endregion
    }
}
