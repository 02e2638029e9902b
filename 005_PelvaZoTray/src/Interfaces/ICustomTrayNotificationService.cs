using PelvaZo.Services.Dto.Notifications;
using Prism.Regions;
using System;

namespace PelvaZo.Tray.Interfaces;

/// <summary>
/// Defines a service for displaying and managing custom notifications within the application.
/// </summary>
/// <remarks>Implementations of this interface enable the creation, display, and lifecycle management of
/// notifications that can include custom views and actions. Event subscribers can respond to notifications being
/// displayed or closed, allowing for integration with analytics or custom UI updates. This service is suitable for
/// scenarios where notifications require dynamic content or user interaction beyond simple message
/// display.</remarks>
public interface ICustomTrayNotificationService
{
    /// <summary>
    /// Raised when a notification has been displayed to the user.
    /// </summary>
    /// <remarks>Subscribe to this event to perform actions when a notification is displayed, such as
    /// logging or updating the UI. The event argument contains information about the notification that was
    /// shown.</remarks>
    event Action<string>? NotificationDisplayed;

    /// <summary>
    /// Occurs when a notification is closed, providing information about the reason and any associated action.
    /// </summary>
    /// <remarks>Subscribe to this event to receive notifications about how and why a notification was
    /// closed. This can be useful for analytics, logging, or updating UI based on user interaction.</remarks>
    event Action<string, string, string>? NotificationClosed;

    /// <summary>
    /// Displays a notification to the user.
    /// </summary>
    /// <param name="notification">The notification to display. Cannot be null.</param>
    void Show(IRawNotification notification);

    /// <summary>
    /// Closes the currently displayed notification, specifying the reason and the call-to-action name for analytics or
    /// tracking purposes.
    /// </summary>
    /// <param name="notificationResult">A string describing the reason for closing the notification. This information can be used for logging or
    /// analytics.</param>
    /// <param name="buttonClicked">The name of the call-to-action associated with the notification. This value is used to identify which action
    /// was presented to the user.</param>
    void CloseCurrentNotification(string notificationResult = "", string buttonClicked = "");

    /// <summary>
    /// Shows the notice that was just closed again once the given number of minutes has passed.
    /// </summary>
    void NotificationSnoozed(NavigationParameters parameters, int minutes);
}
