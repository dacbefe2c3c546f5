/*
 * Looks a gallery up in the local cache only, never the remote API, so it finds it only after
 * GetAllGalleriesService has loaded a list that contains it.
 */
using galtatix.Galleries.Domain.Entities;
using galtatix.Galleries.Domain.Interfaces;
using galtatix.Shared.Domain.Exceptions;
using System;

namespace galtatix.Galleries.Services
{
    public class GetGalleryByIdService
    {
        private readonly IGalleryRepository _repo;

        public GetGalleryByIdService(IGalleryRepository repo)
        {
            _repo = repo;
        }

        public Gallery Execute(Guid id)
        {
            var gallery = _repo.OfId(id);
            // A missing id throws InvalidArgumentException with no message instead of returning
            // null.
            if (gallery is null)
            {
                throw new InvalidArgumentException();
            }

            return gallery;
        }
    }
}
