/*
 * Runs a login by sending the validated email and password to the authentication service. They are
 * persisted only after a successful reply, so this service saves only credentials the server
 * accepted.
 */
using galtatix.Shared.Infrastructure.Xamarin.Resources;
using galtatix.Users.Domain.Entities;
using galtatix.Users.Domain.Exceptions;
using galtatix.Users.Domain.Interfaces;
using galtatix.Users.Domain.ValueObjects;
using System.Threading.Tasks;

namespace galtatix.Users.Services.Login
{
    public class LoginService
    {
        private readonly IAuthentication _auth;
        private readonly ICredentialsRepository _credentialsRepository;

        public LoginService(IAuthentication auth, ICredentialsRepository credentialsRepository)
        {
            _auth = auth;
            _credentialsRepository = credentialsRepository;
        }

        public async Task Execute
            (Email email, Password password)
        {
            var credentials = new Credentials(email.Value, password.Value);
            var response = await _auth.Login(credentials);
            // Every non-success response, whatever its cause, is reported as a password mismatch.
            if (!response.IsSuccess())
            {
                throw new PasswordMismatchException(AppResources.Login_ErrorPasswordMismatch);
            }

            await _credentialsRepository.Save(credentials);
        }
    }
}
