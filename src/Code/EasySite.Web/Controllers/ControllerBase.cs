/*
 * Gives derived controllers a typed lookup through MVC's current dependency resolver.
 */
using System.Web.Mvc;

namespace EasySite.Web.Controllers
{
    public abstract class ControllerBase : Controller
    {
        protected T GetService<T>()
        {
            return DependencyResolver.Current.GetService<T>();
        }
    }
}
