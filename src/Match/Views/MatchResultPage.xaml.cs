/*
 * Page that binds to a view model resolved from the app's service provider and passes its
 * appearing event on to it. While the page is visible it subscribes to the messaging center for
 * info alerts, and it drops that subscription when hidden.
 */
using galtatix.Shared.Infrastructure.Xamarin.Forms;
using galtatix.Shared.Infrastructure.Xamarin.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galtatix.Match.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MatchResultPage : ContentPage
    {
        private readonly MatchResultViewModel _viewModel;

        public MatchResultPage()
        {
            InitializeComponent();
            // One instance serves as both binding source and field, so lifecycle calls reach the
            // object the bindings read.
            BindingContext = _viewModel = Startup.ServiceProvider.GetService<MatchResultViewModel>();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // While the page is shown, any "InfoAlert" string sent by a MessagingCenterNotifier
            // shows here as an alert.
            MessagingCenter.Subscribe<MessagingCenterNotifier, string>(this, "InfoAlert", (_, message) =>
            {
                DisplayAlert(AppResources._Information, message, AppResources._Accept);
            });
            // This runs after subscribing, so alerts raised while the view model handles appearing
            // are still shown.
            _viewModel.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // This undoes the OnAppearing subscription, so a hidden page shows no alerts.
            MessagingCenter.Unsubscribe<MessagingCenterNotifier, string>(this, "InfoAlert");
        }
    }
}
