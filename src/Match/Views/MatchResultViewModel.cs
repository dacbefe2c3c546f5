using System.Collections.ObjectModel;
using System.Windows.Input;

using galtatix.Match.Domain.Entities;
using galtatix.Match.Domain.Interfaces;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Shared.Views;

using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace galtatix.Match.Views
{
    /// <summary>
    /// Page/ViewModel to show the match results.
    /// </summary>
    public class MatchResultViewModel : BaseViewModel
    {
        private readonly IMatchGalleryRepository _galleryRepository;
        private readonly INavigator _navigation;

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchResultViewModel" /> class.
        /// </summary>
        public MatchResultViewModel(IMatchGalleryRepository galleryRepository, INavigator navigation)
        {
            _galleryRepository = galleryRepository;
            _navigation = navigation;

            CloseCommand = new Command(OnClose);
            LoadCandidatesCommand = new Command(ExecuteLoadCandidatesCommand);
        }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        public ICommand CloseCommand { get; }

        /// <summary>
        /// Gets the load candidates command.
        /// </summary>
        public ICommand LoadCandidatesCommand { get; }

        /// <summary>
        /// List of candidates.
        /// </summary>
        public ObservableCollection<Candidate> Candidates { get; } = new ObservableCollection<Candidate>();

        /// <summary>
        /// triggered when close the page.
        /// </summary>
        private async void OnClose()
        {
            await _navigation.Go(Route.Backwards);
        }

        private void ExecuteLoadCandidatesCommand(object obj)
        {
            // Set before the collection is touched so the page shows its busy state while the
            // cache is read.
            IsBusy = true;
            Candidates.Clear();

            // Reads whatever the last match request stored; null when no match has run yet, and
            // the list then stays empty.
            MatchGallery match = _galleryRepository.Restore();

            if (match != null)
            {
                // Copies item by item because Candidates is a get-only collection the view binds
                // to and cannot be swapped out.
                match.Candidates.ForEach(c => { Candidates.Add(c); });
            }

            IsBusy = false;
        }

        /// <summary>
        /// Only raises the busy flag; the candidates are filled by LoadCandidatesCommand, which
        /// clears the flag when it finishes.
        /// </summary>
        public void OnAppearing()
        {
            IsBusy = true;
        }
    }
}
