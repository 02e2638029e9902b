/*
 * Turns a list of security advisor items into a score from 0 to 100 and a coarse state. Update
 * counts, for each priority tier, the items that apply and the items in a problem state. It looks
 * up priorities in one of two tables, chosen by whether the user has premium. Each tier then
 * yields a deduction from 100 that grows with the share of its applicable items that are problems,
 * and all three deductions are subtracted together. When the score changes, State is recomputed
 * and ScoreUpdated is raised. The constructor registers a callback that lets the unsubscription
 * service detach that event's handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelvaZo.Core;
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services
{
    /// <summary>
    /// Keeps Score, State and LastSeenScore between calls, so a result depends on the previous
    /// Update only through the changed-score check.
    /// </summary>
    public class TrustedAdvisorScoreService : ITrustedAdvisorScoreService
    {
        /// <summary>
        /// Returned by a tier that has no problem items, so that tier leaves the score unchanged.
        /// </summary>
        private readonly int _noPenalty = 0;

        /// <summary>
        /// Priority of each item type for premium users. Both tables list the same 49 item types.
        /// GetItemPriority indexes them directly, so an item type missing from the table in use
        /// throws KeyNotFoundException during Update, and a duplicate key throws when the service
        /// is constructed. Items mapped to None are never counted in any tier and never change the
        /// score.
        /// </summary>
        public IReadOnlyDictionary<MonitoredItem,ItemPriority> MonitoredPremiumItemsPriority { get; } =
            new Dictionary<MonitoredItem, ItemPriority>
            {
                { MonitoredItem.RtpStatus, ItemPriority.High },
                { MonitoredItem.MbarStatus, ItemPriority.High },
                { MonitoredItem.MbvpaStatus, ItemPriority.High },
                { MonitoredItem.RansomCorrectionStatus, ItemPriority.High },
                { MonitoredItem.SolsalixStatus, ItemPriority.High },
                { MonitoredItem.MBAPStatus, ItemPriority.High },
                { MonitoredItem.SdeStatus, ItemPriority.High },
                { MonitoredItem.IsOSEndOfLife, ItemPriority.High },
                { MonitoredItem.SolsalixAnnouncement, ItemPriority.High },
                { MonitoredItem.RecommendedSettings, ItemPriority.Medium },
                { MonitoredItem.WindowsFirewallStatus, ItemPriority.Medium },
                { MonitoredItem.WindowsDefenderStatus, ItemPriority.Medium },
                { MonitoredItem.NotMainSafetyStatus, ItemPriority.Medium },
                { MonitoredItem.SecurityRecommendation, ItemPriority.Medium },
                { MonitoredItem.TransferCompetitor, ItemPriority.Medium },
                { MonitoredItem.BetaProgram, ItemPriority.Medium },
                { MonitoredItem.UpToDateApplication, ItemPriority.Medium },
                { MonitoredItem.StartupManagement, ItemPriority.Low },
                { MonitoredItem.HostFileStatus, ItemPriority.Low },
                { MonitoredItem.WindowsUpdateStatus, ItemPriority.Low },
                { MonitoredItem.ValreTecsStatus, ItemPriority.Low },
                { MonitoredItem.DataFolderReset, ItemPriority.None },
                { MonitoredItem.MCDSStatus, ItemPriority.None },
                { MonitoredItem.LicenseExpiration, ItemPriority.None },
                { MonitoredItem.WebProtection, ItemPriority.None },
                { MonitoredItem.ExploitProtection, ItemPriority.None },
                { MonitoredItem.Wifi, ItemPriority.None },
                { MonitoredItem.BruteForceProtection, ItemPriority.None },
                { MonitoredItem.TamperProtection, ItemPriority.None },
                { MonitoredItem.RecentScans, ItemPriority.None },
                { MonitoredItem.ScheduledScans, ItemPriority.None },
                { MonitoredItem.BrowserGuard, ItemPriority.None },
                { MonitoredItem.DeviceUptime, ItemPriority.None },
                { MonitoredItem.UACSettings, ItemPriority.None },
                { MonitoredItem.DFPScan, ItemPriority.None },
                { MonitoredItem.IDTPActivation, ItemPriority.None },
                { MonitoredItem.WindowsPrivacySettings, ItemPriority.None },
                { MonitoredItem.RemoteDesktopPrograms, ItemPriority.None },
                { MonitoredItem.FreeMonthlyScan, ItemPriority.None },
                { MonitoredItem.WebcamMonitoringEnable, ItemPriority.None },
                { MonitoredItem.WebcamMonitoring, ItemPriority.None },
                { MonitoredItem.ChromeUpToDate, ItemPriority.None },
                { MonitoredItem.DarkWebMonitor, ItemPriority.None },
                { MonitoredItem.ManualUninstallProtection, ItemPriority.None },
                { MonitoredItem.Payment, ItemPriority.None },
                { MonitoredItem.Social, ItemPriority.None },
                { MonitoredItem.Privacy, ItemPriority.None },
                { MonitoredItem.AttackSurfaceReduction, ItemPriority.None },
                { MonitoredItem.ScamGuard, ItemPriority.None }
            };

        /// <summary>
        /// Priority table for non-premium users. Compared with the premium table, MCDSStatus is
        /// High and LicenseExpiration is Medium, while RecommendedSettings drops to Low. RtpStatus,
        /// MbarStatus, MbvpaStatus, RansomCorrectionStatus and SdeStatus move from High to None,
        /// and StartupManagement and HostFileStatus move from Low to None.
        /// </summary>
        public IReadOnlyDictionary<MonitoredItem, ItemPriority> MonitoredFreeItemsPriority { get; } =
            new Dictionary<MonitoredItem, ItemPriority>
            {
                { MonitoredItem.MCDSStatus,ItemPriority.High },
                { MonitoredItem.SolsalixStatus, ItemPriority.High },
                { MonitoredItem.MBAPStatus, ItemPriority.High },
                { MonitoredItem.IsOSEndOfLife,  ItemPriority.High},
                { MonitoredItem.SolsalixAnnouncement , ItemPriority.High },
                { MonitoredItem.WindowsFirewallStatus, ItemPriority.Medium },
                { MonitoredItem.WindowsDefenderStatus , ItemPriority.Medium },
                { MonitoredItem.NotMainSafetyStatus, ItemPriority.Medium },
                { MonitoredItem.SecurityRecommendation, ItemPriority.Medium },
                { MonitoredItem.TransferCompetitor, ItemPriority.Medium },
                { MonitoredItem.LicenseExpiration, ItemPriority.Medium },
                { MonitoredItem.BetaProgram, ItemPriority.Medium },
                { MonitoredItem.UpToDateApplication, ItemPriority.Medium },
                { MonitoredItem.RecommendedSettings, ItemPriority.Low },
                { MonitoredItem.WindowsUpdateStatus, ItemPriority.Low },
                { MonitoredItem.ValreTecsStatus, ItemPriority.Low },
                { MonitoredItem.RtpStatus, ItemPriority.None },
                { MonitoredItem.MbarStatus, ItemPriority.None },
                { MonitoredItem.MbvpaStatus, ItemPriority.None },
                { MonitoredItem.RansomCorrectionStatus, ItemPriority.None },
                { MonitoredItem.SdeStatus, ItemPriority.None },
                { MonitoredItem.StartupManagement, ItemPriority.None },
                { MonitoredItem.HostFileStatus, ItemPriority.None },
                { MonitoredItem.DataFolderReset, ItemPriority.None },
                { MonitoredItem.WebProtection, ItemPriority.None },
                { MonitoredItem.ExploitProtection, ItemPriority.None },
                { MonitoredItem.Wifi, ItemPriority.None },
                { MonitoredItem.BruteForceProtection, ItemPriority.None },
                { MonitoredItem.TamperProtection, ItemPriority.None },
                { MonitoredItem.RecentScans, ItemPriority.None },
                { MonitoredItem.ScheduledScans, ItemPriority.None },
                { MonitoredItem.BrowserGuard, ItemPriority.None },
                { MonitoredItem.DeviceUptime, ItemPriority.None },
                { MonitoredItem.UACSettings, ItemPriority.None },
                { MonitoredItem.DFPScan, ItemPriority.None },
                { MonitoredItem.IDTPActivation, ItemPriority.None },
                { MonitoredItem.WindowsPrivacySettings, ItemPriority.None },
                { MonitoredItem.RemoteDesktopPrograms, ItemPriority.None },
                { MonitoredItem.FreeMonthlyScan, ItemPriority.None },
                { MonitoredItem.WebcamMonitoringEnable, ItemPriority.None },
                { MonitoredItem.WebcamMonitoring, ItemPriority.None },
                { MonitoredItem.ChromeUpToDate, ItemPriority.None },
                { MonitoredItem.DarkWebMonitor, ItemPriority.None },
                { MonitoredItem.ManualUninstallProtection, ItemPriority.None },
                { MonitoredItem.Payment, ItemPriority.None },
                { MonitoredItem.Social, ItemPriority.None },
                { MonitoredItem.Privacy, ItemPriority.None },
                { MonitoredItem.AttackSurfaceReduction, ItemPriority.None },
                { MonitoredItem.ScamGuard, ItemPriority.None }
            };

        /// <summary>
        /// An exponent below 1 is applied to the problem ratio, so the deduction climbs steeply for
        /// the first extra problems and then flattens toward the maximum. For example, a ratio of
        /// 0.5 becomes about 0.66.
        /// </summary>
        private readonly double _skewingFactor = 0.6;
        private readonly int _maxScore = 100;
        /// <summary>
        /// Each tier's Min/Max pair holds a remaining score rather than a deduction, because the
        /// tier deducts 100 minus the chosen value. High deducts between 31 (one problem) and 60
        /// (every applicable item is a problem), Medium between 10 and 28, and Low between 3 and
        /// 12. With every tier at its maximum, the deductions add up to exactly 100.
        /// </summary>
        private readonly double _highPriorityScoreMinPenalty = 69d;
        private readonly double _highPriorityScoreMaxPenalty = 40d;
        private readonly double _mediumPriorityScoreMinPenalty = 90d;
        private readonly double _mediumPriorityScoreMaxPenalty = 72d;
        private readonly double _lowPriorityScoreMinPenalty = 97d;
        private readonly double _lowPriorityScoreMaxPenalty = 88d;

        /// <summary>
        /// The registration is keyed by this class's name, and the callback passed here releases
        /// ScoreUpdated subscribers when the unsubscription service invokes it.
        /// </summary>
        public TrustedAdvisorScoreService(IUnsubscriptionService unsubscriptionService)
        {
            unsubscriptionService.RegisterForUnsubscription(nameof(TrustedAdvisorScoreService), UnsubscribeViewModels);
        }

        /// <summary>
        /// Raised with the new score only when Update produces a value different from the current
        /// Score.
        /// </summary>
        public event Action<int> ScoreUpdated;

        /// <summary>
        /// Only records the value; nothing in this class reads LastSeenScore, so any comparison
        /// with Score is left to callers.
        /// </summary>
        public void UpdateLastSeenScore(int score)
        {
            LastSeenScore = score;
        }

        /// <summary>
        /// Example: a premium user with one High item in the Problem state and no other problems
        /// loses 31 from the High tier and nothing from the others, so the score is 69 and State
        /// becomes Intervention.
        /// </summary>
        public void Update(IReadOnlyList<SecurityAdvisorItem> items, bool hasPremium)
        {
            var itemsStatesCount = GetItemsStatesCount(items, hasPremium);
            var score = _maxScore
                        - GetHighPriorityPenalty(itemsStatesCount)
                        - GetMediumPriorityPenalty(itemsStatesCount)
                        - GetLowPriorityPenalty(itemsStatesCount);

            // Floors the score at 0 before it is stored.
            if (score < 0)
            {
                score = 0;
            }

            // A new instance starts with Score 0, so an Update that also yields 0 neither sets
            // State nor raises the event.
            if (score != Score)
            {
                Score = score;
                // State is updated before the event so that handlers reading State see the value
                // matching the new Score.
                UpdateState();

                ScoreUpdated?.Invoke(Score);
            }
        }

        public int Score { get; private set; }

        public int LastSeenScore { get; private set; }

        /// <summary>
        /// Set only through UpdateState, so it keeps its default value until the first Update that
        /// changes Score.
        /// </summary>
        public TrustedAdvisorState State { get; private set; }

        /// <summary>
        /// Per-tier tallies for one Update call. Every problem item is also counted as applicable,
        /// so each Problems count never exceeds its Applicables count.
        /// </summary>
        private record StatesCount
        {
            public int ApplicablesHigh { get; set; }
            public int ApplicablesMedium { get; set; }
            public int ApplicablesLow { get; set; }
            public int ProblemsHigh { get; set; }
            public int ProblemsMedium { get; set; }
            public int ProblemsLow { get; set; }
        }

        /// <summary>
        /// Each item is looked up in the priority table selected by hasPremium, and items with
        /// priority None fall through both switches uncounted. An empty list gives all zeros and
        /// hence a score of 100.
        /// </summary>
        private StatesCount GetItemsStatesCount(IReadOnlyList<SecurityAdvisorItem> items, bool hasPremium)
        {
            var statesCount = new StatesCount
            {
                ApplicablesHigh = 0,
                ApplicablesMedium = 0,
                ApplicablesLow = 0,
                ProblemsHigh = 0,
                ProblemsMedium = 0,
                ProblemsLow = 0
            };

            // Leaves out ignored items and items in the Confirm state, so they count neither as
            // applicable nor as problems.
            foreach (var item in items.Where(x => !x.Ignored && x.State != ItemState.Confirm))
            {
                var priority = GetItemPriority(item.Type, hasPremium);

                switch (priority)
                {
                    case ItemPriority.High:
                        statesCount.ApplicablesHigh++;
                        break;
                    case ItemPriority.Medium:
                        statesCount.ApplicablesMedium++;
                        break;
                    case ItemPriority.Low:
                        statesCount.ApplicablesLow++;
                        break;
                }

                // Items that are not problems still count as applicable. This lowers the problem
                // ratio and therefore the deduction.
                if (item.State != ItemState.Problem)
                {
                    continue;
                }

                switch (priority)
                {
                    case ItemPriority.High:
                        statesCount.ProblemsHigh++;
                        break;
                    case ItemPriority.Medium:
                        statesCount.ProblemsMedium++;
                        break;
                    case ItemPriority.Low:
                        statesCount.ProblemsLow++;
                        break;
                }
            }

            return statesCount;
        }

        /// <summary>
        /// Example: with 5 applicable High items and 3 problems, the ratio is (3−1)/(5−1) = 0.5.
        /// Then 0.5^0.6 ≈ 0.66, 0.66 × 29 ≈ 19.1 and 69 − 19.1 ≈ 49.9, so 100 − 49.9 rounds to a
        /// deduction of 50.
        /// </summary>
        private int GetHighPriorityPenalty(StatesCount states)
        {
            if (states.ProblemsHigh == 0)
            {
                return _noPenalty;
            }

            double penalty;
            // A single problem always takes the minimum deduction, whatever the number of
            // applicable items, so 1 problem out of 1 costs 31, not 60.
            if (states.ProblemsHigh == 1)
            {
                penalty = _highPriorityScoreMinPenalty;
            }
            else if (states.ApplicablesHigh == states.ProblemsHigh)
            {
                // Two or more problems, with every applicable item a problem, give the maximum
                // deduction of 60.
                penalty = _highPriorityScoreMaxPenalty;
            }
            else
            {
                // Reached only with at least 2 problems and more applicable items than problem
                // items. The denominator is therefore at least 2 and the ratio lies strictly
                // between 0 and 1, which keeps the result between the two bounds.
                penalty = _highPriorityScoreMinPenalty - Math.Pow((double)(states.ProblemsHigh - 1) / (states.ApplicablesHigh - 1), _skewingFactor) * (_highPriorityScoreMinPenalty - _highPriorityScoreMaxPenalty);
            }

            // Math.Round defaults to MidpointRounding.ToEven, so a remainder of exactly .5 rounds
            // to the even integer.
            return (int)Math.Round(_maxScore - penalty);
        }

        /// <summary>
        /// Uses the same scheme as the High tier with bounds 90 and 72. Example: with 5 applicable
        /// and 3 problems, 0.66 × 18 ≈ 11.9 and 90 − 11.9 ≈ 78.1, so the deduction rounds to 22.
        /// </summary>
        private int GetMediumPriorityPenalty(StatesCount states)
        {
            if (states.ProblemsMedium == 0)
            {
                return _noPenalty;
            }

            double penalty;
            if (states.ProblemsMedium == 1)
            {
                penalty = _mediumPriorityScoreMinPenalty;
            }
            else if (states.ApplicablesMedium == states.ProblemsMedium)
            {
                penalty = _mediumPriorityScoreMaxPenalty;
            }
            else
            {
                penalty = _mediumPriorityScoreMinPenalty - Math.Pow((double)(states.ProblemsMedium - 1) / (states.ApplicablesMedium - 1), _skewingFactor) * (_mediumPriorityScoreMinPenalty - _mediumPriorityScoreMaxPenalty);
            }

            return (int)Math.Round(_maxScore - penalty);
        }

        /// <summary>
        /// Uses the same scheme with bounds 97 and 88. Example: with 5 applicable and 3 problems,
        /// 0.66 × 9 ≈ 5.9 and 97 − 5.9 ≈ 91.1, so the deduction rounds to 9.
        /// </summary>
        private int GetLowPriorityPenalty(StatesCount states)
        {
            if (states.ProblemsLow == 0)
            {
                return _noPenalty;
            }

            double penalty;
            if (states.ProblemsLow == 1)
            {
                penalty = _lowPriorityScoreMinPenalty;
            }
            else if (states.ApplicablesLow == states.ProblemsLow)
            {
                penalty = _lowPriorityScoreMaxPenalty;
            }
            else
            {
                penalty = _lowPriorityScoreMinPenalty - Math.Pow((double)(states.ProblemsLow - 1) / (states.ApplicablesLow - 1), _skewingFactor) * (_lowPriorityScoreMinPenalty - _lowPriorityScoreMaxPenalty);
            }
            return (int)Math.Round(_maxScore - penalty);
        }

        /// <summary>
        /// Maps Score to bands: 0–69 is Intervention, 70–79 NeedsImprovement, 80–94 Ok, 95–99 Good
        /// and 100 Great. The arms are tested from the top down, so each one catches only scores
        /// above the previous bound. Any High problem (at least 31 off) lands in Intervention.
        /// </summary>
        private void UpdateState()
        {
            State = Score switch
            {
                <= 69 => TrustedAdvisorState.Intervention,
                <= 79 => TrustedAdvisorState.NeedsImprovement,
                <= 94 => TrustedAdvisorState.Ok,
                <= 99 => TrustedAdvisorState.Good,
                _ => TrustedAdvisorState.Great,
            };
        }

        /// <summary>
        /// hasPremium only selects the table, and an item type absent from that table throws
        /// KeyNotFoundException.
        /// </summary>
        private ItemPriority GetItemPriority(MonitoredItem itemType, bool hasPremium)
        {
            if (!hasPremium)
            {
                return MonitoredFreeItemsPriority[itemType];
            }

            return MonitoredPremiumItemsPriority[itemType];
        }

        /// <summary>
        /// Hands the helper the current ScoreUpdated delegate and a callback that removes a given
        /// delegate from the event. This is the method registered in the constructor.
        /// </summary>
        private void UnsubscribeViewModels()
        {
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScoreUpdated, del => ScoreUpdated -= del);
        }
    }
}
