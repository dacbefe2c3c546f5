/*
 * Supplies the current time; RestBiometricGalleries passes it on to BaseRestService.
 */
using System;

namespace galtatix.Shared.Domain.Interfaces
{
    public interface IClock
    {
        DateTime Now();
    }
}
