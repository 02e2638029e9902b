using PelvaZo.Services.Dto.Notifications;

namespace PelvaZo.Tray.Interfaces;

/// <summary>
/// Defines a service for filtering Windows notifications based on custom logic.
/// </summary>
/// <remarks>Implement this interface to control which notifications are displayed by the application. This
/// is useful for suppressing notifications that are irrelevant or should not interrupt the user. The filter logic can
/// be customized to meet specific requirements.</remarks>
public interface IWindowsNotificationsFilterService
{
    /// <summary>
    /// Determines whether the specified notification should be filtered based on custom criteria.
    /// </summary>
    /// <param name="rawNotification">The notification to evaluate for filtering. Cannot be null.</param>
    /// <returns>true if the notification should be filtered; otherwise, false.</returns>
    bool Filter(IRawNotification rawNotification);
}
