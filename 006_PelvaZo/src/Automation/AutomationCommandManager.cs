/*
 * Turns automation commands into UI actions by publishing Prism events, navigating regions,
 * starting scans, showing dialogs and changing notification settings. The plain overload first
 * closes open modals and dialogs, then handles one command; several commands ask the
 * tamper-protection service about a lock and do nothing more while it stays locked. The overload
 * that takes arguments handles notification, context-scan and activation commands, and hands any
 * call with no arguments to the plain overload. Context scans read a .tmp file of paths, keep
 * those that exist and start a custom scan over them. The tray service is set after construction,
 * and dialogs run through the UI context captured when the object is built, so it must be
 * constructed on the UI thread.
 */
using Draberia.Protection.Interop;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Extensions;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Events.Dialogs;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Events;
using PelvaZo.Services.DiRegistration;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using PelvaZo.Tray.Interfaces;
using PelvaZo.Views;
using Microsoft.Extensions.Logging;
using Prism.Events;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using static PelvaZo.Enums.Enums;
using static PelvaZo.Enums.ScannerEnums;
// ScanParameters stands twice among the imported namespaces: the scan service hands out its own.
using ScanParameters = PelvaZo.Services.ScanParameters;

namespace PelvaZo.Automation;

public class AutomationCommandManager : IAutomationCommandManager
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IRegionManager _regionManager;
    private readonly IScanService _scanService;
    private readonly IHistoryService _historyService;
    private readonly IAmplitudeService _amplitudeService;
    private readonly ITamperProtectionService _tamperProtectionService;
    private readonly INotificationsManager _notificationsManager;
    private readonly ICymeTro _cymeTro;
    private readonly IDialogService _dialogService;
    /// <summary>
    /// Captured in the constructor; Send runs each dialog on the UI thread and blocks the calling
    /// thread until ShowDialog returns.
    /// </summary>
    private readonly SynchronizationContext _uiContext;
    private readonly ILicenseService _licenseService;
    private readonly IMonthlyScanService _monthlyScanService;
    private readonly ILogger<AutomationCommandManager> _logger;
    private readonly ISettingsTelemetryService _settingsTelemetryService;
    private readonly ITrialService _trialService;
    /// <summary>
    /// Not injected: it stays null until SetTrayService is called, and TrayMenu does nothing while
    /// it is null.
    /// </summary>
    private ITrayService _trayService;


    /// <summary>
    /// Compared by exact, case-sensitive string match with Path.GetExtension, which includes the
    /// dot, so "paths.tmp" passes and "paths.TMP" is rejected.
    /// </summary>
    private const string TMP_EXTENSION = ".tmp";

    public AutomationCommandManager(
        IEventAggregator eventAggregator,
        IRegionManager regionManager,
        IScanService scanService,
        IHistoryService historyService,
        IAmplitudeService amplitudeService,
        INotificationsManager notificationsManager,
        ILoggerFactory loggerFactory,
        ITamperProtectionService tamperProtectionService,
        ICymeTro cymeTro,
        IDialogService dialogService,
        ILicenseService licenseService,
        IMonthlyScanService monthlyScanService,
        ISettingsTelemetryService settingsTelemetryService,
        ITrialService trialService)
    {
        // SynchronizationContext.Current is a DispatcherSynchronizationContext only on a WPF
        // dispatcher thread; anywhere else construction throws before any field is assigned.
        _uiContext = SynchronizationContext.Current;
        if (_uiContext is not DispatcherSynchronizationContext)
        {
            throw new InvalidOperationException("AutomationCommandManager must be constructed on the UI thread.");
        }

        _eventAggregator = eventAggregator;
        _regionManager = regionManager;
        _scanService = scanService;
        _historyService = historyService;
        _amplitudeService = amplitudeService;
        _notificationsManager = notificationsManager;
        _tamperProtectionService = tamperProtectionService;
        _cymeTro = cymeTro;
        _dialogService = dialogService;
        _licenseService = licenseService;
        _monthlyScanService = monthlyScanService;
        _settingsTelemetryService = settingsTelemetryService;
        _trialService = trialService;
        _logger = loggerFactory.CreateLogger<AutomationCommandManager>();
        _logger.Info("AutomationCommandManager initialized.");
    }

    /// <summary>
    /// Every command, including an unrecognized one and one whose area stays locked, first closes
    /// the secondary modal, the primary modal and dialogs, so the user is left with closed windows
    /// rather than stale ones.
    /// </summary>
    public void ExecuteAutomationCommand(AutomationCommand automationCommand)
    {
        // Close any existing modals
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        _eventAggregator.GetEvent<CloseDialogsEvent>().Publish();

        switch (automationCommand)
        {
            // The allow-list primary modal is published first and the select-type secondary modal
            // second, both only when the lock check passes.
            case AutomationCommand.AddAllowList:
            {
                // Each lock check asks for the password of a locked screen. One left locked stays closed.
                if (!_tamperProtectionService.IsAllowListLocked(promptForPasswordIfLocked: true))
                {
                    _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                        .Publish(PrimaryModalType.AllowList);
                    _eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
                        .Publish(SecondaryModalType.AllowList_SelectType);
                }
                break;
            }
            case AutomationCommand.AddScheduledScan:
            {
                // Opens the scanner on its scheduler tab and then publishes the schedule-scan
                // secondary modal.
                if (!_tamperProtectionService.IsScanSchedulerLocked(promptForPasswordIfLocked: true))
                {
                    var navParams = new NavigationParameters();
                    navParams.Add("tab", ScannerTab.ScanScheduler);
                    _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                        .Publish(PrimaryModalType.Scanner, navParams);
                    _eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
                        .Publish(SecondaryModalType.ScheduleScan);
                }
                break;
            }
            case AutomationCommand.StartQuickScan:
            {
                // Starts the quick scan straight away, with no lock check and no check of the
                // current scan state, then opens the scanner on its status tab.
                _scanService.StartScan(_scanService.GetScanParameters(Draberia.Protection.Interop._ScanType.ST_QUICK));
                var navParams = new NavigationParameters();
                navParams.Add("tab", ScannerTab.ScanStatus);
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.Scanner, navParams);
                break;
            }
            case AutomationCommand.StartFullScan:
            {
                _scanService.StartScan(_scanService.GetScanParameters(Draberia.Protection.Interop._ScanType.ST_FULL));
                var navParams = new NavigationParameters();
                navParams.Add("tab", ScannerTab.ScanStatus);
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.Scanner, navParams);
                break;
            }
            case AutomationCommand.Trial:
            {
                var navParams = new NavigationParameters();
                // The "navigationSource" value tells the trial confirmation modal that it was
                // opened by an assistant command.
                navParams.Add("navigationSource", "AssistantCommand");
                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
                    .Publish(SecondaryModalType.TrialConfirmation, navParams);
                break;
            }
            case AutomationCommand.Dashboard:
            {
                ShowDashboard();
                break;
            }
            case AutomationCommand.ManageAllowList:
            {
                if (!_tamperProtectionService.IsAllowListLocked(promptForPasswordIfLocked: true))
                {
                    _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                        .Publish(PrimaryModalType.AllowList);
                }
                break;
            }
            case AutomationCommand.DeviceInfo:
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.DeviceSummary);
                break;
            }
            case AutomationCommand.Detections:
                MessageBox.Show($"Can't implement '--{automationCommand}' until we have sufficient Iris support", "MB5 test automation TODO");
                break;
            case AutomationCommand.History:
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.DeviceSummary);
                break;
            }
            case AutomationCommand.History_QuarantinedItems:
            {
                if (!_tamperProtectionService.IsQuarantineLocked(promptForPasswordIfLocked: true))
                {
                    var navParams = new NavigationParameters();
                    navParams.Add("tab", DetectionHistoryTab.QuarantinedItems);
                    _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                        .Publish(PrimaryModalType.DetectionHistory, navParams);
                }
                break;
            }
            case AutomationCommand.History_ScanReports:
            {
                if (!_tamperProtectionService.IsReportsLocked(promptForPasswordIfLocked: true))
                {
                    var navParams = new NavigationParameters();
                    navParams.Add("tab", ScannerTab.ScanReports);
                    _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                        .Publish(PrimaryModalType.Scanner, navParams);
                }
                break;
            }
            case AutomationCommand.History_ScanResults:
            {
                // Results are shown only when the history service holds at least one report; with
                // none, a message box explains why nothing opens.
                if (_historyService.Reports.Any())
                {
                    _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                        .Publish(PrimaryModalType.Scanner);
                    // After the scanner modal is requested, its content region is navigated
                    // straight to ScanResultsView rather than choosing a tab through navigation
                    // parameters.
                    _regionManager.RequestNavigate(Core.RegionNames.ScannerContentRegion, nameof(ScanResultsView));
                }
                else
                {
                    MessageBox.Show("Can't show scan results, no scan history", "Draberia");
                }
                break;
            }
            case AutomationCommand.History_ScanScheduler:
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.Scanner);
                break;
            }
            case AutomationCommand.History_ScheduledScans:
            {
                if (!_tamperProtectionService.IsScanSchedulerLocked(promptForPasswordIfLocked: true))
                {
                    var navParams = new NavigationParameters();
                    navParams.Add("tab", ScannerTab.ScanScheduler);
                    _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                        .Publish(PrimaryModalType.Scanner, navParams);
                }
                break;
            }
            case AutomationCommand.Settings:
            {
                if (!_tamperProtectionService.IsGeneralLocked(promptForPasswordIfLocked: true))
                {
                    // Fills the three main-window regions before publishing the request that
                    // selects the General settings page.
                    _regionManager.RequestNavigate(Core.RegionNames.MainWindowContentRegion, nameof(SettingsView));
                    _regionManager.RequestNavigate(Core.RegionNames.MainHeaderRegion, nameof(MainHeaderView));
                    _regionManager.RequestNavigate(Core.RegionNames.NavigationBarRegion, nameof(MainNavigationBarView));
                    _eventAggregator
                        .GetEvent<MainContentRegionNavigationRequested>()
                        .Publish(IMainContentRegionNavigationParams.Settings(SettingsPage.General));
                }
                break;
            }
            case AutomationCommand.Summary:
            {
                if (_historyService.Reports.Any())
                {
                    var navParams = new NavigationParameters();
                    navParams.Add("tab", ScannerTab.ScanStatus);
                    navParams.Add("scannerPage", ScannerPage.Select);
                    // A second NavigationParameters is nested under "pageNavigationParameters" so
                    // that ShowScanReport = true reaches the page chosen by "scannerPage".
                    navParams.Add("pageNavigationParameters", new NavigationParameters
                    {
                        { ScanResultsOptionsView.ShowScanReport, true }
                    });
                    _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                        .Publish(PrimaryModalType.Scanner, navParams);
                }
                else
                {
                    MessageBox.Show("Can't show summary, no scan history", "Draberia");
                }
                break;
            }
            case AutomationCommand.TrialSummary:
            {
                MessageBox.Show($"Can't implement '--{automationCommand}' until/unless we have a trial summary screen to display", "MB5 test automation TODO");
                break;
            }
            case AutomationCommand.VPN:
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.VPNPanel);
                break;
            }
            case AutomationCommand.Identity:
            {
                _eventAggregator
                    .GetEvent<MainContentRegionNavigationRequested>()
                    .Publish(IMainContentRegionNavigationParams.Identity(IdentityPage.Marketing));
                break;
            }
            case AutomationCommand.WindowsPrivacySettings:
            {
                _eventAggregator
                    .GetEvent<MainContentRegionNavigationRequested>()
                    .Publish(IMainContentRegionNavigationParams.PrivacyControls(PrivacyControlsTab.WindowsPrivacySettings));
                break;
            }
            case AutomationCommand.ScamGuard:
            {
                // ScamGuard is given null navigation parameters.
                _eventAggregator.GetEvent<MainContentRegionNavigationRequested>()
                    .Publish(IMainContentRegionNavigationParams.ScamGuard(null));
                break;
            }
            case AutomationCommand.VPNConnectionRules_Require:
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.VPNConnectionRules_Require);
                break;
            }
            case AutomationCommand.VPNConnectionRules_Bypass:
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.VPNConnectionRules_Bypass);
                break;
            }
            case AutomationCommand.WindowsFirewallOverview:
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.WindowsFirewallControl);
                break;
            }
            case AutomationCommand.WindowsFirewallLogs:
            {
                var navParams = new NavigationParameters();
                navParams.Add("tab", WindowsFirewallControlTab.Overview);
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.WindowsFirewallControl, navParams);
                break;
            }
            case AutomationCommand.WindowsFirewallRules:
            {
                var navParams = new NavigationParameters();
                navParams.Add("tab", WindowsFirewallControlTab.Logs);
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.WindowsFirewallControl, navParams);
                break;
            }
            case AutomationCommand.WindowsFirewallTools:
            {
                var navParams = new NavigationParameters();
                navParams.Add("tab", WindowsFirewallControlTab.Rules);
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
                    .Publish(PrimaryModalType.WindowsFirewallControl, navParams);
                break;
            }
            case AutomationCommand.MonthlySummary:
            {
                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
                    .Publish(SecondaryModalType.MonthlySummary);
                break;
            }
            case AutomationCommand.TrayMenu:
            {
                // Does nothing when SetTrayService has not yet been called.
                _trayService?.ShowTrayMenu();
                break;
            }
            case AutomationCommand.ActivateLicense:
            {
                // Only calls the license service's Check; no modal is opened here.
                _licenseService.Check();
                break;
            }
            case AutomationCommand.NotificationSettings:
            {
                if (!_tamperProtectionService.IsNotificationsLocked(promptForPasswordIfLocked: true))
                {
                    ShowNotificationSettings();
                }
                break;
            }
            case AutomationCommand.ActivateSilentProtection:
            {
                // In case of trial, we need to send amplitude event for trial ending
                if (_licenseService.LicenseStatePremium is _LicenseStateEnum.LicenseStateEnumPremium)
                {
                    // This branch runs only in the premium license state; the return value of
                    // ConsumeTrialJustEnded alone decides whether END_TRIAL is sent, with the
                    // command name, "ActivateSilentProtection", as its source.
                    if (_trialService.ConsumeTrialJustEnded())
                    {
                        _amplitudeService.AddEvent(UserAnalyticsEvents.END_TRIAL, new AmplitudeEventProperties()
                        {
                            Source = $"{automationCommand}",
                        });
                    }

                    // Scan Schedule
                    if (!_monthlyScanService.ScanEnabled)
                    {
                        // A monthly scan is created only when scanning is not already enabled, so
                        // repeating the command does not create a second one.
                        _monthlyScanService.Create();
                    }

                    // Silence Notifications
                    DisableLeastHelpfulNotifications(true);

                    // Show Dashboard
                    ShowDashboard();

                    // Show Dialog
                    ShowNotificationsDisabledDialog(
                        titleKey: "SilentProtectionEnabledTitle",
                        bodyKey: "SilentProtectionEnabledBody",
                        automationID: PelvaZo.Enums.Enums.DialogScreenAutomationIDs.SilentProtectionEnabled
                    );
                }
                // Unlike SilenceNotifications, this command is gated on the premium license state
                // and not on the notifications lock; outside that state it does nothing beyond
                // closing modals.
                break;
            }
            case AutomationCommand.SilenceNotifications:
            {
                // Passes false, so SilentProtectionEnabled is left unchanged while the same four
                // notification kinds are turned off.
                if (!_tamperProtectionService.IsNotificationsLocked(promptForPasswordIfLocked: true))
                {
                    // Silence Notifications
                    DisableLeastHelpfulNotifications(false);

                    // Show Notification Setting page
                    ShowNotificationSettings();

                    // Show Dialog
                    ShowNotificationsDisabledDialog(
                        titleKey: "NotificationsSilencedTitle",
                        bodyKey: "NotificationsSilencedBody",
                        automationID: PelvaZo.Enums.Enums.DialogScreenAutomationIDs.NotificationSilenced
                    );
                }
                break;
            }
            default:
                // Reached by any command without a case above, including those that are only
                // meaningful with arguments.
                MessageBox.Show("Unrecognized command.", "Draberia");
                break;
        }
    }

    /// <summary>
    /// Opens the main window through MainWindowOpenRequested on the Notifications settings page,
    /// marking "notification" as the navigation source.
    /// </summary>
    private void ShowNotificationSettings()
    {
        var navParams = new NavigationParameters();
        navParams.Add(SettingsView.ShowSettingsPage, SettingsPage.Notifications);
        navParams.Add("navigationSource", "notification");

        var mainWinOpenPayload = new MainWindowNavigationPayload
        {
            OpenReason = OpenReason.Automation, // Must use automation to force tab navigation
            NavigationParameters = navParams
        };
        var mainWinEvt = _eventAggregator.GetEvent<MainWindowOpenRequested>();
        mainWinEvt.Publish(mainWinOpenPayload);
    }

    private void ShowDashboard()
    {
        // Asks the main window to open with "ShowDashboard" set to true, using the automation open
        // reason.
        NavigationParameters navParams = new();
        navParams.Add("ShowDashboard", true);
        MainWindowNavigationPayload mainWinOpenPayload = new()
        {
            OpenReason = OpenReason.Automation,
            NavigationParameters = navParams
        };
        var mainWinEvt = _eventAggregator.GetEvent<MainWindowOpenRequested>();
        mainWinEvt.Publish(mainWinOpenPayload);
    }

    /// <summary>
    /// The title key fills both "header" and "title"; every string is translated on the calling
    /// thread before Send, and the empty callback discards the dialog result.
    /// </summary>
    private void ShowNotificationsDisabledDialog(string titleKey, string bodyKey, string automationID)
    {
        var dialogParams = new DialogParameters
        {
            { "header", TranslationService.GetValue(titleKey) },
            { "title", TranslationService.GetValue(titleKey) },
            { "body", TranslationService.GetValue(bodyKey) },
            { "buttonTextPrimary", TranslationService.GetValue("GotIt") },
            { "automationID", automationID },
        };

        // Send is synchronous, so the command does not return until the dialog call has finished
        // on the UI thread.
        _uiContext.Send(_ =>
        {
            _dialogService.ShowDialog(Defines.DialogType.NotificationsDisabledInfoDialog.ToString(), dialogParams, result =>
            {
            });
        }, null);
    }

    /// <summary>
    /// Turns off four notification kinds in turn, each as a settings write through
    /// _cymeTro.AddOrUpdate, followed by a telemetry report for that key and then the matching
    /// change event.
    /// </summary>
    private void DisableLeastHelpfulNotifications(bool markSilentProtectionEnabled = false)
    {
        // Disable Security Advisor Notifications
        _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(x =>
        {
            // Security advisor notifications are written to SecurityAdvisorSettings; the other
            // three kinds below are written to NotificationsSettings and ScanSettings.
            x.SecurityAdvisorNotification = false;
        });
        _settingsTelemetryService.HandleNotificationsSettingsPropertyChanged(SettingsTelemetryKeys.NOTIFICATION_ADVISOR);
        _eventAggregator.GetEvent<SecurityAdvisorNotificationSettingChanged>().Publish();

        // Disable What's New Notifications
        _cymeTro.AddOrUpdate<NotificationsSettings>(x =>
        {
            // NotificationsSettings is updated here and again just below in a separate AddOrUpdate
            // call, one property each.
            x.ShowWhatsNewNotifications = false;
        });
        _settingsTelemetryService.HandleNotificationsSettingsPropertyChanged(SettingsTelemetryKeys.NOTIFICATION_WHATS_NEW);
        _eventAggregator.GetEvent<WhatsNewNotificationsSettingsChangedEvent>().Publish();

        // Disable Promotional Notifications
        _cymeTro.AddOrUpdate<NotificationsSettings>(x =>
        {
            x.MarketingNotifications = false;
        });
        _settingsTelemetryService.HandleNotificationsSettingsPropertyChanged(SettingsTelemetryKeys.NOTIFICATION_MARKETING);
        _eventAggregator.GetEvent<MarketingNotificationsSettingsChangedEvent>().Publish();

        // Disable Scan Reminder Notifications
        _cymeTro.AddOrUpdate<ScanSettings>(x =>
        {
            x.ScanReminder = false;
            // The silent-protection flag is set in the same update as the scan reminder, and only
            // when the caller asks for it; false leaves any earlier value untouched.
            if (markSilentProtectionEnabled)
            {
                x.SilentProtectionEnabled = true;
            }
        });
        _settingsTelemetryService.HandleNotificationsSettingsPropertyChanged(SettingsTelemetryKeys.NOTIFICATION_LOCAL_SCAN);
        // Listeners hear ScanReminderEvent only after the reminder setting and the optional
        // silent-protection flag have both been written.
        _eventAggregator.GetEvent<ScanReminderEvent>().Publish();
    }

    /// <summary>
    /// A null or empty args array is passed to the plain overload, which closes open modals; calls
    /// that carry arguments skip that closing step.
    /// </summary>
    public void ExecuteAutomationCommand(AutomationCommand command, params object[] args)
    {
        if (args == null || args.Length == 0)
        {
            ExecuteAutomationCommand(command);
            return;
        }
        // Guarded cases must come before the bare Notification, ContextScan and Activate labels,
        // because a switch takes the first case whose pattern and guard match.
        switch (command)
        {
            // Any exception from the reflective lookup or from building the notification is logged
            // as a warning, so a bad target never escapes this call.
            case AutomationCommand.Notification when args[0] is NotificationAutomationTarget target:
            {
                try
                {
                    ExecuteNotificationAutomationCommand(target);
                }
                catch (Exception ex)
                {
                    _logger.Warning(ex, $"Failed to trigger notification for argument [{target}]");
                }
                break;
            }
            case AutomationCommand.ContextScan when args[0] is string filepath:
            {
                // The first argument is the path of a file that lists the paths to scan, not a
                // path to scan itself.
                HandleContextScan(filepath);
                break;
            }
            case AutomationCommand.Activate when args[0] is string key:
            {
                HandleActivation(key);
                break;
            }
            // Reached only when the first argument has the wrong type, for example a number for
            // ContextScan; the call is ignored without logging.
            case AutomationCommand.Notification:
            case AutomationCommand.ContextScan:
            case AutomationCommand.Activate:
                break;
            // A key that passes IsValidLicenseKey opens the credentials modal with
            // "activationSource" set to "deepLink" and "ssoSignIn" set to true.
            case AutomationCommand.SSOActivate when args[0] is string key && StringExtensions.IsValidLicenseKey(key):
            {
                _eventAggregator
                    .GetEvent<DisplaySecondaryModalEvent>()
                    .Publish(SecondaryModalType.EnterCredentials, new NavigationParameters
                    {
                        { "activationSource", "deepLink" },
                        { "ssoSignIn", true }
                    });
                break;
            }
            // This guard is the exact complement of the one above, so every SSOActivate call with
            // arguments hits one of the two cases.
            case AutomationCommand.SSOActivate when args[0] is not string key || !StringExtensions.IsValidLicenseKey(key):
            {
                _logger.Warning($"SSO Activation command received invalid second parameter: '{args[0]}'");
                break;
            }
            default:
                // Any other command sent with arguments throws; StartQuickScan with one argument,
                // for example, lands here instead of running.
                throw new ArgumentOutOfRangeException(nameof(command), command, null);
        }
    }

    /// <summary>
    /// Can be called again to replace the tray service; passing null turns the TrayMenu command
    /// back into a no-op.
    /// </summary>
    public void SetTrayService(ITrayService trayService)
    {
        _trayService = trayService;
    }

    /// <summary>
    /// Searches the assembly that defines IRawNotification for classes that implement it, and takes
    /// the first public constructor whose AutomationNotificationTargetAttribute lists the target;
    /// with no match it returns quietly.
    /// </summary>
    private void ExecuteNotificationAutomationCommand(NotificationAutomationTarget target)
    {
        Type rawInterfaceType = typeof(IRawNotification);

        // ToList forces the type filter to run once before the constructors are expanded; if
        // several constructors list the same target, whichever is met first is the one used.
        var matchedCtor = rawInterfaceType.Assembly.GetTypes()
            .Where(type => type.IsClass && rawInterfaceType.IsAssignableFrom(type))
            .ToList()
            .SelectMany(x => x.GetConstructors())
            .Select(x => new
            {
                Constructor = x,
                Attribute = x.GetCustomAttribute<AutomationNotificationTargetAttribute>(),
            })
            .Where(x => x.Attribute is not null && x.Attribute.Targets.Contains(target))
            .Select(x => x.Constructor)
            .FirstOrDefault();

        if (matchedCtor is null)
        {
            return;
        }

        // A setup attribute applies when it names this target or names no targets at all, so an
        // empty Targets array acts as a default for every target.
        var setupParameterAttrs = matchedCtor.GetCustomAttributes<AutomationNotificationSetupParameterAttribute>()
            .Where(x => x.Targets.Contains(target) || x.Targets.Length == 0)
            .ToList();

        // With no setup attributes nothing is built, even for a constructor that takes no
        // parameters.
        if (!setupParameterAttrs.Any()) return;

        var ctorParameters = matchedCtor.GetParameters()
            .Select((param, index) => (Name: param.Name, Index: index));

        // Attribute names are joined to constructor parameter names ignoring case and ordered by
        // parameter position; for a constructor (string title, int count) with attributes Count =
        // 5 and TITLE = "x", the join yields (1, 5) and (0, "x"), which become ["x", 5].
        var args = setupParameterAttrs
            .Join(ctorParameters, attr => attr.Name, pair => pair.Name,
                (attr, pair) => (pair.Index, attr.GetValue()), StringComparer.InvariantCultureIgnoreCase)
            .OrderBy(x => x.Index)
            .Select(x => x.Item2)
            .ToArray();

        // A parameter with no matching attribute is left out of args, which makes Invoke throw for
        // a count mismatch; the caller's catch then logs it.
        if (matchedCtor.Invoke(args) is IRawNotification notification)
        {
            _notificationsManager.Add(notification);
        }

    }

    /// <summary>
    /// Runs its checks in a fixed order: the post-installation flow must be complete, no scan may
    /// be blocking, and the list file must be valid and name at least one existing path before the
    /// custom scan starts.
    /// </summary>
    private void HandleContextScan(string pathToTargetPathsFile)
    {
        const AutomationCommand command = AutomationCommand.ContextScan;

        // Don't allow auto scans until PI flow is complete
        if (!_cymeTro.GetModel<ApplicationSettings>().PostInstallationFlowCompleted)
        {
            // Before the post-installation flow is complete, only the main window is opened, with
            // the context-menu reason, and the list file is never read.
            _logger.Info($"{command} - cannot start a Context Scan until PostInstallationFlow is completed");
            _eventAggregator
                .GetEvent<MainWindowOpenRequested>()
                .Publish(OpenReason.ContextMenu);
            return;
        }

        // Make sure a scan can be started
        try
        {
            var scanState = _scanService.GetScanState();
            var scanDetails = _scanService.GetScanDetails();

            // True for both Running and Paused, so an active scan also blocks a new context scan.
            var isPaused = scanState is ScanState.Running or ScanState.Paused;
            // Blocks a finished scan that still has threats and did not clean them automatically;
            // Done with 3 threats and AutoClean() false blocks, while AutoClean() true lets the
            // scan go ahead. AutoClean is called only when the first two conditions hold.
            var hasUnremediatedThreats = (scanState is ScanState.Done or ScanState.Cancelled or ScanState.Failed)
                    && scanDetails.NumThreatsDetected > 0
                    && !_scanService.AutoClean();

            // Do not allow scan to start while we are paused or have unremediated threats
            if (isPaused || hasUnremediatedThreats)
            {
                // Shows the blocking scan's status tab first, then the error dialog over it.
                _eventAggregator
                        .GetEvent<MainWindowOpenRequested>()
                        .Publish(OpenReason.ContextMenu, PrimaryModalType.Scanner,
                            new NavigationParameters()
                            { { "tab", ScannerTab.ScanStatus} });

                // The dialog has fixed dimensions of 240 by 456 and a single OK button, and Send
                // blocks until it has been shown.
                _uiContext.Send(
                    _ =>
                    {
                        var dialogParams = new DialogParameters
                        {
                            { "header", PelvaZo.Services.TranslationService.GetValue("ScanError") },
                            { "title", TranslationService.GetValue("ScanError") },
                            { "body", TranslationService.GetValue("CannotStartScanWhileAnotherIsInProgress") },
                            { "buttonTextPrimary", TranslationService.GetValue("Ok") },
                            { "buttonResultPrimary", ButtonResult.OK },
                            { "showSecondaryButton", false },
                            { "height", 240 },
                            { "width", 456 },
                            { "automationID", PelvaZo.Enums.Enums.DialogScreenAutomationIDs.ScanError },
                        };

                        _dialogService.ShowDialog(Defines.DialogType.SimpleDialog.ToString(), dialogParams, result =>
                        {
                        });
                    },
                    null);

                return;
            }
        }
        catch (COMException ex)
        {
            // A COM failure while reading the scanner state is logged and the method carries on,
            // so the scan is attempted as if nothing were blocking it.
            _logger.Warning(ex, $"{command} - error getting scanner information");
        }

        // Check file path validity
        if (string.IsNullOrWhiteSpace(pathToTargetPathsFile))
        {
            // Empty or whitespace-only paths are rejected before the file system is touched.
            _logger.Warning($"{command} - the path to the target paths file is empty");
            return;
        }

        if (!System.IO.File.Exists(pathToTargetPathsFile))
        {
            _logger.Warning($"{command} - the target paths file '{pathToTargetPathsFile}' does not exist");
            return;
        }

        if (System.IO.Path.GetExtension(pathToTargetPathsFile) != TMP_EXTENSION)
        {
            _logger.Warning($"{command} - the target paths file '{pathToTargetPathsFile}' is not a valid .tmp file");
            return;
        }

        string[] targetPaths;
        try
        {
            // Each line of the file is one candidate path; any read error is logged and ends the
            // command without scanning.
            targetPaths = System.IO.File.ReadAllLines(pathToTargetPathsFile);
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, $"{command} - error occurred while reading the target paths file");
            return;
        }

        // Keeps lines that name an existing file or directory, in file order and with duplicates
        // kept; blank lines fail both checks and are logged like missing paths.
        var containsValidPath = new List<string>();

        // Make sure that target paths exist
        foreach (var path in targetPaths)
        {
            // file or path
            if (System.IO.Directory.Exists(path) || System.IO.File.Exists(path))
            {
                containsValidPath.Add(path);
            }
            else
            {
                _logger.Warning($"ERROR: path '{path}' doesn't exist or can't be opened");
            }
        }

        // A file with no existing paths ends the command without starting a scan or sending
        // analytics.
        if (!containsValidPath.Any())
        {
            _logger.Warning("No valid pathnames to scan, exiting");
            return;
        }

        // Start scan from target paths file
        ScanParameters scanParams = _scanService.GetScanParameters(Draberia.Protection.Interop._ScanType.ST_CUSTOM);
        // Builds a custom scan of only the listed paths: memory, file system, registry, rootkit
        // and startup scanning are turned off, while archive and extra scanning are turned on.
        scanParams.ScanMemory = false;
        scanParams.ScanFileSystem = false;
        scanParams.ScanArchives = true;
        scanParams.ScanExtra = true;
        scanParams.ScanRegistry = false;
        scanParams.ScanRootkit = false;
        scanParams.ScanStartup = false;

        foreach (var filepath in containsValidPath)
        {
            scanParams.AddCustomScanPath(filepath);
        }

        // The scan is started first, then the START_SCAN analytics event is sent as a manual,
        // custom scan from the context menu, and finally the scanner opens on its status tab.
        _scanService.StartScan(scanParams);

        // Send amplitude event
        _amplitudeService.AddEvent(UserAnalyticsEvents.START_SCAN, new AmplitudeEventProperties
        {
            Source = UserAnalyticsEvents.ContextMenu,
            ScanTrigger = SOLSALIXScanTriggerType.manual.ToString(),
            ScanType = SOLSALIXScanType.custom.ToString(),
        });

        // Navigate to scan status
        _eventAggregator
            .GetEvent<MainWindowOpenRequested>()
            .Publish(OpenReason.ContextMenu, PrimaryModalType.Scanner,
                new NavigationParameters()
                { { "tab", ScannerTab.ScanStatus} });
    }

    /// <summary>
    /// Opens the credentials modal with "activationSource" set to "deepLink" and then passes the
    /// key to ActivateV3Async with an unknown redeem method.
    /// </summary>
    private void HandleActivation(string key)
    {
        _eventAggregator
            .GetEvent<DisplaySecondaryModalEvent>()
            .Publish(
                SecondaryModalType.EnterCredentials,
                new NavigationParameters
                {
                    { "activationSource", "deepLink" }
                }
            );

        // Nothing here waits on or checks the outcome of this call; this method returns as soon as
        // the call has been made.
        _licenseService.ActivateV3Async(key, _LicenseRedeemMethod.VTLicenseRedeemMethodUnknown);
    }

}
