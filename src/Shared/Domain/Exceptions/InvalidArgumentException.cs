/*
 * Domain exception for an invalid argument, created with or without a message.
 */
namespace galtatix.Shared.Domain.Exceptions
{
    public class InvalidArgumentException : DomainException
    {
        public InvalidArgumentException() : base()
        {
        }

        public InvalidArgumentException(string message) : base(message)
        {
        }
    }
}
