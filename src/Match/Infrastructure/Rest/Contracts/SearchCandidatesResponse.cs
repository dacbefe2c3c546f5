/*
 * Wraps the candidate list returned by a match search.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace galtatix.Match.Infrastructure.Rest.Contracts;

public sealed record SearchCandidatesResponse(
    IEnumerable<CandidateDto> Candidates
)
{
    /// <summary>
    /// Declaring this property replaces the generated one, so the JSON name can be set; it starts
    /// from the constructor argument.
    /// </summary>
    [JsonPropertyName("candidates")]
    public IEnumerable<CandidateDto> Candidates { get; set; } = Candidates;
}
