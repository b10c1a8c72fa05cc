/*
 * Carries a sequence of ClsProviderModel items for a list view, on top of ClsMasterModel; the
 * property only stores and returns it.
 */
using System.Collections.Generic;

namespace WebiDEAL.Models
{
    public class ClsProviderListModel : ClsMasterModel
    {
        #region GetSet

        private IEnumerable<Models.ClsProviderModel> enClsProviderModel;
        public IEnumerable<Models.ClsProviderModel> PropPubEnProviderMod
        {
           get { return enClsProviderModel; }
           set { enClsProviderModel = value; }
        }

        #endregion
    }
}
