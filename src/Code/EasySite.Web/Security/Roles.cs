/*
 * Holds the administrator role name as a constant for role checks.
 */
namespace EasySite.Web.Security
{
    public class Roles
    {
        public const string Admin = "Admin";
    }
}
