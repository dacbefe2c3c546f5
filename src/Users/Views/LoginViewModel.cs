/*
 * Backs the login screen by prefilling the email and password from stored credentials. Its command
 * validates them into value objects, runs the login service and moves to the galleries page on
 * success. Domain errors are shown through the notifier, and IsBusy is set for the duration of the
 * attempt.
 */
using galtatix.Shared.Domain.Exceptions;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Shared.Infrastructure.Xamarin.Resources;
using galtatix.Shared.Views;
using galtatix.Users.Domain.Entities;
using galtatix.Users.Domain.Interfaces;
using galtatix.Users.Domain.ValueObjects;
using galtatix.Users.Services.Login;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace galtatix.Users.Views
{
    public class LoginViewModel : BaseViewModel
    {
        private readonly INavigator _navigator;
        private readonly INotifier _notifier;
        private readonly LoginService _service;

        public ICommand LoginCommand { get; }

        public LoginViewModel(INavigator navigator, INotifier notifier,
                              ICredentialsRepository repository, LoginService service)
        {
            _navigator = navigator;
            _notifier = notifier;
            _service = service;
            LoginCommand = new Command(OnLoginClicked);

            // The stored credentials are read by blocking on the task. The backing fields are then
            // set directly, so no change notification is raised during construction.
            Task<Credentials> credentials = repository.Read();
            _email = credentials.Result.Email;
            _password = credentials.Result.Password;
        }

        private async void OnLoginClicked(object obj)
        {
            try
            {
                IsBusy = true;
                // Building Email and Password here runs their validation, so invalid input throws
                // before any request is made.
                await _service.Execute(new Email(_email), new Password(_password));
                await _navigator.Go(Route.Galleries);
            }
            catch (DomainException exception)
            {
                _notifier.Info(exception.Message);
            }
            finally
            {
                // Resetting in finally clears the busy state after success and failure alike.
                IsBusy = false;
            }
        }

        #region properties

        private string _email;
        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        private string _password;
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        #endregion
    }
}
