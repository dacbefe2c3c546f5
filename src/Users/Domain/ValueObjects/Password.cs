/*
 * Wraps a password and rejects on construction any value that is null, longer than 100 characters,
 * or lacks the required mix of characters. Equality rests on the stored text.
 */
using galtatix.Shared.Domain.Exceptions;
using galtatix.Shared.Domain.ValueObjects;
using galtatix.Shared.Infrastructure.Xamarin.Resources;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace galtatix.Users.Domain.ValueObjects
{
    public sealed class Password : ValueObject
    {
        public string Value { get; private set; }

        public Password(string value)
        {
            EnsureIsValidOrFail(value);
            Value = value;
        }

        private static void EnsureIsValidOrFail(string password)
        {
            // The lookaheads require a digit, a lowercase letter and an uppercase letter, plus at
            // least eight characters. "Abcdefg1" passes, while "abcdefg1" fails for want of a
            // capital.
            string regex = "(?=.*\\d)(?=.*[a-z])(?=.*[A-Z]).{8,}";
            if (password is null || !Regex.IsMatch(password, regex) || password.Length > 100)
            {
                throw new InvalidArgumentException(AppResources.VO_PasswordIncorrectFormat);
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
