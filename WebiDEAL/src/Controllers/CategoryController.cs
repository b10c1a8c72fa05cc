/*
 * Serves the category pages: a list, create and edit forms with their posted handlers, and a JSON
 * lookup of the forms linked to a category. Each page action first requires Session["LoginId"],
 * sending visitors without one to Login. It then asks ClsRoleAccess for that login's rights on
 * this controller's route name, and sends users lacking the needed right to NoAccess. The granted
 * flags and the menu from ClsOptionsModel are copied onto the view model so the view can show only
 * allowed options. Posted forms are checked in a fixed order before an insert or update, and a
 * successful save redirects to Index.
 */
#region NameSpaces
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using System.Web.UI.WebControls;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;

using System.Web.Routing;

using System.Collections.Generic;
using System.Data.Linq;


using WebiDEAL.Models;






#endregion


namespace WebiDEAL.Controllers
{
    public class CategoryController : Controller
    {
        //
        // GET: /Category/

        public ActionResult Index()
        {
            // The session check must come first, because the role and menu lookups take the login
            // id through ToString, which would throw on a missing entry.
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }

            else
            {
                // The role key is the controller name from the route, so for /Category/ it is
                // "Category"; renaming the controller changes which access entry is looked up.
                String strRole = ControllerContext.RouteData.Values["Controller"].ToString();

                ClsRoleAccess cta = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), strRole);

                // Listing needs only the view right; Create checks the new right and Edit checks
                // the edit right.
                if (!cta.PropPubIntHasView)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                else
                {
                    ClsCategoryListModel Obj = new ClsCategoryListModel();

                    // All three flags are copied even though only view was checked, so the view
                    // can decide which buttons to offer.
                    Obj.PropPubHasNew = cta.PropPubIntHasNew;
                    Obj.PropPubHasEdit = cta.PropPubIntHasEdit;
                    Obj.PropPubHasView = cta.PropPubIntHasView;

                    Obj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    
                    Obj.PropPubEnCategoryMod = new ClsCategoryModel().GetIECategoryModel();

                    return View(Obj);
                }
            }
        }



        /// <summary>
        /// Builds an empty category model for the create form, after the same session and new-right
        /// checks as the posted Create.
        /// </summary>
        public ActionResult Create()
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }

            else
            {
                string strRole = ControllerContext.RouteData.Values["Controller"].ToString();

                ClsRoleAccess cta = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), strRole);

                if (!cta.PropPubIntHasNew)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                else
                {
                    ClsCategoryModel Obj = new ClsCategoryModel();

                    Obj.PropPubHasNew = cta.PropPubIntHasNew;
                    Obj.PropPubHasEdit = cta.PropPubIntHasEdit;
                    Obj.PropPubHasView = cta.PropPubIntHasView;

                    Obj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                    // A new category starts with every active form available and none selected;
                    // the empty sequence keeps the selected list from reaching the view as null.
                    Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllActiveForms();

                    Obj.PropPubIESelForms = new List<ClsReturn>().AsEnumerable();

                    return View(Obj);
                }
            }
        }



        /// <summary>
        /// Handles the posted create form; the model arrives from model binding.
        /// </summary>
        [HttpPost]
        public ActionResult Create(ClsCategoryModel Obj)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            else
            {
                String strRole = ControllerContext.RouteData.Values["Controller"].ToString();

                ClsRoleAccess cta = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), strRole);

                if (!cta.PropPubIntHasNew)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                else
                {
                    // Rights and menu are reset from the server-side access result, so a
                    // re-displayed form uses these values rather than anything posted.
                    Obj.PropPubHasNew = cta.PropPubIntHasNew;
                    Obj.PropPubHasEdit = cta.PropPubIntHasEdit;
                    Obj.PropPubHasView = cta.PropPubIntHasView;

                    Obj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());


                    // Checks stop at the first failure, in this order: missing name, blank name,
                    // no selected forms, duplicate name. Each failing branch rebuilds the two form
                    // lists before returning the view, because only the posted fields come back
                    // with the request.
                    if (Obj.PropPubStrName == null)
                    {
                        Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllActiveForms();

                        Obj.PropPubIESelForms = new List<ClsReturn>().AsEnumerable();

                        ModelState.AddModelError("PropPubStrName", "* Required");

                        return View(Obj);
                    }
                   
                    else if (Obj.PropPubStrName.Trim() == "")
                    {
                        // A name of only spaces, such as "   ", trims to "" and gets the same
                        // message as a missing one.
                        Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllActiveForms();

                        Obj.PropPubIESelForms = new List<ClsReturn>().AsEnumerable();

                        ModelState.AddModelError("PropPubStrName", "* Required");

                        return View(Obj);
                    }

                    else if (Obj.RequestedSelected == null)
                    {
                        // A null RequestedSelected means no form was picked, and the error is
                        // attached to that field instead of the name.
                        Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllActiveForms();

                        Obj.PropPubIESelForms = new List<ClsReturn>().AsEnumerable();

                        ModelState.AddModelError("RequestedSelected", "* Required");

                        return View(Obj);
                    }
    
                    else if (Obj.FunPubIsCategoryAlreadyExists(Obj.PropPubStrName, 0))
                    {
                        // Create passes 0 as the id to the duplicate check, while Edit passes the
                        // id of the category being changed.
                        Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllActiveForms();

                        Obj.PropPubIESelForms = new List<ClsReturn>().AsEnumerable();

                        ModelState.AddModelError("PropPubStrName", "* Already Exists");

                        return View(Obj);
                    }

                    else
                    {
                        // The insert runs only after every check passes. Redirecting afterwards
                        // means a browser refresh reloads the list instead of posting the form
                        // again.
                        Obj.FunPubVoidInsertCategory();

                        return RedirectToAction("Index");
                    }
                }
            }
        }


        /// <summary>
        /// Loads the category by id for editing, after the session and edit-right checks.
        /// </summary>
        public ActionResult Edit(Int32 id)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            else
            {
                String strRole = ControllerContext.RouteData.Values["Controller"].ToString();

                ClsRoleAccess cta = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), strRole);

                if (!cta.PropPubIntHasEdit)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                else
                {
                    ClsCategoryModel Obj = new ClsCategoryModel().GetCategoryMode(id);

                    Obj.PropPubHasNew = cta.PropPubIntHasNew;
                    Obj.PropPubHasEdit = cta.PropPubIntHasEdit;
                    Obj.PropPubHasView = cta.PropPubIntHasView;

                    Obj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                    // The available and selected lists come from two calls keyed on the same id:
                    // one for forms not in the category, one for forms in it.
                    Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllByNotInCategory(id);

                    Obj.PropPubIESelForms = new ClsReturn().FunPubSelectAllByCategory(id);

                    return View(Obj);
                }
            }
        }


        /// <summary>
        /// Handles the posted edit form; id comes from the route and Obj from the posted fields.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(ClsCategoryModel Obj, Int32 id)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            else
            {
                String strRole = ControllerContext.RouteData.Values["Controller"].ToString();

                ClsRoleAccess cta = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), strRole);

                if (!cta.PropPubIntHasEdit)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                else
                {
                    Obj.PropPubHasNew = cta.PropPubIntHasNew;
                    Obj.PropPubHasEdit = cta.PropPubIntHasEdit;
                    Obj.PropPubHasView = cta.PropPubIntHasView;

                    Obj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());


                    // Same order of checks as Create. Failing branches rebuild the lists from the
                    // id with the same calls as the Edit page, so a re-displayed form shows those
                    // lists, not the selection just posted.
                    if (Obj.PropPubStrName == null)
                    {
                        Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllByNotInCategory(id);

                        Obj.PropPubIESelForms = new ClsReturn().FunPubSelectAllByCategory(id);

                        ModelState.AddModelError("PropPubStrName", "* Required");

                        return View(Obj);
                    }

                    else if (Obj.PropPubStrName.Trim() == "")
                    {
                        Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllByNotInCategory(id);

                        Obj.PropPubIESelForms = new ClsReturn().FunPubSelectAllByCategory(id);

                        ModelState.AddModelError("PropPubStrName", "* Required");

                        return View(Obj);
                    }


                    else if (Obj.RequestedSelected == null)
                    {
                        Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllByNotInCategory(id);

                        Obj.PropPubIESelForms = new ClsReturn().FunPubSelectAllByCategory(id);

                        ModelState.AddModelError("RequestedSelected", "* Required");

                        return View(Obj);
                    }

                    else if (Obj.FunPubIsCategoryAlreadyExists(Obj.PropPubStrName, id))
                    {
                        // The duplicate check receives this category's id here, where Create
                        // passes 0.
                        Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllByNotInCategory(id);

                        Obj.PropPubIESelForms = new ClsReturn().FunPubSelectAllByCategory(id);

                        ModelState.AddModelError("PropPubStrName", "* Already Exists");

                        return View(Obj);
                    }

                    else
                    {
                        // The update is keyed by the route id, not by any id inside the posted
                        // model.
                        Obj.FunPubVoidUpdateCategory(id);

                        return RedirectToAction("Index");
                    }
                }
            }
        }
        /// <summary>
        /// Returns a two-item JSON array whose first item tells success: [true, forms] or [false,
        /// message]. GET requests are allowed. Only the session is checked here, not role rights.
        /// </summary>
        public JsonResult GetFormList(Int32 CategroyId)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    // Uses the same lookup as the Edit page's selected list, so the reply lists
                    // the forms given by FunPubSelectAllByCategory for CategroyId.
                    IEnumerable<ClsReturn> IEObj = new ClsReturn().FunPubSelectAllByCategory(CategroyId); 
                    return Json(new List<object> { true, IEObj }, JsonRequestBehavior.AllowGet);
                }
            }

            catch (Exception e)
            {
                // Any exception becomes the false reply with a fixed message, so callers always
                // get the same two-item shape as the session-timeout reply.
                return Json(new List<object> { false, "Unable to load the form list." }, JsonRequestBehavior.AllowGet);
            }

        }

    }
}
