/*
 * Builds the login page from its XAML and binds it to a LoginViewModel from the shared service
 * provider. Each login error message sent to this page is shown as an information alert with an
 * accept button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using galtatix.Shared.Infrastructure.Xamarin.Forms;
using galtatix.Shared.Infrastructure.Xamarin.Resources;

namespace galtatix.Users.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
            BindingContext = Startup.ServiceProvider.GetService<LoginViewModel>();

            // Login errors arrive as "InfoAlert" messages from MessagingCenterNotifier.
            MessagingCenter.Subscribe<MessagingCenterNotifier, string>(this, "InfoAlert", (_, message) =>
                DisplayAlert(AppResources._Information, message, AppResources._Accept));
        }
    }
}
