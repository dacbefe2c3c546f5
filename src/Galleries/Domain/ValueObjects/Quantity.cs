/*
 * Non-negative count of subjects in a gallery, compared by its Value alone and rendered in a short
 * readable form. The constructor rejects negative numbers with InvalidArgumentException and
 * accepts zero.
 */
using galtatix.Shared.Domain.Exceptions;
using galtatix.Shared.Domain.ValueObjects;
using galtatix.Shared.Infrastructure.Xamarin.Resources;
using System.Collections.Generic;

namespace galtatix.Galleries.Domain.ValueObjects
{
    public sealed class Quantity : ValueObject
    {
        public int Value { get; private set; }

        public Quantity(int value)
        {
            EnsureIsValidOrFail(value);
            Value = value;
        }

        protected override IEnumerable<object> GetEqualityComponents()
        {
            yield return Value;
        }

        private static void EnsureIsValidOrFail(int input)
        {
            if (input < 0)
            {
                throw new InvalidArgumentException(AppResources.VO_ErrorQuantityMoreThan0);
            }
        }

        public override string ToString()
        {
            return CalculateNumberOfSubjectsReadable();
        }

        /// <summary>
        /// The thresholds pick the unit: 999 stays "999", 1500 becomes 1.5 and prints "1.5k", 12345
        /// prints "12.3k", and 2000000 prints "2m"; k and m are literal characters in the format,
        /// and the decimal separator follows the current culture.
        /// </summary>
        private string CalculateNumberOfSubjectsReadable()
        {
            return Value switch
            {
                _ when Value < 1000 => $"{Value}",
                _ when Value < 1000000 => (Value / 1000.0).ToString("0.#k"),
                _ => (Value / 1000000.0).ToString("0.#m")
            };
        }
    }
}
