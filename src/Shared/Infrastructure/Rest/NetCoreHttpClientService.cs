/*
 * Sends the app's REST calls through one HttpClient and turns each reply into a Response. Get and
 * both Post overloads build an HttpRequestMessage and pass it to Send, the one place that sets the
 * optional Bearer header and checks the status. A success yields the body text, and any other
 * status yields only its numeric code.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using galtatix.Shared.Domain.Entities;
using galtatix.Shared.Domain.Interfaces;

namespace galtatix.Shared.Infrastructure.Rest
{
    /// <summary>
    /// IHttpClient over an HttpClient: the token goes as a Bearer authorization header and the
    /// body as JSON text; any status other than a success becomes Response.Error.
    /// </summary>
    public class NetCoreHttpClientService : IHttpClient
    {
        private readonly HttpClient _client;

        public NetCoreHttpClientService(HttpClient client)
        {
            _client = client;
        }

        public Task<Response> Get(string uriPath, string token)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, uriPath), token);
        }

        public Task<Response> Post(string uriPath, string request)
        {
            return Post(uriPath, null, request);
        }

        public Task<Response> Post(string uriPath, string token, string request)
        {
            return Send(new HttpRequestMessage(HttpMethod.Post, uriPath)
            {
                Content = new StringContent(request, Encoding.UTF8, "application/json")
            }, token);
        }

        /// <summary>
        /// A null token leaves the request without an Authorization header, which is how the
        /// two-argument Post goes out. Failures of SendAsync itself are not caught here and reach
        /// the caller. The reply is disposed once its body has been read.
        /// </summary>
        private async Task<Response> Send(HttpRequestMessage message, string token)
        {
            if (token is not null)
            {
                message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            using var response = await _client.SendAsync(message);
            return response.IsSuccessStatusCode
                ? Response.Ok(await response.Content.ReadAsStringAsync())
                : Response.Error((int)response.StatusCode);
        }
    }
}
