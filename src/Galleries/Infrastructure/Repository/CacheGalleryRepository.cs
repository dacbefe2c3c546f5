/*
 * Holds the last saved gallery sequence in a field that starts as an empty list.
 */
using galtatix.Galleries.Domain.Entities;
using galtatix.Galleries.Domain.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace galtatix.Galleries.Infrastructure.Repository
{
    public class CacheGalleryRepository : IGalleryRepository
    {
        private IEnumerable<Gallery> _store = new List<Gallery>();

        /// <summary>
        /// Stores the given reference without copying it, so a lazy query passed here would run
        /// again, producing new Gallery objects, on each GetAll or OfId.
        /// </summary>
        public void Save(IEnumerable<Gallery> galleries) => _store = galleries;

        public IEnumerable<Gallery> GetAll() => _store;

        /// <summary>
        /// Linear search that returns null when no gallery has the id, including before the first
        /// Save.
        /// </summary>
        public Gallery OfId(Guid id) => _store.FirstOrDefault(a => a.Id == id);
    }
}
