/*
 * View model for a form with two selections, each an integer id shown under its display name
 * beside the list of select options it is picked from, plus a boolean flag; all other members come
 * from ClsMasterModel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace WebiDEAL.Models
{
    public class ClsReturnPreLnkBase:ClsMasterModel
    {
        private IEnumerable<SelectListItem> _LstSelRtn;
        [DisplayName("VELDALIX Returns")]
        public int PropPubIntId { get; set; }
        public IEnumerable<SelectListItem> PropPubEnSelLstItmReturns { get { return _LstSelRtn; } set { _LstSelRtn = value; } }

        [DisplayName("Return Templates")]
        public int PropPubIntPreLnkBaseId { get; set; }
        public IEnumerable<SelectListItem> PropPubEnSelLstItmPreLnkBases { get; set; }
        public bool PropPubBoolIsBack { get; set; }
    }
}
