/*
 * Loads the Shell markup, then registers two pages under string route names so that Shell
 * navigation can open them by name.
 */
using galtatix.Users.Views;
using Xamarin.Forms;

using galtatix.Match.Views;

namespace galtatix
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();

            Routing.RegisterRoute("MatchPage", typeof(MatchPage));
            Routing.RegisterRoute("MatchResultPage", typeof(MatchResultPage));
        }
    }
}
