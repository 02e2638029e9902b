/*
 * Update takes the monitored items and a premium flag, and ScoreUpdated passes the int score. A
 * last-seen score is kept and set separately, and item priorities are exposed in separate maps for
 * premium and free items.
 */
using PelvaZo.Core.Models;
using PelvaZo.Core.SecurityAdvisorEnums;

namespace PelvaZo.Services.Interfaces;

public interface ITrustedAdvisorScoreService
{
    event Action<int> ScoreUpdated;

    int Score { get; }
    int LastSeenScore { get; }
    TrustedAdvisorState State { get; }
    void Update(IReadOnlyList<SecurityAdvisorItem> items, bool hasPremium);
    void UpdateLastSeenScore(int score);
    IReadOnlyDictionary<MonitoredItem, ItemPriority> MonitoredPremiumItemsPriority { get; }
    IReadOnlyDictionary<MonitoredItem, ItemPriority> MonitoredFreeItemsPriority { get; }
}
