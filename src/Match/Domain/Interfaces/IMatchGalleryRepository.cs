/*
 * Holds a single MatchGallery: Save stores it and Restore returns it later.
 */
using galtatix.Match.Domain.Entities;

namespace galtatix.Match.Domain.Interfaces
{
    public interface IMatchGalleryRepository
    {
        void Save(MatchGallery matchGallery);
        MatchGallery Restore();
    }
}
