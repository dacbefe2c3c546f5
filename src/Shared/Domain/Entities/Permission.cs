/*
 * Represents a set of three independent access flags as a value object. Two instances with the
 * same Read, Write and Match values are equal, because ValueObject compares the equality
 * components below.
 */
using galtatix.Shared.Domain.ValueObjects;
using System.Collections.Generic;

namespace galtatix.Shared.Domain.Entities
{
    public sealed class Permission : ValueObject
    {
        public bool Read { get; private set; }
        public bool Write { get; private set; }
        public bool Match { get; private set; }

        public Permission(bool read, bool write, bool match)
        {
            Read = read;
            Write = write;
            Match = match;
        }

        protected override IEnumerable<object> GetEqualityComponents()
        {
            yield return Read;
            yield return Write;
            yield return Match;
        }

        /// <summary>
        /// Produces text such as Read:True,Write:False,Match:True.
        /// </summary>
        public override string ToString() => $"{nameof(Read)}:{Read},{nameof(Write)}:{Write},{nameof(Match)}:{Match}"; 
    }
}
