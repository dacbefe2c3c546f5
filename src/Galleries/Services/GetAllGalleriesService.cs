/*
 * Loads galleries from the remote source and caches them, so later lookups by id find them without
 * another request.
 */
using galtatix.Galleries.Domain.Entities;
using galtatix.Galleries.Domain.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace galtatix.Galleries.Services
{
    public class GetAllGalleriesService
    {
        private readonly IGalleryRepository _repo;
        private readonly IBiometricGalleries _remote;

        public GetAllGalleriesService(IGalleryRepository repo, IBiometricGalleries remote)
        {
            _repo = repo;
            _remote = remote;
        }

        public async Task<IEnumerable<Gallery>> Execute()
        {
            // ToList runs the lazy remote mapping once, so the cache and the caller hold the same
            // Gallery objects; if the fetch throws, the cache keeps its previous content.
            var galleries = (await _remote.GetAll()).ToList();
            _repo.Save(galleries);
            return galleries;
        }
    }
}
