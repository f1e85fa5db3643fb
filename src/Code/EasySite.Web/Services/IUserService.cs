/*
 * Contract for checking a username and password pair, returning whether they match.
 */
namespace EasySite.Services
{
    public interface IUserService
    {
        bool Login(string username, string password);
    }
}
