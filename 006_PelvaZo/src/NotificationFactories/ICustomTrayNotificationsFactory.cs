/*
 * Turns a raw notification into the parameters used to show a tray notification.
 */
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Tray;

namespace PelvaZo.NotificationFactories
{
    public interface ICustomTrayNotificationsFactory
    {
        ITrayNotificationParameters Create(IRawNotification rawNotification);
    }
}
