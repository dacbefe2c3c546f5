/*
 * Backs the about screen with two commands: one opens a resource-defined web address in the
 * browser, the other logs out and then moves to the login route, keeping IsBusy set while both
 * awaited steps run.
 */
using System.Windows.Input;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Shared.Infrastructure.Xamarin.Resources;
using galtatix.Shared.Views;
using galtatix.Users.Domain.Interfaces;
using galtatix.Users.Services.Logout;
using Xamarin.Forms;

namespace galtatix.Users.Views
{
    public class AboutViewModel : BaseViewModel
    {
        private readonly LogoutService _service;
        private readonly INavigator _navigator;
        private readonly IWebBrowser _browser;

        public ICommand OpenWebCommand { get; }
        public ICommand LogoutCommand { get; }

        public AboutViewModel(LogoutService service, INavigator navigator, IWebBrowser browser)
        {
            Title = AppResources.About_Title;
            _service = service;
            _navigator = navigator;
            _browser = browser;
            OpenWebCommand = new Command(OnLearnClicked);
            LogoutCommand = new Command(OnLogoutClicked);
        }

        /// <summary>
        /// Navigation waits for the logout service to finish, so the login page appears only after
        /// logout completes.
        /// </summary>
        private async void OnLogoutClicked()
        {
            IsBusy = true;
            await _service.Execute();
            await _navigator.Go(Route.Login);
            IsBusy = false;
        }

        private async void OnLearnClicked()
        {
            // The address comes from app resources, so changing it needs no code change.
            await _browser.OpenAsync(AppResources.About_LearnUri);
        }
    }
}
