using System;
using System.Linq;
using PelvaZo.Core;
using PelvaZo.Services.Dto.Models;
using SecurityAdvisorEnums = PelvaZo.Core.SecurityAdvisorEnums;

namespace PelvaZo.Services.Helpers;

/// <summary>
/// Counts state changes between consecutive advisor history snapshots, using an all-Okay snapshot
/// as the starting point when none is given.
/// </summary>
public static class AdvisorTransitionHelper
{
    /// <summary>
    /// Counts the number of transitions that exist in a given history from one state to a new state.
    /// </summary>
    /// <param name="fromState">The state of an <see cref="MonitoredItem"/> to transition from.</param>
    /// <param name="toState">The state of an <see cref="MonitoredItem"/> to transition to.</param>
    /// <param name="history">A collection of advisor history instances.</param>
    /// <param name="initializationState">
    /// Optional initial state that represents the advisor history when the list started recording.
    /// </param>
    /// <returns>The number of transitions from one state to another for the provided history.</returns>
    public static int CountTransitions(
        SecurityAdvisorEnums.ItemState fromState,
        SecurityAdvisorEnums.ItemState toState,
        IOrderedEnumerable<AdvisorHistory> history,
        AdvisorHistory? initializationState = null)
    {
        // An empty history returns zero.
        var count = 0;

        // With no initialization state, every item starts Okay and not ignored. So an item that
        // needs attention in the first entry counts as a new issue, but one that is Okay there
        // never counts as resolved.
        var previousAdvisorHistory = initializationState ?? GenerateDefaultOkayAdvisorHistory();
        // Each entry is compared only with the entry just before it in the given order, so the
        // order decides which changes count.
        foreach (var advisorHistory in history)
        {
            // Every MonitoredItem value is read through the AdvisorHistory indexer, so each enum
            // value has to be served by it.
            foreach (var item in Enum.GetValues<SecurityAdvisorEnums.MonitoredItem>())
            {
                // Example: an item ignored while NeedsAttention and later un-ignored, still
                // NeedsAttention, counts as an Okay to NeedsAttention transition.
                if (IsExpectedStateAndNotIgnored(advisorHistory[item], toState) &&
                    IsOldStateExpectedStateOrPreviouslyIgnored(previousAdvisorHistory[item], fromState, toState))
                {
                    count++;
                }
            }

            // The current entry becomes the baseline even if nothing in it was counted.
            previousAdvisorHistory = advisorHistory;
        }

        return count;
    }

    /// <summary>
    /// Indicates whether a given history item is in an expected state and is not ignored.
    /// </summary>
    /// <param name="item">A history item.</param>
    /// <param name="state">The state to verify the provided history item state with.</param>
    /// <returns>A boolean indicating whether the item state meets expectations and is not ignored.</returns>
    public static bool IsExpectedStateAndNotIgnored(AdvisorItemState item, SecurityAdvisorEnums.ItemState state)
    {
        // Ignored items never count as having reached the target state.
        return item.State == state && item.Ignored is false;
    }

    /// <summary>
    /// Indicates whether a provided item is in an expected state or has been previously ignored and is in a given state.
    /// </summary>
    /// <param name="previousItem">A history item.</param>
    /// <param name="fromState">The state to validate the state of an item with.</param>
    /// <param name="toState">The state to validate whether an item has been previously ignored in.</param>
    /// <returns>
    /// A boolean indicating whether an item is in an expected state,
    /// or if it has been previously ignored in the expected state.
    /// </returns>
    public static bool IsOldStateExpectedStateOrPreviouslyIgnored(
        AdvisorItemState previousItem,
        SecurityAdvisorEnums.ItemState fromState,
        SecurityAdvisorEnums.ItemState toState)
    {
        // The second branch lets an item that is un-ignored in place count as a transition. If the
        // previous state equals fromState, the ignored flag does not matter.
        return previousItem.State == fromState || (previousItem.Ignored && previousItem.State == toState);
    }

    /// <summary>
    /// Generates a default AdvisorHistory object where all items are in okay status.
    /// </summary>
    /// <returns>A new AdvisorHistory instance with default status.</returns>
    public static AdvisorHistory GenerateDefaultOkayAdvisorHistory()
    {
        // Baseline snapshot with every monitored item Okay and not ignored.
        return new AdvisorHistory
        {
            WebProtection = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            MalwareProtection = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            RansomwareProtection = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            ExploitProtection = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            Firewall = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            Wifi = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            BruteForceProtection = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            TamperProtection = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            MBAutoUpdates = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            WindowsUpdates = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            RecentScans = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            ScheduledScans = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            BrowserGuard = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            DeviceUptime = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            StartupImpact = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            AntiVirusPrograms = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            UACSettings = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            DFPScan = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            IDTPActivation = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            WindowsPrivacySettings = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            RemoteDesktopPrograms = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            MonthlyScan = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            WebcamMonitoringEnable = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
            WebcamMonitoring = new AdvisorItemState
            {
                State = SecurityAdvisorEnums.ItemState.Okay,
                Ignored = false,
            },
        };
    }

    /// <summary>
    /// Counts the number of resolved system advisor issues in a given history.
    /// </summary>
    /// <param name="history">A collection of advisor history instances.</param>
    /// <param name="initializationState">The states the item was in when the list started recording.</param>
    /// <returns>The number of resolved issues.</returns>
    public static int GetCountResolvedItems(
        IOrderedEnumerable<AdvisorHistory> history,
        AdvisorHistory? initializationState = null)
    {
        // Transitions from not okay or News state to Okay state
        var notOkayToNewsTransitionsCount = CountTransitions(
            SecurityAdvisorEnums.ItemState.NeedsAttention,
            SecurityAdvisorEnums.ItemState.Okay,
            history,
            initializationState);

        // Informational to Okay also counts as resolved. NeedsAttention to Informational is
        // counted by neither call.
        var newsToOkayTransitionsCount = CountTransitions(
            SecurityAdvisorEnums.ItemState.Informational,
            SecurityAdvisorEnums.ItemState.Okay,
            history,
            initializationState);

        // An item going NeedsAttention, then Informational, then Okay is counted once, for its
        // last step.
        return notOkayToNewsTransitionsCount + newsToOkayTransitionsCount;
    }

    /// <summary>
    /// Counts the number of new system advisor issues in a given history.
    /// </summary>
    /// <param name="history">A collection of advisor history instances.</param>
    /// <param name="initializationState">The states the item was in when the list started recording.</param>
    /// <returns>The number of new issues.</returns>
    public static int GetCountIssueItems(
        IOrderedEnumerable<AdvisorHistory> history,
        AdvisorHistory? initializationState = null)
    {
        // Only Okay to NeedsAttention counts. Informational to NeedsAttention and Okay to
        // Informational do not.
        return CountTransitions(
            SecurityAdvisorEnums.ItemState.Okay,
            SecurityAdvisorEnums.ItemState.NeedsAttention,
            history,
            initializationState);
    }
}
