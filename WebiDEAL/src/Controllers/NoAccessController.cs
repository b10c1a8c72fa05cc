/*
 * Renders the NoAccess Index view with no model and does no checks of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Mvc;

namespace WebiDEAL.Controllers
{
    public class NoAccessController : Controller
    {
            public ActionResult Index()
            {
                return View();
            }
 
     }

}
