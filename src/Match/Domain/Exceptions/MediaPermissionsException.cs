/*
 * A DomainException subtype that the media adapter throws when the platform reports a camera or
 * library permission error.
 */
using galtatix.Shared.Domain.Exceptions;

namespace galtatix.Match.Domain.Exceptions
{
    public class MediaPermissionsException : DomainException
    {
        public MediaPermissionsException()
        {
        }

        public MediaPermissionsException(string message) : base(message)
        {
        }
    }
}
