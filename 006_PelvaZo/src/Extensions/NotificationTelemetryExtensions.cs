using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Dto.Notifications;

namespace PelvaZo.Extensions;

/// <summary>
/// The analytics properties of the trigger, show and close events of one notification.
/// </summary>
public static class NotificationTelemetryExtensions
{
    /// <summary>
    /// Content is the notification's analytics name, empty for a notification that sends none; an
    /// experiment's notification also carries its experiment id and variant.
    /// </summary>
    public static AmplitudeEventProperties ToNotificationTelemetryEventProperties(this IRawNotification notification)
    {
        var properties = new AmplitudeEventProperties { Content = notification.ToAmplitudeEventPropertyName() };
        if (notification is IRawExperimentalNotification experimental)
        {
            properties.ExperimentId = experimental.ExperimentId;
            properties.Variant = experimental.Variant;
        }

        return properties;
    }
}
