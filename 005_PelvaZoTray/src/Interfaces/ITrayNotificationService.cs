using System;
using System.Linq;
using System.Windows.Controls;

namespace PelvaZo.Tray.Interfaces;

/// <summary>
/// Defines methods for queuing and displaying tray notifications with customizable content and options.
/// </summary>
/// <remarks>Implementations of this interface provide mechanisms for managing notification queues, showing or
/// hiding notifications, and customizing notification content and behavior. Consumers can interact with the tray
/// notification system to alert users of important events, either by queueing notifications for later display or
/// showing them immediately, with support for clearing the queue as needed.</remarks>
public interface ITrayNotificationService
{
    /// <summary>
    /// Occurs after the notification queue has been cleared.
    /// </summary>
    /// <remarks>Subscribe to this event to perform actions that should occur after all notifications in
    /// the queue have been cleared, such as resetting state or updating the user interface.</remarks>
    event EventHandler NotificationQueueCleared;

    /// <summary>
    /// Occurs when a notification has been closed.
    /// </summary>
    /// <remarks>Subscribe to this event to respond to the closing of a notification, such as updating the
    /// UI or performing cleanup. The event provides information about the closed notification and the reason it was
    /// closed.</remarks>
    event EventHandler<TrayNotificationClosedEventArgs>? NotificationClosed;

    /// <summary>
    /// Occurs when a notification is displayed.
    /// </summary>
    /// <remarks>Subscribe to this event to be notified when notifications are shown. The event argument
    /// contains the unique identifier of the notification if one is available; otherwise, its value is null.</remarks>
    event EventHandler<Guid?>? NotificationDisplayed;

    /// <summary>
    /// Adds a user control to the notification queue for later display.
    /// </summary>
    /// <remarks>The notification will not be shown immediately; it will be displayed in sequence according
    /// to the queue order. This method allows deferred presentation of user interface notifications.</remarks>
    /// <param name="userControl">The user control to enqueue for notification display. Cannot be null.</param>
    void EnqueueNotification(UserControl userControl);

    /// <summary>
    /// Adds a notification with the specified user control and options to the queue for later display.
    /// </summary>
    /// <remarks>The notification will be displayed according to the settings provided in the options
    /// parameter. This method does not display the notification immediately; it is added to the queue for processing in
    /// order.</remarks>
    /// <param name="userControl">The user control to display as the body of the notification. Cannot be null.</param>
    /// <param name="options">The options that determine how the notification is displayed, including timeout, animation duration, and
    /// buttons. Cannot be null.</param>
    void EnqueueNotification(UserControl userControl, TrayNotificationOptions options);

    /// <summary>
    /// Displays a notification using the specified user control as its body.
    /// </summary>
    /// <remarks>The notification will be presented to the user using the provided control. Ensure that
    /// the control is properly initialized and ready for display before calling this method.</remarks>
    /// <param name="userControl">The user control to display as the notification's content. Cannot be null.</param>
    void ShowNotification(UserControl userControl);

    /// <summary>
    /// Displays a notification using the specified user control and configuration options.
    /// </summary>
    /// <remarks>The notification will be displayed according to the settings provided in the options
    /// parameter. Use this method to customize the appearance and behavior of the notification UI.</remarks>
    /// <param name="userControl">The user control to display as the body of the notification. Cannot be null.</param>
    /// <param name="options">The configuration options that control how the notification is displayed. Cannot be null.</param>
    void ShowNotification(UserControl userControl, TrayNotificationOptions options);

    /// <summary>
    /// Displays a notification view and optionally clears any previously shown notifications.
    /// </summary>
    /// <param name="userControl">The user control to display as the notification content. Cannot be null.</param>
    /// <param name="clearQueue">true to clear all existing notifications before displaying the new notification; otherwise, false to add the
    /// new notification to the existing display.</param>
    void ShowNotification(UserControl userControl, bool clearQueue);

    /// <summary>
    /// Displays a notification to the user using the specified user control and options.
    /// </summary>
    /// <remarks>To display multiple notifications in sequence, call this method multiple times with clearQueue set
    /// to false. Use the options parameter to control the notification's behavior, appearance, and position as
    /// needed.</remarks>
    /// <param name="userControl">The user control to display as the body of the notification. Cannot be null.</param>
    /// <param name="clearQueue">true to clear all currently displayed notifications before showing the new one; otherwise, false to add the
    /// notification to the existing queue.</param>
    /// <param name="options">The configuration options to apply when displaying the notification, such as timeout duration, position, or
    /// animation settings. Cannot be null.</param>
    void ShowNotification(UserControl userControl, bool clearQueue, TrayNotificationOptions options);

    /// <summary>
    /// Closes the currently displayed notification and specifies the reason and user action, if any.
    /// </summary>
    /// <param name="closeReason">A string indicating the reason the notification is being closed. This value is recorded for analytics
    /// purposes.</param>
    /// <param name="ctaName">The name of the call-to-action associated with the notification, if applicable. This value is recorded for
    /// analytics purposes.</param>
    void CloseCurrentNotification(string closeReason = "", string ctaName = "");

    /// <summary>
    /// Gets or sets a value indicating whether notifications should be blocked from being shown.
    /// </summary>
    /// <remarks>Set this property to true to prevent notifications from being displayed. Setting this
    /// property to false allows notifications to be displayed normally. Use this property to temporarily suppress
    /// notifications, for example, during modal dialogs or when the user has requested to disable notifications.</remarks>
    bool BlockShowNotifications { get; set; }
}
