/*
 * Checks the security advisor built by PelvaZo.AppContainer against the protection service. It
 * covers which monitored items start as problems, how ignoring, restoring and resolving change
 * them, and how TrustedAdvisorScoreService turns item states into a score and band. Each test
 * resolves its services from a new container, connects _valreTec and then calls
 * InitAndRegisterToService before reading MonitoredItems. Ignored items are kept by enum name in
 * CymeTro's SecurityAdvisorSettings. The score tests rely on per-item weights for the free and
 * premium licences.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Prism.Ioc;
using Xunit;

namespace PelvaZo.Tests.Services
{
    /// <summary>The advisor's monitored items, read from the services of this PC and the scan history the protection service logs.</summary>
    [Collection(ProtectionServiceCollection.Name)]
    public sealed class SecurityAdvisorServiceTests : ProtectionServiceTest
    {
        [Fact]
        public async Task A_scan_resolves_the_recent_scans_item_and_an_ignored_item_stays_ignored_until_restored()
        {
            var container = PelvaZo.AppContainer.Create(_valreTec, _unsubscription);
            var settings = container.Resolve<ICymeTro>();
            var scanService = container.Resolve<IScanService>();
            var advisor = container.Resolve<ISecurityAdvisorService>();
            _valreTec.Connect();
            // Stored as the enum's name string before initialisation, so the advisor starts with
            // ScheduledScans already ignored.
            settings.AddOrUpdate<SecurityAdvisorSettings>(advisor => advisor.SecurityAdvisorIgnoredItems.Add(MonitoredItem.ScheduledScans.ToString()));
            var problems = new List<MonitoredItem>();
            var resolved = new TaskCompletionSource();
            // By the end, only the restored ScheduledScans item has raised NewProblem; the
            // RecentScans problem present from the start does not appear in this list.
            advisor.NewProblem += item => problems.Add(item.Type);
            advisor.MonitoredItemChanged += item =>
            {
                if (item.Type == MonitoredItem.RecentScans && item.State == ItemState.Ok)
                {
                    resolved.TrySetResult();
                }
            };

            advisor.InitAndRegisterToService();
            var recentScans = advisor.MonitoredItems.Single(item => item.Type == MonitoredItem.RecentScans);
            var scheduledScans = advisor.MonitoredItems.Single(item => item.Type == MonitoredItem.ScheduledScans);
            Assert.Equal(ItemState.Problem, recentScans.State);
            Assert.True(scheduledScans.Ignored);
            // An ignored item is not offered as a suggestion.
            Assert.False(advisor.IsSuggestion(scheduledScans));

            // A completed scan, even of an empty folder, is enough to move RecentScans to Ok.
            var parameters = scanService.GetScanParameters(_ScanType.ScanType_Custom);
            parameters.AddCustomScanPath(Directory.CreateDirectory(Path.Combine(_root.FullName, "items")).FullName);
            scanService.StartScan(parameters);
            await resolved.Task.WaitAsync(TimeSpan.FromSeconds(20));

            // Restoring brings the item back, which raises NewProblem for it and removes its name
            // from the stored ignored list.
            advisor.RestoreItem(scheduledScans, false);

            Assert.False(scheduledScans.Ignored);
            Assert.Equal([MonitoredItem.ScheduledScans], problems);
            Assert.Empty(settings.GetModel<SecurityAdvisorSettings>().SecurityAdvisorIgnoredItems);
        }

        /// <summary>The free licence weighs the automatic updates item high: its problem alone takes 31 off the score.</summary>
        [Fact]
        public void A_problem_lowers_the_advisor_score_into_its_band_and_ignoring_or_resolving_it_raises_the_score_again()
        {
            var container = PelvaZo.AppContainer.Create(_valreTec, _unsubscription);
            var advisor = container.Resolve<ISecurityAdvisorService>();
            var score = container.Resolve<ITrustedAdvisorScoreService>();
            _valreTec.Connect();

            advisor.InitAndRegisterToService();
            var autoUpdates = advisor.MonitoredItems.Single(item => item.Type == MonitoredItem.MBAutoUpdates);
            // Captured while the automatic updates problem still counts; every later score is
            // compared with it.
            int withProblem = score.Score;
            Assert.Equal(ItemState.Problem, autoUpdates.State);
            Assert.Equal(TrustedAdvisorState.Intervention, score.State);

            // Ignoring takes the item's weight out of the problems, so the score rises by exactly
            // 31, for example from 60 to 91, and restoring returns it to the captured value.
            advisor.IgnoreItem(autoUpdates);
            Assert.Equal(withProblem + 31, score.Score);
            advisor.RestoreItem(autoUpdates);
            Assert.Equal(withProblem, score.Score);

            // Resolving has the same effect on the score as ignoring.
            advisor.ResolveItem(autoUpdates);
            Assert.Equal(withProblem + 31, score.Score);
            // InRange compares enum values by their order, so the band must lie between Good and
            // Excellent inclusive.
            Assert.InRange(score.State, TrustedAdvisorState.Good, TrustedAdvisorState.Excellent);
        }

        [Fact]
        public void Every_item_has_a_weight_for_free_and_premium_and_real_time_protection_weighs_only_for_premium()
        {
            // Built directly, without the container, so only its weight tables and Update are
            // exercised.
            var score = new TrustedAdvisorScoreService(_unsubscription);
            Assert.All(Enum.GetValues<MonitoredItem>(), item =>
                Assert.True(score.MonitoredFreeItemsPriority.ContainsKey(item) && score.MonitoredPremiumItemsPriority.ContainsKey(item), item.ToString()));
            // Distinct keeps one item per enum value. Every item but real-time protection keeps
            // the state the constructor gives it, which counts as no problem, as the free score of
            // 100 shows.
            var items = Enum.GetValues<MonitoredItem>().Distinct().Select(item => new SecurityAdvisorItem(item, null, null)).ToList();
            items.Single(item => item.Type == MonitoredItem.RealtimeProtection).State = ItemState.Problem;

            // On the free licence real-time protection weighs nothing, so its problem leaves the
            // full 100 and the Great band.
            score.Update(items, hasPremium: false);
            Assert.Equal((100, TrustedAdvisorState.Great), (score.Score, score.State));
            // On premium the same problem takes 31 off the full score, 100 - 31 = 69, which falls
            // in the Intervention band.
            score.Update(items, hasPremium: true);
            Assert.Equal((69, TrustedAdvisorState.Intervention), (score.Score, score.State));
        }

        [Fact]
        public void Resolving_the_automatic_updates_item_turns_them_on_and_the_item_follows_the_setting()
        {
            var container = PelvaZo.AppContainer.Create(_valreTec, _unsubscription);
            var advisor = container.Resolve<ISecurityAdvisorService>();
            _valreTec.Connect();
            advisor.InitAndRegisterToService();
            var changed = new List<MonitoredItem>();
            advisor.MonitoredItemChanged += item => changed.Add(item.Type);
            var autoUpdates = advisor.MonitoredItems.Single(item => item.Type == MonitoredItem.MBAutoUpdates);
            Assert.Equal(ItemState.Problem, autoUpdates.State);

            // Resolving acts on the service itself: it turns AutoUpdateSdkCtlr on through
            // IUpdateService.
            advisor.ResolveItem(autoUpdates);

            Assert.True(container.Resolve<IUpdateService>().AutoUpdateSdkCtlr);
            Assert.Equal(ItemState.Ok, autoUpdates.State);
            // The item becomes Ok by following the setting, and raises MonitoredItemChanged
            // exactly once, with no other item changing.
            Assert.Equal([MonitoredItem.MBAutoUpdates], changed);
        }
    }
}
