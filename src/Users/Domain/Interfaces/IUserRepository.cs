/*
 * Asynchronously provides a User; Get takes no identifier.
 */
using galtatix.Users.Domain.Entities;
using System.Threading.Tasks;

namespace galtatix.Users.Domain.Interfaces
{
    public interface IUserRepository
    {
        Task<User> Get();
    }
}
