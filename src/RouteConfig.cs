/*
 * Registers one conventional MVC route that reads controller, action and an optional id from the
 * URL, defaulting to Home's index action.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace EAD_Pro1
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "index", id = UrlParameter.Optional }
            );
        }
    }
}
