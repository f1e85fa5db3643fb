/*
 * Configures the MVC application at startup by registering the error-handling filter and the URL
 * routes, then initializing the shared site context. That context is disposed when the application
 * ends.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace EasySite.Web
{
    public class MvcApplication : HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // The bare Register, Login and Logout paths are added before Default because routes
            // are matched in the order they were added, so these map to AccountController instead
            // of being read as controller names.
            routes.MapRoute("Register", "Register", new { Controller = "Account", Action = "Register" });

            routes.MapRoute("Login", "Login", new { Controller = "Account", Action = "Login" });

            routes.MapRoute("Logout", "Logout", new { Controller = "Account", Action = "Logout" });

            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                new { controller = "Home", action = "Index", id = UrlParameter.Optional } // Parameter defaults
            );

        }

        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RegisterGlobalFilters(GlobalFilters.Filters);

            RegisterRoutes(RouteTable.Routes);

            // Runs after route setup. It installs the dependency resolver and controller factory
            // that build controllers for later requests, and builds the menu items.
            EasySiteContext.Current.Initialize();
        }

        protected void Application_End()
        {
            EasySiteContext.Current.Dispose();
        }

        protected void Application_Error()
        {
            var ex = Server.GetLastError();

            if (ex == null)
            {
                return;
            }
        }

       protected void Application_BeginRequest(object sender, EventArgs args)
        {
        }
    }
}
