/*
 * Domain exception raised when the token refresh call returns a non-success response.
 */
namespace galtatix.Shared.Domain.Exceptions
{
    public class CannotRefreshTokenException : DomainException
    {
        public CannotRefreshTokenException() : base()
        {
        }

        public CannotRefreshTokenException(string message) : base(message)
        {
        }
    }
}
