/*
 * Fetches the gallery list from the REST API and maps each item to a Gallery entity, marking
 * whether the current token grants match permission on it. Token handling and the HTTP client come
 * from BaseRestService, which receives the same token repository that this class keeps for reading
 * resources.
 */
using galtatix.Galleries.Domain.Entities;
using galtatix.Galleries.Domain.Interfaces;
using galtatix.Galleries.Domain.ValueObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using galtatix.Galleries.Infrastructure.Rest.Contracts;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Shared.Infrastructure.Rest;
using galtatix.Shared.Utils;

namespace galtatix.Galleries.Infrastructure.Rest
{
    public class RestBiometricGalleries : BaseRestService, IBiometricGalleries
    {
        private readonly ITokenRepository _tokenRepo;
        private const string GalleryUri = ApiRoutes.Gallery.GetAll;

        public async Task<IEnumerable<Gallery>> GetAll()
        {
            var accessToken = await GetAccessToken();
            var response = await Client.Get(GalleryUri, accessToken);
            var body = JsonCustomSerializer.Deserialize<GetAllGalleriesResponse>(response.Content);
            var resources = _tokenRepo.GetResources();

            // The projection is lazy: a FormatException from Guid.Parse on a malformed id, or an
            // InvalidArgumentException from a negative subject count, appears only when the result
            // is enumerated, which GetAllGalleriesService does right away with ToList.
            return body.Galleries.Select(g => new Gallery(
                Guid.Parse(g.Id),
                g.Name, g.Description,
                new Quantity(g.NumberOfSubjects),
                resources.HasMatchPermission(Guid.Parse(g.Id)))
            );
        }

        public RestBiometricGalleries(IHttpClient client, ITokenRepository repository, IClock clock) : base(client, repository, clock)
        {
            _tokenRepo = repository;
        }
    }
}
