/*
 * Resolves its view model from the service provider and binds to it, shows string messages sent
 * under "InfoAlert" as alerts, and runs the view model's image search after the user picks camera
 * or library.
 */
using galtatix.Shared.Infrastructure.Xamarin.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using galtatix.Shared.Infrastructure.Xamarin.Forms;

namespace galtatix.Match.Views
{
    public partial class MatchPage : ContentPage
    {
        private readonly MatchViewModel _viewModel;

        public MatchPage()
        {
            InitializeComponent();
            // The same instance is kept in a field so the click handler runs commands on the bound
            // view model.
            BindingContext = _viewModel = Startup.ServiceProvider.GetService<MatchViewModel>();

            MessagingCenter.Subscribe<MessagingCenterNotifier, string>(this, "InfoAlert", (_, message) =>
                DisplayAlert(AppResources._Information, message, AppResources._Accept));
        }

        private async void OnSelectMediaClicked(object sender, EventArgs e)
        {
            var action = await DisplayActionSheet("ActionSheet: Send to?", AppResources._Cancel, null, AppResources.Match_MediaSelectCamera, AppResources.Match_MediaSelectLibrary);
            // The camera option passes true and the library option passes false; cancelling
            // matches neither, so nothing runs.
            if (action == AppResources.Match_MediaSelectCamera) _viewModel.SearchImageCommand.Execute(true);
            if (action == AppResources.Match_MediaSelectLibrary) _viewModel.SearchImageCommand.Execute(false);
        }
    }
}
