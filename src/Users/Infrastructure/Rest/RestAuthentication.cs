/*
 * Logs users in and out against the REST API and keeps the session tokens in a token repository.
 * Login posts the credentials as camelCase JSON and, on success, decodes the access and refresh
 * JWTs from the reply and stores them. Logout contacts the server only while the stored access
 * token is unexpired by the injected clock, then clears the local tokens.
 */
using galtatix.Shared.Domain.Entities;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Shared.Infrastructure.Rest;
using galtatix.Shared.Utils;
using galtatix.Users.Domain.Entities;
using galtatix.Users.Domain.Interfaces;
using galtatix.Users.Infrastructure.Rest.Contracts;
using galtatix.Users.Infrastructure.Token;
using System.Threading.Tasks;

namespace galtatix.Users.Infrastructure.Rest
{
    public class RestAuthentication : IAuthentication
    {
        private const string LoginUri = ApiRoutes.Authorization.Login;
        private const string LogoutUri = ApiRoutes.Authorization.Logout;

        private readonly IHttpClient _client;
        private readonly ITokenRepository _repository;
        private readonly IClock _clock;

        public RestAuthentication(IHttpClient client, ITokenRepository repository, IClock clock)
        {
            _client = client;
            _repository = repository;
            _clock = clock;
        }

        public async Task<Response> Login(Credentials credentials)
        {
            var login = new LoginRequest(credentials.Email,
                                                           credentials.Password);
            var response = await _client.Post(LoginUri, JsonCustomSerializer.Serialize(login));
            // A failed response is passed back untouched, and no tokens are stored.
            if (!response.IsSuccess())
            {
                return response;
            }

            var result = JsonCustomSerializer
                                        .Deserialize<LoginResponse>(response.Content);
            // Each JWT is decoded only for its expiry; the token keeps the raw string alongside
            // it.
            _repository.Save(JwtDecoder.GetToken(result.Tokens.Access),
                             JwtDecoder.GetToken(result.Tokens.Refresh));

            return Response.Ok(response.Content);
        }

        public async Task Logout()
        {
            galtatix.Shared.Domain.Entities.Token access = _repository.Access();
            // With no access token, or one already expired at the clock's current time, no request
            // is sent.
            if (access != null && !access.IsExpired(_clock.Now()))
            {
                await _client.Post(LogoutUri, "");
            }
            _repository.Clean();
        }
    }
}
