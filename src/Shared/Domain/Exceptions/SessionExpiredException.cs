/*
 * Domain exception raised when the stored refresh token is missing or expired, ending the session.
 */
namespace galtatix.Shared.Domain.Exceptions
{
    public class SessionExpiredException : DomainException
    {
        public SessionExpiredException() : base()
        {
        }

        public SessionExpiredException(string message) : base(message)
        {
        }
    }
}
