/*
 * Rejects null or empty credentials up front; otherwise checks them against forms authentication's
 * configured credentials.
 */
using System.Web.Security;

namespace EasySite.Services.Implementations
{
    public class UserService : IUserService
    {
        public bool Login(string username, string password)
        {
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                return false;
            }

            return FormsAuthentication.Authenticate(username, password);
        }
    }
}
