/*
 * Builds each controller by asking MVC's current dependency resolver for the requested controller
 * type and casting the result.
 */
using System;
using System.Web.Mvc;
using System.Web.Routing;

namespace EasySite.Infrastructure
{
    public class UnityControllerActivator : IControllerActivator
    {
        public IController Create(RequestContext requestContext, Type controllerType)
        {
            return (IController)DependencyResolver.Current.GetService(controllerType);
        }
    }
}
