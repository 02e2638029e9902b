namespace PelvaZo.Tray;
using System;

/// <summary>
/// Provides information for newly dismissed <see cref="TrayNotification"/>.
/// </summary>
public class TrayNotificationClosedEventArgs: EventArgs
{
	/// <summary>
	/// Id of the closed notice, matched against TrayNotificationOptions.Id; null if none was on
	/// display.
	/// </summary>
	public Guid? Guid { get; set; }

    /// <summary>
    /// Notification's dismiss reason
    /// </summary>
    public string CloseReason { get; set; }

    /// <summary>
    /// Name of the CTA that was selected, if any
    /// </summary>
    public string CtaName { get; set; }
}
