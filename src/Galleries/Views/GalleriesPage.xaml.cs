/*
 * Xamarin.Forms page that gets its view model from the app's service provider, binds to it, shows
 * an information alert for each "InfoAlert" message, and passes its appearing event to the view
 * model.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using galtatix.Shared.Infrastructure.Xamarin;
using galtatix.Shared.Infrastructure.Xamarin.Forms;
using galtatix.Galleries.Domain.Entities;
using galtatix.Shared.Infrastructure.Xamarin.Resources;

namespace galtatix.Galleries.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GalleriesPage : ContentPage
    {
        private readonly GalleriesViewModel _viewModel;

        public GalleriesPage()
        {
            InitializeComponent();

            // The same resolved instance serves as binding context and as the field OnAppearing
            // calls.
            BindingContext = _viewModel = Startup.ServiceProvider.GetService<GalleriesViewModel>();

            // The message string becomes the alert body, with localized title and button text.
            MessagingCenter.Subscribe<MessagingCenterNotifier, string>(this, "InfoAlert",
                (sender, message) => { DisplayAlert(AppResources._Information, message, AppResources._Accept); });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }
    }
}
