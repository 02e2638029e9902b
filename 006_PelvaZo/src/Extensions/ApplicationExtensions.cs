/*
 * Wires up the notification and security-advisor services from the Prism container at startup, and
 * prunes old advisor history. Each Resolve method pulls its services from the container, then
 * subscribes handlers that feed the notification scheduler, the advisor history repository and the
 * analytics user properties. The advisor change handler builds a snapshot of every monitored
 * item's state and ignored flag on each change. It also pushes the open, resolved and ignored
 * issue lists as user properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelvaZo.Core;
using SecurityAdvisorEnums = PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Data.Repositories;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using PelvaZo.Tray.Extensions;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Ioc;

namespace PelvaZo.Extensions;

public static class ApplicationExtensions
{
    public static void ResolveNotificationService(this IContainerProvider container)
    {
        var logger = container.Resolve<ILoggerFactory>().CreateLogger("ApplicationExtensions");

        var notificationsManager = container.Resolve<INotificationsManager>();
        var windowsNotificationsFilterService = container.Resolve<IWindowsNotificationsFilterService>();
        var notificationsScheduler = container.Resolve<INotificationsScheduler>();
        // These two are resolved without keeping the result, so only their creation by the
        // container matters here.
        container.Resolve<ICustomTrayNotificationService>();
        container.Resolve<ITrayNotificationTelemetryService>();

        // Notifications the manager reports as added are handed to the scheduler on the UI thread.
        // The filter service's Filter is passed in as the filter, and n => n passes each item
        // through unchanged.
        notificationsManager.SubscribeOnUiThread(ItemChangeType.Add, n => notificationsScheduler.Add(n), n => n, windowsNotificationsFilterService.Filter);
        logger.Info("Initialized CustomTrayNotificationService");
    }

    public static void CleanupNotifications(this IContainerProvider container)
    {
    }

    public static void ResolveAdvisorServices(this IContainerProvider container)
    {
        var advisorService = container.Resolve<ISecurityAdvisorService>();
        var advisorRepository = container.Resolve<IAdvisorRepository>();
        var amplitudeService = container.Resolve<IAmplitudeService>();
        var cymetro = container.Resolve<ICymeTro>();

        // The advisor service is initialised before its MonitoredItemChanged handler is attached
        // below.
        advisorService.InitAndRegisterToService();
        // Follows the licence states and their scores from the start; App starts its monitoring of
        // the protection layers when the licence changes.
        container.Resolve<Services.SecurityAdvisor.ITrustedAdvisorUpgradeExperienceService>();

        // Before first startup has completed, the current advisor states are sent once up front;
        // after that, only change events resend them.
        if (!cymetro.GetModel<ApplicationSettings>().FirstStartupCompleted)
        {
            UpdateAdvisorUserPropertiesStates(advisorService, amplitudeService);
        }

        // On every change the user properties are recomputed from the full item list, and a
        // history row is stored holding the whole snapshot, not just the changed item.
        advisorService.MonitoredItemChanged += (item) =>
        {
            UpdateAdvisorUserPropertiesStates(advisorService, amplitudeService);

            // Keyed by item type. Add throws if two monitored items report the same Type.
            var logItems = new Dictionary<SecurityAdvisorEnums.MonitoredItem, AdvisorItemState>();
            foreach (var monitoredItem in advisorService.MonitoredItems)
            {
                logItems.Add(monitoredItem.Type, new AdvisorItemState
                {
                    State = monitoredItem.State,
                    Ignored = monitoredItem.Ignored
                });
            }

            // Every type read below must be present in MonitoredItems, or the indexer throws
            // KeyNotFoundException and no row is stored. ChangedItemType records which item raised
            // this event.
            var entry = new AdvisorHistory
            {
                ChangedItemType = item.Type,
                WebProtection = logItems[SecurityAdvisorEnums.MonitoredItem.WebProtection],
                MalwareProtection = logItems[SecurityAdvisorEnums.MonitoredItem.MalwareProtection],
                RansomwareProtection = logItems[SecurityAdvisorEnums.MonitoredItem.RansomwareProtection],
                ExploitProtection = logItems[SecurityAdvisorEnums.MonitoredItem.ExploitProtection],
                Firewall = logItems[SecurityAdvisorEnums.MonitoredItem.Firewall],
                Wifi = logItems[SecurityAdvisorEnums.MonitoredItem.Wifi],
                BruteForceProtection = logItems[SecurityAdvisorEnums.MonitoredItem.BruteForceProtection],
                TamperProtection = logItems[SecurityAdvisorEnums.MonitoredItem.TamperProtection],
                MBAutoUpdates = logItems[SecurityAdvisorEnums.MonitoredItem.MBAutoUpdates],
                WindowsUpdates = logItems[SecurityAdvisorEnums.MonitoredItem.WindowsUpdates],
                RecentScans = logItems[SecurityAdvisorEnums.MonitoredItem.RecentScans],
                ScheduledScans = logItems[SecurityAdvisorEnums.MonitoredItem.ScheduledScans],
                BrowserGuard = logItems[SecurityAdvisorEnums.MonitoredItem.BrowserGuard],
                DeviceUptime = logItems[SecurityAdvisorEnums.MonitoredItem.DeviceUptime],
                StartupImpact = logItems[SecurityAdvisorEnums.MonitoredItem.StartupImpact],
                AntiVirusPrograms = logItems[SecurityAdvisorEnums.MonitoredItem.AntiVirusPrograms],
                UACSettings = logItems[SecurityAdvisorEnums.MonitoredItem.UACSettings],
                DFPScan = logItems[SecurityAdvisorEnums.MonitoredItem.DFPScan],
                IDTPActivation = logItems[SecurityAdvisorEnums.MonitoredItem.IDTPActivation],
                WindowsPrivacySettings = logItems[SecurityAdvisorEnums.MonitoredItem.WindowsPrivacySettings],
                RemoteDesktopPrograms = logItems[SecurityAdvisorEnums.MonitoredItem.RemoteDesktopPrograms],
                MonthlyScan =  logItems[SecurityAdvisorEnums.MonitoredItem.MonthlyScan],
                WebcamMonitoringEnable =  logItems[SecurityAdvisorEnums.MonitoredItem.WebcamMonitoringEnable],
                WebcamMonitoring = logItems[SecurityAdvisorEnums.MonitoredItem.WebcamMonitoring]
            };

            advisorRepository.Add(entry);
        };
    }

    public static void CleanupAdvisorHistory(this IContainerProvider container)
    {
        var repo = container.Resolve<IAdvisorRepository>();
        // Uses a strict less-than against UTC now minus 30 days, so Timestamp must be in UTC. Run
        // on day 40, rows stamped before day 10 are removed and a row exactly 30 days old is kept.
        repo.RemoveAll(entry => entry.Timestamp < DateTime.UtcNow.AddDays(-30));
    }

    public static void ResolveApplicationsScannerService(this IContainerProvider container)
    {
        var applicationsScannerService = container.Resolve<IApplicationsScannerService>();
        var amplitudeService = container.Resolve<IAmplitudeService>();

        var remoteDesktopApps = applicationsScannerService.GetInstalledApplications(Core.Enums.ApplicationType.RemoteDesktop);
        // An empty result sends null rather than an empty array, so the property is left unset
        // instead of being set to an empty list.
        amplitudeService.AddEventWithCustomUserProperties("Remote Desktop Programs", new AmplitudeUserProperties
        {
            RemoteDesktopPrograms = remoteDesktopApps.Any() ? remoteDesktopApps.Select(app => app.DisplayName).ToArray() : null
        });
    }

    private static void UpdateAdvisorUserPropertiesStates(ISecurityAdvisorService advisorService, IAmplitudeService amplitudeService)
    {
        // These queries are lazy: Any and ToArray each re-enumerate MonitoredItems. An item whose
        // state is neither Issue nor Pass lands in neither list.
        var issues = advisorService.MonitoredItems.Where(x => x.State == SecurityAdvisorEnums.ItemState.Issue).Select(x => x.Type.ToString());
        var passes = advisorService.MonitoredItems.Where(x => x.State == SecurityAdvisorEnums.ItemState.Pass).Select(x => x.Type.ToString());
        // Ignored is checked regardless of state, so an ignored item in the Issue state appears in
        // both the open and the ignored lists.
        var ignoredIssues = advisorService.MonitoredItems.Where(x => x.Ignored).Select(x => x.Type.ToString());

        amplitudeService.AddEventWithCustomUserProperties("Update TrustedAdvisorStates", new AmplitudeUserProperties
        {
            AdvisorOpenIssues = issues.Any() ? issues.ToArray() : null,
            AdvisorResolvedIssues = passes.Any() ? passes.ToArray() : null,
            AdvisorIgnoredIssues = ignoredIssues.Any() ? ignoredIssues.ToArray() : null
        });
    }
}
