namespace PelvaZo.Tray;

#region using

using System;

#endregion

/// <summary>
/// Provides configuration options for <see cref="TrayNotification"/>.
/// </summary>
public class TrayNotificationOptions
{
    /// <summary>
    /// Gets/sets the unique identify
    /// </summary>
    public Guid Id { get; set; } = Guid.NewGuid();

    /// <summary>
    /// If true, will ignore the ShouldBlockShowNextNotification flag and show it at the where it was supposed to be sent
    /// while the block was in sheid
    /// </summary>
    public bool IgnoreBlocking;

    /// <summary>
    /// Gets/sets whether a notification should automatically dismiss after <see cref="TimeoutDuration"/> milliseconds.
    /// </summary>
    public bool AutoDismiss = true;

    /// <summary>
    /// Gets/sets the time before the animation starts.
    /// </summary>
    public int TimeoutDuration = 5000; // milliseconds

    /// <summary>
    /// Gets/sets the fade-in/slide-in duration when a notification is shown.
    /// </summary>
    public int InAnimationDuration = 500; // milliseconds

    /// <summary>
    /// Gets/sets the speed of the fade-out/slide-out effect, if needed.
    /// </summary>
    public int OutAnimationDuration = 250; // milliseconds

    /// <summary>
    /// Notification category override mechanism: removes all notifications of this type if this notification has this category, 
    /// Plays the required animation to remove
    /// </summary>
    public string OverrideCategory;

    /// <summary>
    /// Gets/sets whether to handle mouse over events. If true, then amount of time to display doesn't include time with mouse hovering.
    /// </summary>
    public bool MouseOverLocksNotification = true;

    /// <summary>
    /// Defines how far the notification window is placed from the surrounding border edge processScreen <see cref="Enums.TaskbarPosition"/>
    /// For example, if the taskbar is on the left, then adding 10px here will move the notification to the right 10px
    /// This is a temporary solution. we recommend that all views wanting to account for a taskbar edge base their layouts off the available workable area edges
    /// so that, for instance, an icon is by the far left of the window.
    /// However, changing the notificationview's XAML layout is beyond the scope of this work, and will be done incrementally.
    /// </summary>
    public int EdgeMargin = 10;

    /// <summary>
    /// Gets/sets the Window Title property (Taskbar tooltip)
    /// </summary>
    public string WindowTitle = "Draberia Tray Notification";
}
