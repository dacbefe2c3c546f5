/*
 * Domain exception for JSON content that cannot be deserialized, with an optional message.
 */
namespace galtatix.Shared.Domain.Exceptions
{
    public class JsonCannotBeDeserializedException : DomainException
    {
        public JsonCannotBeDeserializedException() : base()
        {
        }

        public JsonCannotBeDeserializedException(string message) : base(message)
        {
        }
    }
}
