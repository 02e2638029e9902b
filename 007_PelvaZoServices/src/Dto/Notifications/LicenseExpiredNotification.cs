namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Alert that a trial or subscription is about to end or has ended. A zero or negative
/// TimeRemaining means it has ended. The Iris members are set when a campaign message goes with it.
/// </summary>
public class LicenseExpiredNotification : RawNotification, IRawExperimentalNotification
{
    public LicenseExpiredNotification(string rootTelemetry, TimeSpan timeRemaining, bool isTrial, bool autoRenewEnabled)
        : base(isTrial ? NotificationType.LicenseTrialExpired : NotificationType.LicenseExpired, rootTelemetry)
    {
        TimeRemaining = timeRemaining;
        IsTrial = isTrial;
        AutoRenewEnabled = autoRenewEnabled;
    }

    public TimeSpan TimeRemaining { get; init; }
    public bool IsTrial { get; init; }
    public bool AutoRenewEnabled { get; init; }
    public int? IrisMessageId { get; init; }
    public string IrisContent { get; init; }
    public string IrisAudience { get; init; }
    public string IrisCampaign { get; init; }
    public string Variant { get; init; }
    public string ExperimentId { get; init; }
}
