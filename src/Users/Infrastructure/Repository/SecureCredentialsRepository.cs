/*
 * Persists credentials through the platform secure storage under two fixed keys. Failures are
 * absorbed, so saving does not throw and reading falls back to empty credentials.
 */
using galtatix.Shared.Domain.Interfaces;
using galtatix.Users.Domain.Entities;
using galtatix.Users.Domain.Interfaces;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace galtatix.Users.Infrastructure.Repository
{
    public class SecureCredentialsRepository : ICredentialsRepository
    {
        private static class Storage
        {
            public const string Email = "email";
            public const string Password = "passwod";
        }

        /// <summary>
        /// Any storage error is swallowed; if it happens after the email write, only the email has
        /// been updated.
        /// </summary>
        public async Task Save(Credentials credentials)
        {
            try
            {
                await SecureStorage.SetAsync(Storage.Email, credentials.Email);
                await SecureStorage.SetAsync(Storage.Password, credentials.Password);
            }
            catch
            {
                // ignored
            }
        }

        public async Task<Credentials> Read()
        {
            try
            {
                // A missing key reads as null and becomes an empty string, so neither field of the
                // result is null.
                string email = await SecureStorage.GetAsync(Storage.Email) ?? "";
                string password = await SecureStorage.GetAsync(Storage.Password) ?? "";
                return new Credentials(email, password);
            }
            catch
            {
                return new Credentials("", "");
            }
        }
    }
}
