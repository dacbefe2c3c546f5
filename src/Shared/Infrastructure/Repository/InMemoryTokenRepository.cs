/*
 * Keeps the current access and refresh tokens in memory as one pair that is saved or cleared
 * together. It also derives the user's resource permissions by decoding the stored access token's
 * JWT on each call.
 */
using galtatix.Shared.Domain.Entities;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Users.Infrastructure.Token;

namespace galtatix.Shared.Infrastructure.Repository
{
    public class InMemoryTokenRepository : ITokenRepository
    {
        private Token _access;
        private Token _refresh;
  
        public void Save(Token access, Token refresh)
        {
            _access = access;
            _refresh = refresh;
        }
  
        public void Clean()
        {
            // After clearing, Access and Refresh both return null, so the next BaseRestService
            // token request raises SessionExpiredException.
            _access = null;
            _refresh = null;
        }
  
        public Token Access()
        {
            return _access;
        }

        public Token Refresh()
        {
            return _refresh;
        }

        public Resources GetResources()
        {
            // With no access token an empty set is returned, so match-permission checks answer
            // false.
            return _access is not null 
                ? JwtDecoder.GetResources(_access.Jwt) 
                : Resources.Empty();
        }
    }
}
