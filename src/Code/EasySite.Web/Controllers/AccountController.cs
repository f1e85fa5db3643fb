/*
 * Handles sign-in and sign-out. A posted login is checked through the user service obtained from
 * GetService. On success, a forms authentication cookie is issued and the browser is redirected to
 * the home page. Otherwise, the login view is shown again with an error message.
 */
using System.Web.Mvc;
using System.Web.Security;
using EasySite.Services;
using EasySite.Web.ViewModels;
using EasySite.Web.ViewModels.Account;

namespace EasySite.Web.Controllers
{
    /// <summary>
    /// Contains methods related to user authentication;that is, signing the user in and signing the user out.
    /// </summary>    
    public class AccountController : ControllerBase
    {
        public ActionResult Register()
        {
            return View();
        }

        public ActionResult Login()
        {
            return View(new EmptyViewModel<LoginViewModel>(new LoginViewModel()));
        }

        public ActionResult Logout()
        {
            FormsAuthentication.SignOut();

            // Clearing the session as well as the cookie removes any per-user state kept on the
            // server after sign-out.
            Session.Clear();

            return RedirectToAction("Login");
        }
        
        [HttpPost]        
        public ActionResult Login(LoginViewModel viewModel)
        {
            var userService = GetService<IUserService>();

            if(userService.Login(viewModel.Username, viewModel.Password))
            {
                // Remember decides whether the cookie persists beyond the browser session.
                FormsAuthentication.SetAuthCookie(viewModel.Username, viewModel.Remember);

                return RedirectToAction("Index", "Home");
            }

            viewModel.Error = "Username or password is incorrect.";

            return View(new EmptyViewModel<LoginViewModel>(viewModel));
        }
    }
}
