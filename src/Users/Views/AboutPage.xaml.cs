/*
 * Builds the About page from its XAML and binds it to an AboutViewModel from the shared service
 * provider.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galtatix.Users.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
            BindingContext = Startup.ServiceProvider.GetService<AboutViewModel>();
        }
    }
}
