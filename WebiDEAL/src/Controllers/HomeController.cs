using System.Web.Mvc;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    /// <summary>
    /// The page a login lands on: the menu of the user's options.
    /// </summary>
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            if (Session["LoginId"] == null)
                return RedirectToAction("Login", "Login");
            return View(new ClsMasterModel { PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString()) });
        }
    }
}
