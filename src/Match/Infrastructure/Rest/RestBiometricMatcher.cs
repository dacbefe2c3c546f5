/*
 * Sends an image to a gallery's match endpoint and turns the reply into domain candidates.
 * SearchCandidate gets an access token, puts the gallery id into the route, posts the serialized
 * request, then maps each returned CandidateDto to a Candidate. Any unsuccessful response is
 * reported as a no-face-detected error, whatever its cause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using galtatix.Match.Domain.Entities;
using galtatix.Match.Domain.Exceptions;
using galtatix.Match.Domain.Interfaces;
using galtatix.Match.Infrastructure.Rest.Contracts;
using galtatix.Shared.Domain.Interfaces;
using galtatix.Shared.Infrastructure.Rest;
using galtatix.Shared.Infrastructure.Xamarin.Resources;
using galtatix.Shared.Utils;

namespace galtatix.Match.Infrastructure.Rest;

public class RestBiometricMatcher : BaseRestService, IBiometricMatcher
{
    private const string CandidateUri = ApiRoutes.Gallery.Candidate.Match;
    
    public async Task<IEnumerable<Candidate>> SearchCandidate(Guid galleryId, string image)
    {
        string token = await GetAccessToken();
        // The route template holds a {galleryId} placeholder, which is replaced with the Guid's
        // default hyphenated string form.
        string uri = CandidateUri.Replace("{galleryId}", galleryId.ToString());
        var request = new SearchCandidatesRequest(Image: image);
        string requestBody = JsonCustomSerializer.Serialize(request);
        Shared.Domain.Entities.Response response = await Client.Post(uri, token, requestBody);

        if (!response.IsSuccess())
        {
            throw new NotFaceDetectedException(AppResources.Match_ErrorNotFaceDetected);
        }

        SearchCandidatesResponse searchResult = JsonCustomSerializer.Deserialize<SearchCandidatesResponse>(response.Content);
        // Select is lazy, so the mapping runs only when the caller enumerates the result.
        return searchResult.Candidates
            .Select(c => new Candidate(
                NationalId: c.NationalId, 
                FirstName: c.FirstName,
                LastName: c.LastName,
                Profile: c.Profile,
                MatchScore: c.MatchScore)
            );
    }

    public RestBiometricMatcher(IHttpClient client, ITokenRepository repository, IClock clock) : 
        base(client, repository, clock) {}
}
