/*
 * Keeps one MatchGallery in memory. Save replaces whatever was stored before, and Restore returns
 * the latest save, or null if nothing has been saved yet.
 */
using galtatix.Match.Domain.Entities;
using galtatix.Match.Domain.Interfaces;

namespace galtatix.Match.Infrastructure.Repository
{
    public class CacheMatchGalleryRepository : IMatchGalleryRepository
    {
        private MatchGallery _match;

        public void Save(MatchGallery match)
        {
            _match = match;
        }

        public MatchGallery Restore()
        {
            return _match;
        }
    }
}
