/*
 * Exposes logout as a service by passing the call straight to the authentication implementation.
 */
using galtatix.Users.Domain.Interfaces;
using System.Threading.Tasks;

namespace galtatix.Users.Services.Logout
{
    public class LogoutService
    {
        private readonly IAuthentication _auth;

        public LogoutService(IAuthentication auth)
        {
            _auth = auth;
        }

        public Task Execute()
        {
            return _auth.Logout();
        }
    }
}
