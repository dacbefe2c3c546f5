/*
 * Obtains a photo by picking an existing one or capturing a new one, returned as a string.
 */
using System.Threading.Tasks;

namespace galtatix.Match.Domain.Interfaces
{
    public interface IMedia
    {
        Task<string> PickPhoto();
        Task<string> CapturePhoto();
    }
}
