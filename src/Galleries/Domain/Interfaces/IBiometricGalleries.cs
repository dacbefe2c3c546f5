/*
 * Source of the gallery list; the REST implementation fetches it with the current access token.
 */
using galtatix.Galleries.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace galtatix.Galleries.Domain.Interfaces
{
    public interface IBiometricGalleries
    {
        Task<IEnumerable<Gallery>> GetAll();
    }
}
