/*
 * Serves the FAQ page's default view without a model.
 */
using System.Web.Mvc;

namespace EasySite.Web.Controllers
{
    public class FaqController : ControllerBase
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
