using System.Web.Mvc;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    /// <summary>
    /// Shows the error that the failing action left in the session.
    /// </summary>
    public class ErrorController : Controller
    {
        public ActionResult Index()
        {
            return View(new ClsErrorModel { Error = (string)Session["Error"] });
        }
    }
}
