using PelvaZo.Services.Enums.FileShredder;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Alert at the end of a shredding run: completed, interrupted or completed with errors.
/// </summary>
public class FileShredderNotification : RawNotification
{
    public FileShredderNotification(string rootTelemetry,
                                    ShredderStatus shredderStatus,
                                    int shreddedFileCount,
                                    int totalFileCount,
                                    long shreddedSizeBytes) : base(NotificationType.FileShredder, rootTelemetry)
    {
        ShredderStatus = shredderStatus;
        ShreddedFileCount = shreddedFileCount;
        TotalFileCount = totalFileCount;
        ShreddedSizeBytes = shreddedSizeBytes;
    }

    public ShredderStatus ShredderStatus { get; init; }
    public int ShreddedFileCount { get; init; }
    public int TotalFileCount { get; init; }
    public long ShreddedSizeBytes { get; init; }
}
