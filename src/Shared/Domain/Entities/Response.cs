/*
 * Carries the outcome of an HTTP call. A success always has code 200 and the given content, while
 * an error carries only the caller's code and empty content.
 */
namespace galtatix.Shared.Domain.Entities
{
    public class Response
    {
        private readonly bool _success;
        public int Code { get; }
        public string Content { get; }

        private Response(bool success, int code, string content)
        {
            _success = success;
            Code = code;
            Content = content;
        }

        public static Response Ok(string content) => new (true, 200, content);
        public static Response Error(int code) => new (false, code, "");

        public bool IsSuccess() => _success;
    }
}
