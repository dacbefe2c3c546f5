/*
 * Checks the domain rules of the value objects and token helpers, with each test pinning a
 * boundary or message that a change must keep. Quantity, Email and Password get inputs just inside
 * and just outside their limits. Token, Resources and JwtDecoder are checked on expiry, permission
 * lookup and claim reading, using JWTs built locally by the Jwt helper.
 */
using System;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using galtatix.Galleries.Domain.ValueObjects;
using galtatix.Shared.Domain.Entities;
using galtatix.Shared.Domain.Exceptions;
using galtatix.Users.Domain.ValueObjects;
using galtatix.Users.Infrastructure.Token;
using Xunit;

namespace galtatix.Tests
{
    public class DomainRulesTests
    {
        [Theory]
        [InlineData(999, "999")]
        [InlineData(1500, "1.5k")]
        [InlineData(2000, "2k")]
        [InlineData(2345678, "2.3m")]
        public void QuantityShowsTheShortForm(int value, string shown)
        {
            // The invariant culture fixes the decimal point, so 1500 shows as 1.5k on any machine;
            // 2000 shows as 2k with no trailing .0.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal(shown, new Quantity(value).ToString());
        }

        [Fact]
        public void QuantityRefusesANegativeCount()
        {
            var error = Assert.Throws<InvalidArgumentException>(() => new Quantity(-1));
            Assert.Equal("The quantity must be greater than 0", error.Message);
        }

        [Theory]
        [InlineData(" ", "The email cannot be null or empty")]
        [InlineData("ana.example.com", "The email {0} is not well formed")]
        [InlineData("@example.com", "The email {0} is not well formed")]
        public void EmailRefusesEmptyAndMalformedInput(string input, string message)
        {
            Assert.Equal(message, Assert.Throws<InvalidArgumentException>(() => new Email(input)).Message);
        }

        [Fact]
        public void EmailAllowsAtMost150CharactersOnceTrimmed()
        {
            // 148 letters plus "@b" make 150 characters once the outer spaces are trimmed, and
            // that email is accepted with Value keeping the spaces. One more letter gives 151 and
            // is refused.
            string local = new string('a', 148);
            Assert.Equal($" {local}@b ", new Email($" {local}@b ").Value);
            Assert.Equal("The email contains to many characters ({0})",
                Assert.Throws<InvalidArgumentException>(() => new Email($"{local}a@b")).Message);
        }

        [Theory]
        [InlineData("abcdefg1")]
        [InlineData("ABCDEFG1")]
        [InlineData("Abcdefgh")]
        [InlineData("Abcdef1")]
        public void PasswordNeedsEightCharactersWithADigitALowerAndAnUpperLetter(string input)
        {
            // Each input breaks exactly one rule: no upper letter, no lower letter, no digit, or
            // only seven characters.
            Assert.Throws<InvalidArgumentException>(() => new Password(input));
        }

        [Fact]
        public void PasswordAllowsAtMost100Characters()
        {
            // "Ab1" plus 97 letters is exactly 100 characters and is accepted; 98 letters make 101
            // and are refused.
            Assert.NotNull(new Password("Ab1" + new string('x', 97)));
            Assert.Throws<InvalidArgumentException>(() => new Password("Ab1" + new string('x', 98)));
        }

        [Fact]
        public void TokenExpiresOnlyAfterItsExpiry()
        {
            var expiry = new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc);
            var token = new Token("jwt", expiry);

            // A token still counts as valid at the very instant of its expiry and as expired one
            // tick later.
            Assert.False(token.IsExpired(expiry));
            Assert.True(token.IsExpired(expiry.AddTicks(1)));
        }

        [Fact]
        public void ResourcesGiveMatchPermissionByTheFirstEntryOfTheGallery()
        {
            Guid matching = Guid.NewGuid(), readOnly = Guid.NewGuid();
            // The read-only gallery is listed twice and its second entry grants match, yet the
            // first entry decides, so the lookup answers false.
            var resources = Resources.FromResources(new[]
            {
                new Resource(matching, new Permission(true, false, true)),
                new Resource(readOnly, new Permission(true, true, false)),
                new Resource(readOnly, new Permission(true, true, true))
            });

            Assert.True(resources.HasMatchPermission(matching));
            Assert.False(resources.HasMatchPermission(readOnly));
            Assert.False(resources.HasMatchPermission(Guid.NewGuid()));
            Assert.False(Resources.Empty().HasMatchPermission(matching));
        }

        [Fact]
        public void JwtDecoderReadsTheExpiryAndTheResourcesClaim()
        {
            var gallery = Guid.NewGuid();
            var expiry = new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc);
            // The expiry has whole seconds because a JWT's exp keeps only seconds, so the decoded
            // expiry can equal it exactly.
            string jwt = Jwt(expiry, $"[{{\"id\":\"{gallery}\",\"permission\":{{\"read\":true,\"write\":false,\"match\":true}}}}]");

            Assert.Equal(expiry, JwtDecoder.GetToken(jwt).Expiry);
            var resource = Assert.Single(JwtDecoder.GetResources(jwt).Value);
            Assert.Equal(new Resource(gallery, new Permission(true, false, true)), resource);
            // A resources claim holding JSON null gives an empty list instead of failing.
            Assert.Empty(JwtDecoder.GetResources(Jwt(expiry, "null")).Value);
        }

        private static string Jwt(DateTime expiry, string resources) =>
            new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(
                claims: new[] { new Claim("resources", resources) }, expires: expiry));
    }
}
