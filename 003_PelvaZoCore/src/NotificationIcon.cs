/*
 * None is value zero, so default(NotificationIcon) means no icon.
 */
namespace PelvaZo.Core;

public enum NotificationIcon
{
    None,
    Information,
    Checkmark,
    Warning_Orange,
    Warning_Red,
    Restart
}
