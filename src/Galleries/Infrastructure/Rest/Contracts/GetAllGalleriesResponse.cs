using System.Collections.Generic;

namespace galtatix.Galleries.Infrastructure.Rest.Contracts;

/// <summary>
/// Answer of the galleries call: "galleries", each as a GalleryDto.
/// </summary>
public sealed record GetAllGalleriesResponse(
    IEnumerable<GalleryDto> Galleries
    );
