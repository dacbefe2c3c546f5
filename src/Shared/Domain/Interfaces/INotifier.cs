/*
 * Shows a message to the user at one of two levels, informational or error.
 */
namespace galtatix.Shared.Domain.Interfaces
{
    public interface INotifier
    {
        void Info(string message);
        void Error(string message);
    }
}
