namespace galtatix.Galleries.Infrastructure.Rest.Contracts;

/// <summary>
/// Wire shape of one gallery. The id is text and is parsed as a Guid by the caller.
/// </summary>
public sealed record GalleryDto(
    string Id,
    string Name,
    string Description,
    int NumberOfSubjects
    );
