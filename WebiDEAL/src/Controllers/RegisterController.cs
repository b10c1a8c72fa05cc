/*
 * Shows the registration form and handles its post. The posted key goes to a fresh model's
 * FunPubRegister, and the numeric result decides between redirecting to the login page and showing
 * the form again with a message.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Xml.XPath;

namespace WebiDEAL.Controllers
{
    public class RegisterController : Controller
    {

        public ActionResult Index()
        {
            return View(new Models.ClsRegisterModel());
        }

        [HttpPost]
        public ActionResult Index(Models.ClsRegisterModel ObjRegMod)
        {
            try
            {
                Models.ClsRegisterModel ObjRegisterModel = new Models.ClsRegisterModel();

                // Only the posted key is passed on. The call runs on a new model instance, while
                // any message is set on the posted instance so the view can show it.
                int returnCode = ObjRegisterModel.FunPubRegister(ObjRegMod.PropPubStrRegisterVal);

                // Codes 1, -1 and -2 are handled here. Any other code falls through and shows the
                // form again with whatever message the posted model already carried.
                if (returnCode == 1)
                {
                    return RedirectToAction("Login", "Login");
                }
                else if (returnCode == -1)
                {
                    ObjRegMod.PropPubStrMessage = "Invalid Registration Key";
                }
                else if (returnCode == -2)
                {
                    ObjRegMod.PropPubStrMessage = "Outdated Registration Key";
                }

                return View(ObjRegMod);
            }
            catch (Exception ex)
            {
                ObjRegMod.PropPubStrMessage = ex.Message + " " + ex.StackTrace + " Registration UnSuccessfull";
            }
            return View(ObjRegMod);

        }



    }
}
