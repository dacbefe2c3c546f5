namespace galtatix.Users.Domain.Entities;

/// <summary>
/// The email and password that the user signs in with, as typed and as stored on the device.
/// </summary>
public sealed record Credentials(
    string Email,
    string Password
);
