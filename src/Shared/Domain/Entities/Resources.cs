/*
 * Wraps a sequence of Resource entries, built through the two factory methods, and answers whether
 * a given gallery grants match access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galtatix.Shared.Domain.ValueObjects;

namespace galtatix.Shared.Domain.Entities
{
    public class Resources : ValueObject
    {
        public IEnumerable<Resource> Value { get; private set; }

        private Resources(IEnumerable<Resource> value) => Value = value;

        public static Resources FromResources(IEnumerable<Resource> resources) => new(resources);

        public static Resources Empty() => new(new List<Resource>());

        public bool HasMatchPermission(Guid galleryId)
        {
            // Only the first entry with the given Id is consulted, so a later duplicate cannot
            // change the answer. No matching entry, or an empty set, yields false.
            var result = Value.FirstOrDefault(r => r.Id == galleryId);
            return result is not null && result.Permission.Match;
        }

        protected override IEnumerable<object> GetEqualityComponents()
        {
            yield return Value;
        }
    }
}
