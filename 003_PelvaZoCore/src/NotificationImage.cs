/*
 * None is value zero, so an unset NotificationImage means no image.
 */
namespace PelvaZo.Core;

public enum NotificationImage
{
    None,

    ScheduleScan,
    RTPDevices,
    SecurityStats,
    CustomizeSettings,
    Privacy,
    Globe,
    Cleaned,
}
