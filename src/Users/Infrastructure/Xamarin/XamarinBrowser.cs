/*
 * Opens a URL in the platform browser through the Essentials API.
 */
using galtatix.Users.Domain.Interfaces;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace galtatix.Users.Infrastructure.Xamarin
{
    public class XamarinBrowser : IWebBrowser
    {
        public async Task OpenAsync(string url)
        {
            await Browser.OpenAsync(url);
        }
    }
}
