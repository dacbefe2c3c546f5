/*
 * A DomainException subtype that the media adapter throws when capturing or picking a photo fails.
 */
using galtatix.Shared.Domain.Exceptions;

namespace galtatix.Match.Domain.Exceptions
{
    public class MediaNotSupportedException : DomainException
    {
        public MediaNotSupportedException()
        {
        }

        public MediaNotSupportedException(string message) : base(message)
        {
        }
    }
}
