/*
 * Request body carrying the image sent to search for matching candidates.
 */
using System.Text.Json.Serialization;

namespace galtatix.Match.Infrastructure.Rest.Contracts;

public sealed record SearchCandidatesRequest(
    string Image
    );
