/*
 * Logs in with credentials and returns the raw Response; Logout takes no arguments.
 */
using galtatix.Shared.Domain.Entities;
using galtatix.Users.Domain.Entities;
using System.Threading.Tasks;

namespace galtatix.Users.Domain.Interfaces
{
    public interface IAuthentication
    {
        Task<Response> Login(Credentials credentials);
        Task Logout();
    }
}
