/*
 * Offers the same two process-path calls as the grouping interface, without the notification-level
 * lookup.
 */
namespace PelvaZo.Services.Interfaces
{
    public interface IMwacNotificationWhitelistService
    {
        bool IsWhitelisted(string processPath);
        string GetProcessFileName(string processPath);
    }
}
