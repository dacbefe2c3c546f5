namespace galtatix.Users.Infrastructure.Rest.Contracts;

/// <summary>
/// A pair of JWTs, "access" and "refresh": the answer of a refresh, and the tokens of a login.
/// </summary>
public sealed record RefreshTokenResponse(
    string Access,
    string Refresh
    );
