/*
 * Serves the contact page's default view without a model.
 */
using System.Web.Mvc;

namespace EasySite.Web.Controllers
{
    public class ContactController : ControllerBase
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
