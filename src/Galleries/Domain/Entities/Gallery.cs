/*
 * Gallery entity built from the remote gallery list; every property has a private setter and is
 * set only in the constructor.
 */
using galtatix.Galleries.Domain.ValueObjects;
using System;

namespace galtatix.Galleries.Domain.Entities
{
    public sealed class Gallery
    {
        public Guid Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public Quantity NumberOfSubjects { get; private set; }
        /// <summary>
        /// Computed from the token's permissions when the gallery is built; the galleries view
        /// ignores taps on galleries where it is false.
        /// </summary>
        public bool HasAccess { get; private set; }

        public Gallery(Guid id, string name, string description, Quantity numberOfSubjects, bool hasAccess)
        {
            Id = id;
            Name = name;
            Description = description;
            NumberOfSubjects = numberOfSubjects;
            HasAccess = hasAccess;
        }
    }
}
