/*
 * Sets up MVC routing when the application starts. Requests for .axd handlers bypass MVC, and the
 * two four-segment routes each carry a pair of ids. Any other URL of up to three segments falls to
 * Default, whose empty URL opens Login/Login.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace WebiDEAL
{
    public class MvcApplication : HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.MapRoute("Extract", "Extract/Create/{id1}/{id2}", new { controller = "Extract", action = "Create" });
            routes.MapRoute("WebRender", "WebRender/Render/{id}/{id1}", new { controller = "WebRender", action = "Render" });
            routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Login", action = "Login", id = UrlParameter.Optional });
        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
