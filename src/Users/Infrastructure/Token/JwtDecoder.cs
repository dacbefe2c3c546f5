/*
 * Reads claims out of JWT strings without checking signatures. The expiry becomes a domain token,
 * and the resources claim, itself a JSON array, becomes a resources collection.
 */
using galtatix.Shared.Domain.Entities;
using galtatix.Shared.Domain.Exceptions;
using galtatix.Shared.Utils;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;

namespace galtatix.Users.Infrastructure.Token
{
    public static class JwtDecoder
    {
        public static galtatix.Shared.Domain.Entities.Token GetToken(string jwt)
        {
            JwtSecurityToken securityToken = new JwtSecurityTokenHandler().ReadJwtToken(jwt);
            // exp counts seconds since the Unix epoch, so 3600 gives one hour after the epoch in
            // UTC. A missing exp converts to 0, which is the epoch itself.
            DateTime expires = DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(securityToken.Payload.Exp)).UtcDateTime;
            return new galtatix.Shared.Domain.Entities.Token(jwt, expires);
        }

        public static Resources GetResources(string jwt)
        {
            JwtSecurityToken securityToken = new JwtSecurityTokenHandler().ReadJwtToken(jwt);
            // First throws if the token carries no claim named resources.
            var resources = securityToken.Claims.First(c => c.Type == "resources").Value;
            return Resources.FromResources(JsonToResources(resources));
        }

        private static IEnumerable<Resource> JsonToResources(string resources)
        {
            try
            {
                // A JSON null becomes an empty list, but malformed JSON is not caught here.
                return JsonCustomSerializer.Deserialize<IEnumerable<Resource>>(resources);
            }
            catch (JsonCannotBeDeserializedException)
            {
                return new List<Resource>();
            }
        }
    }
}
