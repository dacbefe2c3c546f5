/*
 * Asynchronously stores and reads back login credentials.
 */
using galtatix.Users.Domain.Entities;
using System.Threading.Tasks;

namespace galtatix.Users.Domain.Interfaces
{
    public interface ICredentialsRepository
    {
        Task Save(Credentials credentials);
        Task<Credentials> Read();
    }
}
