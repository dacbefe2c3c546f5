/*
 * Publishes user-facing alerts through Xamarin MessagingCenter under the InfoAlert and ErrorAlert
 * keys, with the notifier as sender. Subscribers must register for MessagingCenterNotifier senders
 * with a string argument to receive them.
 */
using galtatix.Shared.Domain.Interfaces;
using Xamarin.Forms;

namespace galtatix.Shared.Infrastructure.Xamarin.Forms
{
    public class MessagingCenterNotifier : INotifier
    {
        public void Info(string message)
        {
            MessagingCenter.Send(this, "InfoAlert", message);
        }

        public void Error(string message)
        {
            MessagingCenter.Send(this, "ErrorAlert", message);
        }
    }
}
