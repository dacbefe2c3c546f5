/*
 * HTTP transport returning Response objects; paths are relative routes such as those in ApiRoutes,
 * and the token is passed on each call, with one Post overload sending no token.
 */
using galtatix.Shared.Domain.Entities;
using System.Threading.Tasks;

namespace galtatix.Shared.Domain.Interfaces
{
    public interface IHttpClient
    {
        Task<Response> Get(string uriPath, string token);
        Task<Response> Post(string uriPath, string request);
        Task<Response> Post(string uriPath, string token, string request);
    }
}
