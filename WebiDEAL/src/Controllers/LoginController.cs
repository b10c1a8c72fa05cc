/*
 * Shows the login page, checks the posted credentials through ClsLoginModel, and keeps the
 * signed-in Login-Id in session state until logout. A successful login goes to Home/Index, and
 * logout returns to the login page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CommonClass;
using WebiDEAL.Models;
using System.Web.Mvc;

/// <summary>
/// It displays the Login view page, authenticates user, manages user session and logout the user.
/// </summary>
namespace WebiDEAL.Controllers
{
    public class LoginController : Controller
    {
        #region "Action Results"
    
        public ActionResult Login()
        {
            return View(new ClsLoginModel());

        }

        /// <summary>
        ///  Logging user to the application, For Login browser.
        /// </summary>
        /// <param name="Col"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Login(ClsLoginModel Col)
        {
            if (Col.FunPubBoolUserAuthentication())
            {
                    // The Login-Id is stored trimmed, but authentication compared it untrimmed. A
                    // null Login-Id never reaches this line, because it can never equal a stored
                    // attribute value.
                    Session.Add("LoginId", Col.LoginId.Trim());

                                     
                    return RedirectToAction("Index", "Home");

            }
            else
            {
                ModelState.AddModelError("", "Invalid Login-Id or password");
                return View(Col);
            }

        }

        public ActionResult LogOut()
        {
                        // Abandon discards the whole session, LoginId included, once this request
                        // completes.
                        Session.Abandon();

        return RedirectToAction("Login", "Login");//to the action Login and controller Login.
        }

        #endregion

    }
   
}
