/*
 * Domain exception for a failed login, with an optional message for display.
 */
using galtatix.Shared.Domain.Exceptions;

namespace galtatix.Users.Domain.Exceptions
{
    public class PasswordMismatchException : DomainException
    {
        public PasswordMismatchException()
        {
        }

        public PasswordMismatchException(string message) : base(message)
        {
        }
    }
}
