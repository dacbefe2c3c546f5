using System.Collections.Generic;
using System.Linq;

namespace galtatix.Shared.Domain.ValueObjects
{
    /// <summary>
    /// Base of the objects compared by value: two of the same type are equal when their equality
    /// components are equal, in order.
    /// </summary>
    public abstract class ValueObject
    {
        protected abstract IEnumerable<object> GetEqualityComponents();

        public override bool Equals(object obj)
        {
            return obj is ValueObject other
                   && other.GetType() == GetType()
                   && GetEqualityComponents().SequenceEqual(other.GetEqualityComponents());
        }

        public override int GetHashCode()
        {
            return GetEqualityComponents()
                .Aggregate(17, (hash, component) => hash * 31 + (component?.GetHashCode() ?? 0));
        }
    }
}
