namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Alert that the summary of the past month is ready.
/// </summary>
public class MonthlySummaryNotification : RawNotification
{
    public MonthlySummaryNotification(string rootTelemetry)
        : base(NotificationType.MonthlySummary, rootTelemetry) { }
}
