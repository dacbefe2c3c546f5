/*
 * Common base for the domain errors, so callers can catch all of them through one type.
 */
using System;

namespace galtatix.Shared.Domain.Exceptions
{
    public class DomainException : Exception
    {
        public DomainException() : base()
        {
        }

        public DomainException(string message) : base(message)
        {
        }
    }
}
