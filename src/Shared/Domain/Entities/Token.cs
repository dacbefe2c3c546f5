/*
 * Holds a JWT string with its expiry time and checks that expiry against a supplied time.
 */
using System;

namespace galtatix.Shared.Domain.Entities
{
    public sealed class Token
    {
        public string Jwt { get; private set; }
        public DateTime Expiry { get; private set; }
        
        public Token(string jwt, DateTime expiry)
        {
            Jwt = jwt;
            Expiry = expiry;
        }
  
        /// <summary>
        /// An expiry equal to the given time still counts as valid; only a strictly earlier expiry
        /// is expired.
        /// </summary>
        public bool IsExpired(DateTime currentTime) => DateTime.Compare(Expiry, currentTime) < 0;
    
    }
}
