/*
 * Supplies the current time in UTC, which the token expiry checks use through IClock.
 */
using System;
using galtatix.Shared.Domain.Interfaces;

namespace galtatix.Shared.Infrastructure.Xamarin.Forms
{
    public class MobileClock : IClock
    {
        public DateTime Now() => DateTime.UtcNow;
    }
}
