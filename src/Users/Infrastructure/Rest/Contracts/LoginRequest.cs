namespace galtatix.Users.Infrastructure.Rest.Contracts;

/// <summary>
/// Body of the login call: "email" and "password".
/// </summary>
public sealed record LoginRequest(
    string Email,
    string Password
    );
