/*
 * Registers the view models: galleries and match are singletons, so their state, such as the
 * loaded gallery list, survives navigation, while about, login and match-result get a new instance
 * on each resolution.
 */
using galtatix.Galleries.Views;
using galtatix.Match.Views;
using galtatix.Users.Views;
using Microsoft.Extensions.DependencyInjection;

namespace galtatix.Container
{
    public static class ViewModelExtension
    {
        public static IServiceCollection AddViewModels(this IServiceCollection services)
        {
            services.AddTransient<AboutViewModel>();
            services.AddSingleton<GalleriesViewModel>();
            services.AddTransient<LoginViewModel>();
            services.AddSingleton<MatchViewModel>();
            services.AddTransient<MatchResultViewModel>();
            return services;
        }
    }
}
