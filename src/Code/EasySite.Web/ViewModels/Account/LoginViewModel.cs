/*
 * Carries login form fields to the post action and back, with Error set on failure.
 */
namespace EasySite.Web.ViewModels.Account
{
    public class LoginViewModel
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public bool Remember { get; set; }

        public string Error { get; set; }
    }
}
