using System;
using System.Collections.Generic;
using System.Web.Mvc;
using EasySite.Infrastructure;
using EasySite.Services;
using EasySite.Services.Implementations;
using EasySite.Web.Helpers;
using EasySite.Web.Models;
using Unity;

namespace EasySite.Web
{
    /// <summary>
    /// Single shared instance for the whole app, holding the Unity container and the menu built at
    /// startup.
    /// </summary>
    public class EasySiteContext : IDisposable
    {
        private readonly IUnityContainer _unityContainer = new UnityContainer();
        private static readonly EasySiteContext _easySiteContext;
        private List<MenuItem> _menuItems;

        public static EasySiteContext Current
        {
            get { return _easySiteContext; }
        }

        public List<MenuItem> MenuItems
        {
            get { return _menuItems; }
        }

        /// <summary>
        /// The CLR runs a static constructor once per AppDomain, so Current is set before first
        /// use.
        /// </summary>
        static EasySiteContext()
        {
            _easySiteContext = new EasySiteContext();
        }

        /// <summary>
        /// Must run once before requests are served; MenuItems stays null until then.
        /// </summary>
        public void Initialize()
        {
            /* Tells the mvc framework to use our unity di container*/
            DependencyResolver.SetResolver(new UnityDependencyResolver(_unityContainer));

            /* This allows controllers with construct injection */
            ControllerBuilder.Current.SetControllerFactory(new DefaultControllerFactory(new UnityControllerActivator()));

            /* registers the types we want to inject to anyone depending on them;for example, controller that want the user service type
             * would use the concrete Uservice class instead of the contractst that is specifed in this call RegisterType<IUserService, UserService>
             * as the mapping now point to the UserService.*/
            RegisterServices(_unityContainer);

            // Built once and shared by every request. Selected and Visible read
            // HttpContext.Current each time they are read, so one list can serve all users.
            _menuItems = MenuManager.BuildMenuItems();
        }

        private static void RegisterServices(IUnityContainer unityContainer)
        {
            // With no lifetime manager, Unity builds a new UserService on every resolve.
            unityContainer.RegisterType<IUserService, UserService>();
        }

        /// <summary>
        /// Called from Application_End; the container disposes the instances it owns.
        /// </summary>
        public void Dispose()
        {
            _unityContainer.Dispose();
        }
    }
}
