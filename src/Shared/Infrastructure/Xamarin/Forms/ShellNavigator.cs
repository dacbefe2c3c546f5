/*
 * Translates Route values into Xamarin Shell route strings and navigates the current Shell to
 * them, optionally appending one query parameter.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using galtatix.Shared.Domain.Interfaces;

namespace galtatix.Shared.Infrastructure.Xamarin.Forms
{
    public class ShellNavigator : INavigator
    {
        public async Task Go(Route route)
        {
            await Shell.Current.GoToAsync(GetRoute(route));
        }
        
        public async Task GoWithArguments(Route route, string field, string value)
        {
            // For example, Route.Match with field id and value 42 navigates to MatchPage?id=42.
            await Shell.Current.GoToAsync($"{GetRoute(route)}?{field}={value}");
        }

        /// <summary>
        /// Routes that start with // replace the navigation stack with that absolute page. ".."
        /// goes back one page, and bare names push onto the current stack. Any unmapped value
        /// throws.
        /// </summary>
        private static string GetRoute(Route route) => route switch
        {
            Route.About => "//AboutPage",
            Route.Backwards => "..",
            Route.Galleries => "//GalleriesPage",
            Route.Login => "//LoginPage",
            Route.Match => "MatchPage",
            Route.MatchResult => "MatchResultPage",
            _ => throw new ArgumentOutOfRangeException(nameof(route), route, "Selected route is not available")
        };
    }
}
