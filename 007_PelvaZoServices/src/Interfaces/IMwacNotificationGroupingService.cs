/*
 * Checks process paths against a whitelist, extracts a process file name, and chooses a
 * notification level from an app key and a website.
 */
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.Interfaces
{
    public interface IMwacNotificationGroupingService
    {
        bool IsWhitelisted(string processPath);
        string GetProcessFileName(string processPath);
        MwacNotificationLevel GetNotificationLevelForDetection(string appKey, string website);
    }
}
