namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Alert that the subscription's automatic renewal failed, with the time left before it ends.
/// </summary>
public class AutoRenewalFailedNotification : RawNotification
{
    public AutoRenewalFailedNotification(string rootTelemetry, TimeSpan timeRemaining)
        : base(NotificationType.AutoRenewalFailed, rootTelemetry)
    {
        TimeRemaining = timeRemaining;
    }

    public TimeSpan TimeRemaining { get; init; }
}
