/*
 * A DomainException subtype with an optional message, so handlers that catch DomainException also
 * catch it.
 */
using galtatix.Shared.Domain.Exceptions;

namespace galtatix.Match.Domain.Exceptions
{
    public class NotFaceDetectedException : DomainException
    {
        public NotFaceDetectedException()
        {
        }

        public NotFaceDetectedException(string message) : base(message)
        {
        }
    }
}
