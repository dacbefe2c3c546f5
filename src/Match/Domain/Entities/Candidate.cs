/*
 * Holds one match result: a person's identity, profile value and score.
 */
namespace galtatix.Match.Domain.Entities;

public sealed record Candidate(
    string NationalId,
    string FirstName,
    string LastName,
    string Profile,
    float  MatchScore
);
