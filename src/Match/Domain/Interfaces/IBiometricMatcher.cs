/*
 * Searches a gallery for candidates that match an image given as a string, and returns the
 * candidates found.
 */
using galtatix.Match.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace galtatix.Match.Domain.Interfaces
{
    public interface IBiometricMatcher
    {
        Task<IEnumerable<Candidate>> SearchCandidate(Guid galleryId, string image);
    }
}
