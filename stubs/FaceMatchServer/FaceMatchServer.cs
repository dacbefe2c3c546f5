// Face-matching service stand-in: a small working replacement for the service that the app calls
// (https://facematch.example:5000 in the app's container), serving the same routes and shapes on
// loopback from its data file (data.json: users with their gallery permissions, galleries with
// their subjects and photos). Matching is a plain stand-in for biometric matching: each subject's
// photo is scored by the share of equal bytes at equal places over the longer of the two photos.
// Options: --urls, --Data (the data file), --AccessTokenLifetime and --RefreshTokenLifetime
// (TimeSpan, 15 and 60 minutes by default).
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;

namespace FaceMatchServer
{
    public record Permission(bool Read, bool Write, bool Match);
    public record Resource(Guid Id, Permission Permission);
    public record User(string Email, string Password, List<Resource> Resources);
    public record Subject(string NationalId, string FirstName, string LastName, string Image);
    public record Gallery(Guid Id, string Name, string Description, List<Subject> Subjects);
    public record Data(List<User> Users, List<Gallery> Galleries);
    public record LoginRequest(string Email, string Password);
    public record SearchCandidatesRequest(string Image);

    public static class Server
    {
        public static void Main(string[] args) => Build(args).Run();

        public static WebApplication Build(string[] args)
        {
            var app = WebApplication.CreateBuilder(args).Build();
            var data = JsonSerializer.Deserialize<Data>(
                File.ReadAllText(app.Configuration["Data"] ?? Path.Combine(AppContext.BaseDirectory, "data.json")),
                new JsonSerializerOptions(JsonSerializerDefaults.Web));
            var tokens = new Tokens(
                app.Configuration.GetValue("AccessTokenLifetime", TimeSpan.FromMinutes(15)),
                app.Configuration.GetValue("RefreshTokenLifetime", TimeSpan.FromMinutes(60)));

            app.MapPost("api/auth/login", (LoginRequest login) =>
            {
                var user = data.Users.FirstOrDefault(u => u.Email == login.Email && u.Password == login.Password);
                return user is null ? Results.Unauthorized() : Results.Ok(new { tokens = tokens.Pair(user) });
            });

            app.MapPost("api/auth/refresh-token", async (HttpRequest request) =>
            {
                var email = tokens.Validate(await new StreamReader(request.Body).ReadToEndAsync(), Tokens.Refresh);
                var user = data.Users.FirstOrDefault(u => u.Email == email);
                return user is null ? Results.Unauthorized() : Results.Ok(tokens.Pair(user));
            });

            app.MapPost("api/auth/sign-out", () => Results.Ok());

            app.MapGet("api/galleries", (HttpRequest request) =>
                tokens.Caller(request, data) is null
                    ? Results.Unauthorized()
                    : Results.Ok(new
                    {
                        galleries = data.Galleries.Select(g => new
                        {
                            id = g.Id, name = g.Name, description = g.Description, numberOfSubjects = g.Subjects.Count
                        })
                    }));

            app.MapPost("api/galleries/{galleryId}/candidates/matches",
                (Guid galleryId, SearchCandidatesRequest search, HttpRequest request) =>
                {
                    var user = tokens.Caller(request, data);
                    if (user is null)
                    {
                        return Results.Unauthorized();
                    }
                    if (!user.Resources.Any(r => r.Id == galleryId && r.Permission.Match))
                    {
                        return Results.StatusCode(StatusCodes.Status403Forbidden);
                    }

                    var photo = new byte[search.Image?.Length ?? 0];
                    if (photo.Length == 0 || !Convert.TryFromBase64String(search.Image, photo, out int length))
                    {
                        return Results.UnprocessableEntity("No face was found in the photo.");
                    }
                    photo = photo[..length];

                    var candidates = data.Galleries.Single(g => g.Id == galleryId).Subjects
                        .Select(s => (Subject: s, Score: Score(photo, Convert.FromBase64String(s.Image))))
                        .Where(c => c.Score >= 0.5f)
                        .OrderByDescending(c => c.Score)
                        .Select(c => new
                        {
                            nationalId = c.Subject.NationalId, firstName = c.Subject.FirstName,
                            lastName = c.Subject.LastName, image = c.Subject.Image, matchScore = c.Score
                        });
                    return Results.Ok(new { candidates });
                });

            return app;
        }

        /// <summary>
        /// The share of equal bytes at equal places over the longer photo: 1 for the same photo.
        /// </summary>
        private static float Score(byte[] photo, byte[] subject)
        {
            int equal = photo.Zip(subject).Count(pair => pair.First == pair.Second);
            return (float)equal / Math.Max(photo.Length, subject.Length);
        }
    }

    /// <summary>
    /// JWTs signed with a key made at start: each carries exp and its use; the access token also
    /// carries the "resources" claim, the user's galleries and permissions as JSON text.
    /// </summary>
    internal sealed class Tokens
    {
        public const string Access = "access";
        public const string Refresh = "refresh";

        private readonly SymmetricSecurityKey _key = new(RandomNumberGenerator.GetBytes(32));
        private readonly JwtSecurityTokenHandler _handler = new() { MapInboundClaims = false };
        private readonly TimeSpan _accessLifetime;
        private readonly TimeSpan _refreshLifetime;

        public Tokens(TimeSpan accessLifetime, TimeSpan refreshLifetime)
        {
            _accessLifetime = accessLifetime;
            _refreshLifetime = refreshLifetime;
        }

        public object Pair(User user) => new
        {
            access = Create(user, Access, _accessLifetime,
                new Claim("resources", JsonSerializer.Serialize(user.Resources, JsonSerializerOptions.Web))),
            refresh = Create(user, Refresh, _refreshLifetime)
        };

        private string Create(User user, string use, TimeSpan lifetime, params Claim[] claims)
        {
            var token = new JwtSecurityToken(
                claims: claims.Append(new Claim("sub", user.Email)).Append(new Claim("use", use)),
                expires: DateTime.UtcNow + lifetime,
                signingCredentials: new SigningCredentials(_key, SecurityAlgorithms.HmacSha256));
            return _handler.WriteToken(token);
        }

        /// <summary>
        /// The email of a valid, unexpired token of that use; null for anything else.
        /// </summary>
        public string Validate(string jwt, string use)
        {
            try
            {
                var principal = _handler.ValidateToken(jwt, new TokenValidationParameters
                {
                    IssuerSigningKey = _key,
                    ValidateIssuer = false,
                    ValidateAudience = false,
                    ClockSkew = TimeSpan.Zero
                }, out _);
                return principal.FindFirst("use")?.Value == use ? principal.FindFirst("sub")?.Value : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The user whose valid access token the request carries as Bearer, or null.
        /// </summary>
        public User Caller(HttpRequest request, Data data)
        {
            string header = request.Headers.Authorization.ToString();
            string email = header.StartsWith("Bearer ") ? Validate(header["Bearer ".Length..], Access) : null;
            return data.Users.FirstOrDefault(u => email != null && u.Email == email);
        }
    }
}
