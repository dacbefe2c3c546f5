/*
 * Checks the infrastructure rules on their own, away from the app's screens: a recording HTTP
 * client and a fixed clock are handed to the REST galleries and matcher, and the tests then assert
 * both the exception raised and the exact call that went out. Converters and the JSON serializer
 * are called directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using galtatix.Galleries.Infrastructure.Rest;
using galtatix.Match.Domain.Exceptions;
using galtatix.Match.Infrastructure.Rest;
using galtatix.Shared.Domain.Entities;
using galtatix.Shared.Domain.Exceptions;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Shared.Infrastructure.Repository;
using galtatix.Shared.Infrastructure.Xamarin.Converters;
using galtatix.Shared.Utils;
using Xunit;

namespace galtatix.Tests
{
    public class InfrastructureRulesTests
    {
        /// <summary>
        /// Answers every call with one response and keeps what was sent: path, token and body.
        /// </summary>
        private sealed class FakeHttpClient : IHttpClient
        {
            public Response Answer { get; set; }
            /// <summary>
            /// Records each call in order, so a test can assert with Assert.Single that exactly one
            /// request left and compare its path, token and body.
            /// </summary>
            public List<(string Path, string Token, string Body)> Sent { get; } = new();

            public Task<Response> Get(string uriPath, string token) => Send(uriPath, token, null);
            /// <summary>
            /// The tokenless overload records a null token, which is what the refresh assertion
            /// below expects.
            /// </summary>
            public Task<Response> Post(string uriPath, string request) => Send(uriPath, null, request);
            public Task<Response> Post(string uriPath, string token, string request) => Send(uriPath, token, request);

            private Task<Response> Send(string path, string token, string body)
            {
                Sent.Add((path, token, body));
                return Task.FromResult(Answer);
            }
        }

        /// <summary>
        /// Read once, so the clock and the token expiries all measure from the same instant, and
        /// whether a token has expired does not depend on timing.
        /// </summary>
        private static readonly DateTime Now = DateTime.UtcNow;

        private static InMemoryTokenRepository Tokens(DateTime accessExpiry)
        {
            var tokens = new InMemoryTokenRepository();
            // The refresh token stays valid for an hour, so only the access token's expiry changes
            // from test to test.
            tokens.Save(new Token("access", accessExpiry), new Token("refresh", Now.AddHours(1)));
            return tokens;
        }

        private sealed class FixedClock : IClock
        {
            public DateTime Now() => InfrastructureRulesTests.Now;
        }

        [Fact]
        public async Task ARefusedRenewalFailsBeforeTheCallIsSent()
        {
            var client = new FakeHttpClient { Answer = Response.Error(401) };
            // With the access token one second past the fixed clock, the galleries must renew it
            // before asking for anything.
            var galleries = new RestBiometricGalleries(client, Tokens(Now.AddSeconds(-1)), new FixedClock());

            await Assert.ThrowsAsync<CannotRefreshTokenException>(galleries.GetAll);
            // The refresh posts the refresh token as the body with no bearer token, and the single
            // recorded call shows that GetAll is never sent after the 401.
            Assert.Equal(("api/auth/refresh-token", (string)null, "refresh"), Assert.Single(client.Sent));
        }

        [Fact]
        public async Task TheMatcherPostsThePhotoToTheGalleryAndTakesAnyFailureForNoFace()
        {
            var gallery = Guid.NewGuid();
            var client = new FakeHttpClient { Answer = Response.Error(403) };
            // The test expects the search to go straight out with the access token, so an expiry
            // equal to the clock is not treated as expired.
            var matcher = new RestBiometricMatcher(client, Tokens(Now), new FixedClock());

            // A 403, and not only a 401, becomes NotFaceDetectedException.
            await Assert.ThrowsAsync<NotFaceDetectedException>(() => matcher.SearchCandidate(gallery, "cGhvdG8="));
            Assert.Equal(($"api/galleries/{gallery}/candidates/matches", "access", "{\"image\":\"cGhvdG8=\"}"),
                Assert.Single(client.Sent));
        }

        [Fact]
        public void ConvertersPassOverWhatTheyCannotRead()
        {
            var not = new BooleanToNotBooleanConverter();
            // A string that parses as a bool is negated like a bool, while a null or an
            // unparseable "yes" gives null and not an exception.
            Assert.Equal(false, not.Convert("True", typeof(bool), null, CultureInfo.InvariantCulture));
            Assert.Equal(true, not.ConvertBack(false, typeof(bool), null, CultureInfo.InvariantCulture));
            Assert.Null(not.Convert(null, typeof(bool), null, CultureInfo.InvariantCulture));
            Assert.Null(not.ConvertBack("yes", typeof(bool), null, CultureInfo.InvariantCulture));

            // Sets the thread culture as well as the argument, so the decimal separator is a dot
            // whichever culture the converter reads.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var score = new FloatToNormalizedScoreConverter();
            // 0.8734 times 100 is 87.34, which is shown with one decimal as "87.3"; a double of
            // the same value is not read and gives null.
            Assert.Equal("87.3", score.Convert(0.8734f, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Null(score.Convert(0.8734d, typeof(string), null, CultureInfo.InvariantCulture));

            Assert.Null(new ImageToBase64StringConverter().Convert(null, typeof(object), null, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void JsonNullCannotBeDeserialized()
        {
            // The literal "null" would deserialize to a null reference, and the serializer throws
            // instead of returning it.
            Assert.Throws<JsonCannotBeDeserializedException>(() => JsonCustomSerializer.Deserialize<Response>("null"));
        }
    }
}
