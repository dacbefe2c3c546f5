/*
 * Registers the application services as singletons; each keeps only the dependencies injected in
 * its constructor, and the two gallery services end up reading and writing the same gallery cache
 * instance.
 */
using galtatix.Galleries.Services;
using galtatix.Match.Services;
using galtatix.Users.Services.Login;
using galtatix.Users.Services.Logout;
using Microsoft.Extensions.DependencyInjection;

namespace galtatix.Container
{
    public static class ServicesExtension
    {
        public static IServiceCollection AddServices(this IServiceCollection services)
        {
            services.AddSingleton<GetAllGalleriesService>();
            services.AddSingleton<GetGalleryByIdService>();
            services.AddSingleton<LoginService>();
            services.AddSingleton<LogoutService>();
            services.AddSingleton<MatchCandidatesService>();
            return services;
        }
    }
}
