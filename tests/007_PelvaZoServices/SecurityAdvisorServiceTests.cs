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
            settings.AddOrUpdate<SecurityAdvisorSettings>(advisor => advisor.SecurityAdvisorIgnoredItems.Add(MonitoredItem.ScheduledScans.ToString()));
            var problems = new List<MonitoredItem>();
            var resolved = new TaskCompletionSource();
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
            Assert.False(advisor.IsSuggestion(scheduledScans));

            var parameters = scanService.GetScanParameters(_ScanType.ScanType_Custom);
            parameters.AddCustomScanPath(Directory.CreateDirectory(Path.Combine(_root.FullName, "items")).FullName);
            scanService.StartScan(parameters);
            await resolved.Task.WaitAsync(TimeSpan.FromSeconds(20));

            advisor.RestoreItem(scheduledScans, false);

            Assert.False(scheduledScans.Ignored);
            Assert.Equal([MonitoredItem.ScheduledScans], problems);
            Assert.Empty(settings.GetModel<SecurityAdvisorSettings>().SecurityAdvisorIgnoredItems);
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

            advisor.ResolveItem(autoUpdates);

            Assert.True(container.Resolve<IUpdateService>().AutoUpdateSdkCtlr);
            Assert.Equal(ItemState.Ok, autoUpdates.State);
            Assert.Equal([MonitoredItem.MBAutoUpdates], changed);
        }
    }
}
