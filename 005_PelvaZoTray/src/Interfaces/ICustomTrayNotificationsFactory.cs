using PelvaZo.Services.Dto.Notifications;

namespace PelvaZo.Tray.Interfaces;

/// <summary>
/// Defines a factory for creating custom tray notification parameters based on raw notification data.
/// </summary>
/// <remarks>Implement this interface to provide custom logic for transforming raw notification data into
/// notification parameters used by the tray notification system. This allows for advanced customization of
/// notifications, such as filtering or enriching notification content before it is displayed.</remarks>
public interface ICustomTrayNotificationsFactory
{
    /// <summary>
    /// Creates a set of tray notification parameters based on the specified raw notification.
    /// </summary>
    /// <remarks>Use this method to transform a raw notification into parameters suitable for displaying a
    /// tray notification. Ensure that the input notification is valid and contains all required data. The returned
    /// parameters can vary depending on the notification type.</remarks>
    /// <param name="rawNotification">The raw notification data used to generate the tray notification parameters. Cannot be null.</param>
    /// <returns>An instance of ITrayNotificationParameters containing the configuration and content for displaying the
    /// notification in the tray.</returns>
    ITrayNotificationParameters Create(IRawNotification rawNotification);
}
