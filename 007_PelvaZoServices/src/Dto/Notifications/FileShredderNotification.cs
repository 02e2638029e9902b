/*
 * Builds the alert for a finished shredding run. It passes the FileShredder type to the base class
 * and stores the final status together with the file counts and the bytes shredded.
 */
using PelvaZo.Services.DiRegistration;
using PelvaZo.Services.Enums.FileShredder;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Alert at the end of a shredding run: completed, interrupted or completed with errors.
/// </summary>
public class FileShredderNotification : RawNotification
{
    /// <summary>
    /// Each target supplies its own status, while all three share 8 of 10 files shredded and 8192
    /// bytes.
    /// </summary>
    [AutomationNotificationTarget(NotificationAutomationTarget.FileShredderComplete, NotificationAutomationTarget.FileShredderError, NotificationAutomationTarget.FileShredderInterrupted)]
    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.FileShredderComplete, Name = nameof(shredderStatus), Value = ShredderStatus.Complete)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.FileShredderError, Name = nameof(shredderStatus), Value = ShredderStatus.Error)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.FileShredderInterrupted, Name = nameof(shredderStatus), Value = ShredderStatus.Interrupted)]
    [AutomationNotificationSetupParameter(Name = nameof(shreddedFileCount), Value = 8)]
    [AutomationNotificationSetupParameter(Name = nameof(totalFileCount), Value = 10)]
    [AutomationNotificationSetupParameter(Name = nameof(shreddedSizeBytes), Value = 8192L)]
    public FileShredderNotification(string rootTelemetry,
                                    ShredderStatus shredderStatus,
                                    int shreddedFileCount,
                                    int totalFileCount,
                                    long shreddedSizeBytes) : base(NotificationType.FileShredder, rootTelemetry)
    {
        // Values are stored as given; nothing here checks that ShreddedFileCount is at most
        // TotalFileCount or that the size is non-negative.
        ShredderStatus = shredderStatus;
        ShreddedFileCount = shreddedFileCount;
        TotalFileCount = totalFileCount;
        ShreddedSizeBytes = shreddedSizeBytes;
    }

    public ShredderStatus ShredderStatus { get; init; }
    /// <summary>
    /// int counts cap one run at 2,147,483,647 files.
    /// </summary>
    public int ShreddedFileCount { get; init; }
    public int TotalFileCount { get; init; }
    /// <summary>
    /// A long holds byte totals past the int range, for example 3,000,000,000 bytes.
    /// </summary>
    public long ShreddedSizeBytes { get; init; }
}
