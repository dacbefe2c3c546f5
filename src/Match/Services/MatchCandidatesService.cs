/*
 * Runs one biometric search of a gallery for an image and stores the result as a MatchGallery in
 * the repository. If the search throws, nothing is saved and the previously stored result stays.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using galtatix.Match.Domain.Entities;
using galtatix.Match.Domain.Interfaces;

namespace galtatix.Match.Services
{
    public class MatchCandidatesService
    {
        private readonly IMatchGalleryRepository _repo;
        private readonly IBiometricMatcher _remote;

        public MatchCandidatesService(IMatchGalleryRepository repo, IBiometricMatcher remote)
        {
            _repo = repo;
            _remote = remote;
        }

        public async Task Execute(Guid id, Guid galleryId, string image)
        {
            // ToList runs the returned sequence once, so the stored entity holds a fixed list
            // rather than a lazy query.
            var candidates = (await _remote.SearchCandidate(galleryId, image)).ToList();
            _repo.Save(new MatchGallery(id, galleryId, image, candidates));
        }
    }
}
