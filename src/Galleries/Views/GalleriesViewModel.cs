/*
 * Backs the galleries page: the load command fetches galleries through the service and replaces
 * the observable list, and the tap command opens the match page for a gallery the user may access.
 * IsBusy marks a load in progress and is cleared in the finally block whatever the outcome.
 * Expired sessions and failed token refreshes show a message and send the user to login, while
 * other domain errors only show the message.
 */
using galtatix.Galleries.Domain.Entities;
using galtatix.Galleries.Services;
using galtatix.Shared.Domain.Exceptions;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Shared.Views;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace galtatix.Galleries.Views
{
    public class GalleriesViewModel : BaseViewModel
    {
        public ICommand LoadGalleriesCommand { get; }
        public ICommand GalleryTapped { get; }
        public ObservableCollection<Gallery> Galleries { get; } = new ObservableCollection<Gallery>();

        private readonly GetAllGalleriesService _service;
        private readonly INotifier _notifier;
        private readonly INavigator _navigator;

        public GalleriesViewModel(GetAllGalleriesService service, INotifier notifier, INavigator navigator)
        {
            _service = service;
            _notifier = notifier;
            _navigator = navigator;
            LoadGalleriesCommand = new Command(ExecuteLoadGalleriesCommand);
            GalleryTapped = new Command<Gallery>(OnGallerySelected);
        }

        private async void ExecuteLoadGalleriesCommand()
        {
            IsBusy = true;

            try
            {
                var galleries = await _service.Execute();
                // The list is cleared only after the fetch succeeds, so on an error the galleries
                // already shown stay.
                Galleries.Clear();
                galleries.ForEach(gallery => Galleries.Add(gallery));
            }
            catch (SessionExpiredException ex)
            {
                _notifier.Info(ex.Message);
                await _navigator.Go(Route.Login);
            }
            catch (CannotRefreshTokenException ex)
            {
                _notifier.Info(ex.Message);
                await _navigator.Go(Route.Login);
            }
            catch (DomainException ex)
            {
                _notifier.Info(ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Only sets IsBusy; it does not start a load itself.
        /// </summary>
        public void OnAppearing()
        {
            IsBusy = true;
        }

        private async void OnGallerySelected(Gallery gallery)
        {
            // Taps on a null item or on a gallery without match permission do nothing.
            if (gallery is null || !gallery.HasAccess)
            {
                return;
            }

            // The id is passed as the GalleryId string argument of the match route.
            await _navigator.GoWithArguments(Route.Match, "GalleryId", gallery.Id.ToString());
        }
    }
}
