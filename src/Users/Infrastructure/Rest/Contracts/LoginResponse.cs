namespace galtatix.Users.Infrastructure.Rest.Contracts;

/// <summary>
/// Answer of a successful login: "tokens" holds the "access" and "refresh" JWTs.
/// </summary>
public sealed record LoginResponse(
    RefreshTokenResponse Tokens
    );
