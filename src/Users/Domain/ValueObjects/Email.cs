/*
 * Wraps an email address and checks on construction that it is not blank, is at most 150
 * characters once trimmed, and has the shape something@something. Equality rests on the stored
 * text alone.
 */
using System.Text.RegularExpressions;
using galtatix.Shared.Domain.ValueObjects;
using System.Collections.Generic;
using galtatix.Shared.Domain.Exceptions;
using galtatix.Shared.Infrastructure.Xamarin.Resources;

namespace galtatix.Users.Domain.ValueObjects
{
    public sealed class Email : ValueObject
    {
        public string Value { get; private set; }

        public Email(string value)
        {
            EnsureIsValidOrFail(value);
            Value = value;
        }

        /// <summary>
        /// Checks run on a trimmed copy, but Value keeps the input as given, so " a@b " passes and
        /// is stored with its spaces.
        /// </summary>
        private static void EnsureIsValidOrFail(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                throw new InvalidArgumentException(AppResources.VO_EmailCannotBeEmpty);
            }
            string email = input.Trim();
            if (email.Length > 150)
            {
                throw new InvalidArgumentException(AppResources.VO_EmailTooLong);
            }

            // Needs at least one character on each side of an @: "a@b" matches, while "@b" and
            // "a@" do not.
            string regex = "^(.+)@(.+)$";
            if (!Regex.IsMatch(email, regex))
            {
                throw new InvalidArgumentException(AppResources.VO_EmailIncorrectFormat);
            }
        }

        protected override IEnumerable<object> GetEqualityComponents()
        {
            yield return Value;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
