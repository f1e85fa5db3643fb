/*
 * Serves the news page's default view without a model.
 */
using System.Web.Mvc;

namespace EasySite.Web.Controllers
{
    public class NewsController : ControllerBase
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
