/*
 * Carries a sequence of ClsInstanceLog items for a list view, on top of ClsMasterModel; the
 * property only stores and returns it.
 */
using System.Collections.Generic;

namespace WebiDEAL.Models
{
    public class ClsInstanceLogListModel : ClsMasterModel
    {
        #region GetSet

        private IEnumerable<Models.ClsInstanceLog> enClsInstanceLogModel;
        public IEnumerable<Models.ClsInstanceLog> PropPubEnInstanceLogMod
        {
            get { return enClsInstanceLogModel; }
            set { enClsInstanceLogModel = value; }
        }

        #endregion
    }
}
