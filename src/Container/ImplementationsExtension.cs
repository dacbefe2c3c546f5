/*
 * Registers the infrastructure implementation behind each domain interface, every one as a
 * singleton, so all consumers in one container share the same instances and whatever state they
 * hold. The HTTP client comes from a factory that builds a single HttpClient. Its base address is
 * read from the FACEMATCH_URL environment variable, with a fixed fallback when the variable is
 * unset. The method returns the same collection so it can be chained with the other Add
 * extensions.
 */
using galtatix.Galleries.Domain.Interfaces;
using galtatix.Galleries.Infrastructure.Repository;
using galtatix.Galleries.Infrastructure.Rest;
using galtatix.Match.Domain.Interfaces;
using galtatix.Match.Infrastructure.Media;
using galtatix.Match.Infrastructure.Repository;
using galtatix.Match.Infrastructure.Rest;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Shared.Infrastructure.Repository;
using galtatix.Shared.Infrastructure.Rest;
using galtatix.Shared.Infrastructure.Xamarin.Forms;
using galtatix.Users.Domain.Interfaces;
using galtatix.Users.Infrastructure.Repository;
using galtatix.Users.Infrastructure.Rest;
using galtatix.Users.Infrastructure.Xamarin;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;

namespace galtatix.Container
{
    public static class ImplementationsExtension
    {
        public static IServiceCollection AddImplementations(this IServiceCollection services)
        {
            services.AddSingleton<IAuthentication, RestAuthentication>();
            // The factory runs once, when IHttpClient is first resolved, so every REST service
            // shares this HttpClient and its base address; changing the variable after that has no
            // effect.
            services.AddSingleton<IHttpClient>(_ => new NetCoreHttpClientService(new HttpClient
            {
                BaseAddress = new Uri(Environment.GetEnvironmentVariable("FACEMATCH_URL") ?? "https://facematch.example:5000"),
            }));

            services.AddSingleton<ICredentialsRepository, SecureCredentialsRepository>();
            services.AddSingleton<IBiometricMatcher, RestBiometricMatcher>();
            services.AddSingleton<IBiometricGalleries, RestBiometricGalleries>();
            // Both caches are singletons, so a gallery list saved by GetAllGalleriesService is the
            // one GetGalleryByIdService reads.
            services.AddSingleton<IGalleryRepository, CacheGalleryRepository>();
            services.AddSingleton<IMatchGalleryRepository, CacheMatchGalleryRepository>();
            services.AddSingleton<ITokenRepository, InMemoryTokenRepository>();
            services.AddSingleton<IWebBrowser, XamarinBrowser>();
            services.AddSingleton<IClock, MobileClock>();
            services.AddSingleton<IMedia, XamarinEssentialsMedia>();
            services.AddSingleton<INavigator, ShellNavigator>();
            services.AddSingleton<INotifier, MessagingCenterNotifier>();

            return services;
        }

        private static HttpClientHandler GetInsecureHandler()
        {
            return new HttpClientHandler
            {
                ServerCertificateCustomValidationCallback = (message, cert, chain, errors) =>
                {
                    return errors == System.Net.Security.SslPolicyErrors.None;
                }
            };
        }
    }
}
