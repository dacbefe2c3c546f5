/*
 * Keeps credentials in a field for the life of the instance, starting from an empty email and
 * password. Saving replaces the held object, and both methods complete at once.
 */
using galtatix.Users.Domain.Entities;
using galtatix.Users.Domain.Interfaces;
using System.Threading.Tasks;

namespace galtatix.Users.Infrastructure.Repository
{
    public class InMemoryCredentialsRepository : ICredentialsRepository
    {
        private Credentials _credentials = new Credentials("", "");

        public Task Save(Credentials credentials)
        {
            _credentials = credentials;
            return Task.CompletedTask;
        }

        public Task<Credentials> Read()
        {
            return Task.FromResult(_credentials);
        }
    }
}
