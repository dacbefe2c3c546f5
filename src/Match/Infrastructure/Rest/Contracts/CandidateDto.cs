/*
 * Wire form of one candidate in a match response, copied field by field onto the domain Candidate.
 */
using System.Text.Json.Serialization;

namespace galtatix.Match.Infrastructure.Rest.Contracts;

/// <summary>
/// Profile is read from the JSON key image.
/// </summary>
public sealed record CandidateDto(
    [property: JsonPropertyName("nationalId")]
    string NationalId,
    [property: JsonPropertyName("firstName")]
    string FirstName,
    [property: JsonPropertyName("lastName")]
    string LastName,
    [property: JsonPropertyName("image")]
    string Profile,
    [property: JsonPropertyName("matchScore")]
    float MatchScore
    );
