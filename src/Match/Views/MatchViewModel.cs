/*
 * View model for starting a match against one gallery. Navigation sets GalleryId, and its setter
 * loads the gallery's name, description and subject count into bindable properties.
 * SearchImageCommand gets a photo from the camera or the library, runs the candidate search with
 * the current GalleryId, and then navigates to the result route. IsBusy is raised during both
 * operations and cleared in finally blocks, and errors are shown through the notifier.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using galtatix.Galleries.Domain.Entities;
using galtatix.Galleries.Services;
using galtatix.Match.Domain.Interfaces;
using galtatix.Match.Services;
using galtatix.Shared.Domain.Exceptions;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Shared.Views;
using galtatix.Shared.Infrastructure.Xamarin.Resources;

using Xamarin.Forms;

namespace galtatix.Match.Views
{
    /// <summary>
    /// Page/Viewmodel to create a match image request.
    /// </summary>
    [QueryProperty(nameof(GalleryId), nameof(GalleryId))]
    public class MatchViewModel : BaseViewModel
    {
        public readonly ICommand SearchImageCommand;
        private readonly GetGalleryByIdService _galleries;
        private readonly MatchCandidatesService _match;
        private readonly IMedia _media;
        private readonly INotifier _notifier;
        private readonly INavigator _navigator;
        /// <summary>
        /// Defaults are empty strings, so bindings show blank text before any gallery is loaded.
        /// </summary>
        private string _galleryId = string.Empty;
        private string _name = string.Empty;
        private string _description = string.Empty;
        private string _numberOfSubjects = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchViewModel" /> class.
        /// </summary>
        /// <param name="media">Media service.</param>
        /// <param name="navigator">The xamarin forms navigator.</param>
        /// <param name="galleries">The get galleries service.</param>
        /// <param name="match">The match candidate request.</param>
        /// <param name="notifier">The notifications service.</param>
        public MatchViewModel(GetGalleryByIdService galleries, MatchCandidatesService match, IMedia media, INotifier notifier, INavigator navigator)
        {
            Title = AppResources.Match_Title;
            _galleries = galleries;
            _match = match;
            _media = media;
            _notifier = notifier;
            _navigator = navigator;

            // The command parameter must convert to bool: true captures with the camera, false
            // picks from the library.
            SearchImageCommand = new Command<bool>(OnMatchClicked);
        }

        /// <summary>
        /// Triggered on capture image command.
        /// </summary>
        private async void OnMatchClicked(bool isCamera)
        {
            // Because the handler is async void, every exception is caught here and shown as a
            // message instead of escaping to the caller.
            try
            {
                IsBusy = true;
                await PerformMatchCandidates(isCamera);
            }
            catch (Exception ex)
            {
                _notifier.Info(ex.Message);
            }
            finally
            {
                // The finally block clears the busy flag even when the media call or the search
                // fails.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Perform the match candidates request.
        /// </summary>
        private async Task PerformMatchCandidates(bool isCamera)
        {
            // The media adapter returns null when no file was produced, and that case skips both
            // the search and the navigation.
            var image = isCamera ? await _media.CapturePhoto() : await _media.PickPhoto();

            if (image != null)
            {
                // A new Guid identifies this request. Guid.Parse throws FormatException while
                // GalleryId is still the empty default, and OnMatchClicked reports that error.
                await _match.Execute(Guid.NewGuid(), Guid.Parse(GalleryId), image);
                // Navigation happens only after Execute has saved the result, so the result page
                // can restore it.
                await _navigator.Go(Route.MatchResult);
            }
        }

        /// <summary>
        /// Make the load operation over the view properties.
        /// </summary>
        /// <param name="itemId">Item id used to fetch the profile item.</param>
        private async void LoadGallery(Guid itemId)
        {
            try
            {
                IsBusy = true;
                Gallery gallery = _galleries.Execute(itemId);
                Name = gallery.Name;
                Description = gallery.Description;
                NumberOfSubjects = gallery.NumberOfSubjects.ToString();
            }
            catch (InvalidArgumentException)
            {
                await _navigator.Go(Route.Login);
            }
            catch (DomainException ex)
            {
                // Other domain errors are reported, and the properties keep their previous values.
                _notifier.Info(ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public string NumberOfSubjects
        {
            get => _numberOfSubjects;
            set => SetProperty(ref _numberOfSubjects, value);
        }

        /// <summary>
        /// Gets or sets the gallery id.
        /// </summary>
        public string GalleryId
        {
            get => _galleryId;
            set
            {
                _galleryId = value;
                // Every assignment reloads the gallery. Guid.Parse runs outside LoadGallery's try
                // block, so a value that is not a Guid throws from the setter itself.
                LoadGallery(Guid.Parse(value));
            }
        }
    }
}
