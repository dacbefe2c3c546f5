/*
 * Domain exception for a request that cannot be performed, with an optional message.
 */
namespace galtatix.Shared.Domain.Exceptions
{
    public class CannotPerformRequestException : DomainException
    {
        public CannotPerformRequestException() : base()
        {
        }

        public CannotPerformRequestException(string message) : base(message)
        {
        }
    }
}
