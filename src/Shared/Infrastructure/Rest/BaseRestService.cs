/*
 * Gives REST services a usable access token. The stored access JWT is returned while it is
 * unexpired. Otherwise the stored refresh token is posted to the refresh endpoint, and the
 * returned pair is saved before the new access JWT is returned, so later calls reuse it. Expiry is
 * judged with the injected clock.
 */
using System;
using System.Threading.Tasks;
using galtatix.Shared.Domain.Entities;
using galtatix.Shared.Domain.Exceptions;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Shared.Utils;
using galtatix.Shared.Infrastructure.Xamarin.Resources;
using galtatix.Users.Infrastructure.Rest.Contracts;
using galtatix.Users.Infrastructure.Token;

namespace galtatix.Shared.Infrastructure.Rest
{
    public abstract class BaseRestService
    {
        private const string RefreshUri = ApiRoutes.Authorization.RefreshToken;

        protected readonly IHttpClient Client;

        private readonly ITokenRepository _repository;
        private readonly IClock _clock;

        protected BaseRestService(IHttpClient client, ITokenRepository repository, IClock clock)
        {
            Client = client;
            _repository = repository;
            _clock = clock;
        }
        
        protected async Task<string> GetAccessToken()
        {
            var access = _repository.Access();
            // A missing access token is treated like an expired one and triggers a refresh.
            return access is null || access.IsExpired(_clock.Now())
                ? await Refresh()
                : access.Jwt;
        }
        
        private async Task<string> Refresh()
        {
            var refresh = _repository.Refresh();
               
            // Without a usable refresh token the refresh endpoint is not called, and the session
            // is reported as expired.
            if (refresh is null || refresh.IsExpired(_clock.Now()))
            {
                throw new SessionExpiredException(AppResources.HTTP_SessionExpired);
            }

            var response = await Client.Post(RefreshUri, refresh.Jwt);

            if (!response.IsSuccess())
            {
                throw new CannotRefreshTokenException(AppResources.HTTP_SessionExpired);
            }
                
            // The first value is the new access JWT and the second is the new refresh JWT; both
            // replace the stored pair.
            var (jwt, refreshJwt) = JsonCustomSerializer.Deserialize<RefreshTokenResponse>(response.Content);
            _repository.Save(JwtDecoder.GetToken(jwt), JwtDecoder.GetToken(refreshJwt));
                
            return jwt;
        }
    }
}
