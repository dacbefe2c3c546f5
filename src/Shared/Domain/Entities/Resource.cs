/*
 * Pairs a resource identifier with its Permission as a value object, so two resources are equal
 * only when both the Guid and every permission flag match.
 */
using System;
using System.Collections.Generic;
using galtatix.Shared.Domain.ValueObjects;

namespace galtatix.Shared.Domain.Entities
{
    public sealed class Resource : ValueObject
    {
        public Guid Id { get; private set; }
        public Permission Permission { get; private set; }

        public Resource(Guid id, Permission permission)
        {
            Id = id;
            Permission = permission;
        }

        protected override IEnumerable<object> GetEqualityComponents()
        {
            yield return Id;
            yield return Permission;
        }
    }
}
