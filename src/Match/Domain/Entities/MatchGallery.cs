/*
 * Immutable record of one match request: its own id, the gallery searched, the submitted image,
 * and the candidates returned for it.
 */
using System;
using System.Collections.Generic;

namespace galtatix.Match.Domain.Entities
{
    public sealed class MatchGallery
    {
        public Guid Id { get; }
        public Guid Gallery { get; }
        public string Image { get; }
        public IEnumerable<Candidate> Candidates { get; }

        public MatchGallery(Guid id, Guid gallery, string image, IEnumerable<Candidate> candidates)
        {
            Id = id;
            Gallery = gallery;
            Image = image;
            Candidates = candidates;
        }
    }
}
