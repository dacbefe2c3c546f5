/*
 * Moves between pages named by Route; GoWithArguments adds one named string argument, as the
 * galleries view does with GalleryId.
 */
using System.Threading.Tasks;

namespace galtatix.Shared.Domain.Interfaces
{
    public interface INavigator
    {
        Task Go(Route route);
        Task GoWithArguments(Route route, string field, string value);
    }

    public enum Route
    {
        About,
        Backwards,
        Galleries,
        Login,
        Match,
        MatchResult
    }
}
