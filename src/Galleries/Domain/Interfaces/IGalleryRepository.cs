/*
 * Local store of the last loaded galleries; in the cache implementation Save replaces the list and
 * OfId returns null for unknown ids.
 */
using galtatix.Galleries.Domain.Entities;
using System;
using System.Collections.Generic;

namespace galtatix.Galleries.Domain.Interfaces
{
    public interface IGalleryRepository
    {
        void Save(IEnumerable<Gallery> galleries);
        IEnumerable<Gallery> GetAll();
        Gallery OfId(Guid id);
    }
}
