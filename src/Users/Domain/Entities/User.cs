/*
 * Declares a user entity that has no state or behaviour.
 */
namespace galtatix.Users.Domain.Entities
{
    public class User
    {
    }
}
