/*
 * Domain exception for access to a forbidden resource, created with or without a message.
 */
namespace galtatix.Shared.Domain.Exceptions
{
    public class ForbiddenResourceAccessException : DomainException
    {
        public ForbiddenResourceAccessException() : base()
        {
        }

        public ForbiddenResourceAccessException(string message) : base(message)
        {
        }
    }
}
