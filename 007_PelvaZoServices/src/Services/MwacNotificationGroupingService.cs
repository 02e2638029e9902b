using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Services;

/// <summary>
/// Service that handles MWAC notification grouping, whitelisting, process info
/// and decides the displayed notification level for each application detection.
///
/// Grouping behavior:
/// - State is processed per app/executable key (for installed app: normalized/hashed base executable path).
/// - Same app from the same website/referrer: subsequent detections are suppressed.
/// - Same app from multiple websites/referrers: subsequent detections are level 2
///   and establish level-2 state for all next references.
/// - State resets at midnight.
/// </summary>
public class MwacNotificationGroupingService : IMwacNotificationGroupingService
{
    private readonly IDateTimeService _dateTimeService;
    private readonly IMwacNotificationWhitelistService _whitelistService;
    private readonly object _lock = new();
    private readonly Dictionary<string, AppState> _appStates = [];
    private DateTime _currentDay = DateTime.MinValue;

    public MwacNotificationGroupingService(IDateTimeService dateTimeService, IMwacNotificationWhitelistService whitelistService)
    {
        _dateTimeService = dateTimeService;
        _whitelistService = whitelistService;
    }

    public bool IsWhitelisted(string processPath)
    {
        return _whitelistService.IsWhitelisted(processPath);
    }

    public string GetProcessFileName(string processPath)
    {
        return _whitelistService.GetProcessFileName(processPath);
    }

    /// <summary>
    /// Empty or whitespace keys get Level0 and create no state.
    /// </summary>
    public MwacNotificationLevel GetNotificationLevelForDetection(string appKey, string website)
    {
        if (string.IsNullOrWhiteSpace(appKey))
        {
            return MwacNotificationLevel.Level0;
        }

        lock (_lock)
        {
            // Reset runs under the lock before any lookup, so a detection never sees the previous
            // day's state.
            ResetIfNewDay();
            // Keys are trimmed and compared case-insensitively, so " App.exe" and "app.exe" share
            // one state.
            var normalizedApp = appKey.Trim().ToLowerInvariant();
            if (!_appStates.TryGetValue(normalizedApp, out var appState))
            {
                _appStates[normalizedApp] = new AppState
                {
                    Level = MwacNotificationLevel.Level1,
                    Level1Website = website
                };
                // The first detection of the day records its website; later calls compare against
                // that one alone.
                return MwacNotificationLevel.Level1;
            }

            // Once level 2 is reached for an app, it remains level 2 for the day.
            if (appState.Level == MwacNotificationLevel.Level2)
            {
                return MwacNotificationLevel.Suppress;
            }

            if (IsSameWebsite(appState.Level1Website, website))
            {
                return MwacNotificationLevel.Suppress;
            }

            // A second, different website raises the app to Level2 once; every later detection
            // that day is suppressed.
            appState.Level = MwacNotificationLevel.Level2;
            return MwacNotificationLevel.Level2;
        }
    }

    private void ResetIfNewDay()
    {
        var now = _dateTimeService.Today;
        // Any change in Today clears all state, including a backwards clock change.
        if (now != _currentDay)
        {
            _appStates.Clear();
            _currentDay = now;
        }
    }

    private static bool IsSameWebsite(string? first, string? second)
    {
        // Null and empty websites count as the same site, so repeated detections without a website
        // are suppressed.
        return string.Equals(first ?? string.Empty, second ?? string.Empty, StringComparison.OrdinalIgnoreCase);
    }

    private sealed class AppState
    {
        public MwacNotificationLevel Level { get; set; }
        public string? Level1Website { get; set; }
    }
}
