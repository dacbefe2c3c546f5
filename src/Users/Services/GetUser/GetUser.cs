/*
 * Loads the current user and treats a missing one as an expired session, throwing an exception
 * with the localized message instead of returning null.
 */
using galtatix.Shared.Domain.Exceptions;
using galtatix.Shared.Infrastructure.Xamarin.Resources;
using galtatix.Users.Domain.Entities;
using galtatix.Users.Domain.Interfaces;
using System.Threading.Tasks;

namespace galtatix.Users.Services.GetUser
{
    public class GetUser
    {
        private readonly IUserRepository _repository;

        public GetUser(IUserRepository repository)
        {
            _repository = repository;
        }

        public async Task<User> Execute()
        {
            User user = await _repository.Get();
            if (user == null)
            {
                throw new SessionExpiredException(AppResources.HTTP_SessionExpired);
            }
            return user;
        }
    }
}
