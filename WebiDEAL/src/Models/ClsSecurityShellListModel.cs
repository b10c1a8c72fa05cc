/*
 * Wraps a sequence of ClsSecuirityShellModel items in a plain get/set property; any value,
 * including null, is stored unchanged.
 */
using System.Collections.Generic;
using System.Web;

namespace WebiDEAL.Models
{
    public class ClsSecurityShellListModel:ClsMasterModel
    {
        private IEnumerable<ClsSecuirityShellModel> _ObjEnSecShellMod;

        public IEnumerable<ClsSecuirityShellModel> ObjEnSecShellMod
        {
            get { return _ObjEnSecShellMod; }
            set { _ObjEnSecShellMod = value; }
        }
   }
}
