/*
 * Holds a notification type with its enabled flag, interval and next display time, and has no
 * logic.
 */
using System;

namespace PelvaZo.Services.Dto;

public class NotificationSettings
{
    public bool Enabled { get; set; }

    public NotificationType NotificationType { get; set; }

    public TimeSpan Interval { get; set; }

    public DateTime NextDisplayTime { get; set; }
}
