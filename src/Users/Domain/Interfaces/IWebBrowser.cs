/*
 * Opens the given URL asynchronously; its Xamarin implementation is registered as a singleton.
 */
using System.Threading.Tasks;

namespace galtatix.Users.Domain.Interfaces
{
    public interface IWebBrowser
    {
        Task OpenAsync(string url);
    }
}
