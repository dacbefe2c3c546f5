/*
 * Keeps the access and refresh tokens, which are saved together, plus the resources whose
 * permissions decide gallery access.
 */
using galtatix.Shared.Domain.Entities;

namespace galtatix.Shared.Domain.Interfaces
{
    public interface ITokenRepository
    {
        void Save(Token access, Token refresh);
        void Clean();
        Token Access();
        Token Refresh();
        Resources GetResources();
    }
}
