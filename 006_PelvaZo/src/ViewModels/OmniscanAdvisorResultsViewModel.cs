/*
 * Builds the results page of the advisor step in the Omniscan flow. On navigation it reads the
 * monitored items from the security advisor service. Each item in Problem state whose type has an
 * entry in the local map becomes a localized title and description in ProblemItems. If none
 * qualify, ResolvedItems gets three general recommendations instead, and an analytics event
 * records whether problems were shown. Done hands control to the Omniscan service's NavigateNext,
 * while Skip opens a confirmation dialog and closes the flow as skipped only after the user
 * confirms.
 */
using Draberia.UI.Controls.Enums;
using SecurityAdvisorEnums = PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Core;
using PelvaZo.Enums;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace PelvaZo.ViewModels;

public class OmniscanAdvisorResultsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    /// <summary>
    /// Prefix shared by the skip dialog's automation ID and the identifier passed to CloseOmniscan,
    /// so both trace back to this page.
    /// </summary>
    private string _rootTelemetry = "pageTrustedAdvisorResults";

    private DelegateCommand<string> _doneCommand;
    private DelegateCommand<string> _skipCommand;

    private IAmplitudeService _amplitudeService;

    private IOmniscanService _omniscanService;

    private IDialogService _dialogService;

    private ISecurityAdvisorService _securityAdvisorService;

    private ObservableCollection<DisplayItem> _problemItems = new ObservableCollection<DisplayItem>();

    private ObservableCollection<DisplayItem> _resolvedItems = new ObservableCollection<DisplayItem>();

    /// <summary>
    /// Maps each monitored item type to its localized (title, description) pair, looked up once
    /// when the instance is created. Types missing from this map are never shown, even when they
    /// are in Problem state.
    /// </summary>
    private readonly Dictionary<SecurityAdvisorEnums.MonitoredItem, (string, string)> _monitoredItems = new()
    {
        { SecurityAdvisorEnums.MonitoredItem.Web_Protection, 
            (TranslationService.GetValue("OmniscanWebProtectionTitle"),
             TranslationService.GetValue("OmniscanWebProtectionDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Malware_Protection, 
            (TranslationService.GetValue("OmniscanMalwareProtectionTitle"),
             TranslationService.GetValue("OmniscanMalwareProtectionDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Ransomware_Protection, 
            (TranslationService.GetValue("OmniscanRansomwareProtectionTitle"),
             TranslationService.GetValue("OmniscanRansomwareProtectionDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Exploit_Protection, 
            (TranslationService.GetValue("OmniscanExploitProtectionTitle"),
             TranslationService.GetValue("OmniscanExploitProtectionDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Draberia_Firewall, 
            (TranslationService.GetValue("OmniscanFirewallTitle"),
             TranslationService.GetValue("OmniscanFirewallDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Draberia_BruteForceProtection, 
            (TranslationService.GetValue("OmniscanBruteForceProtectionTitle"),
             TranslationService.GetValue("OmniscanBruteForceProtectionDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Draberia_RecentScans, 
            (TranslationService.GetValue("OmniscanRecentScansTitle"),
             TranslationService.GetValue("OmniscanRecentScansDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Windows_Updates, 
            (TranslationService.GetValue("OmniscanWindowsUpdatesTitle"),
             TranslationService.GetValue("OmniscanWindowsUpdatesDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Draberia_TamperProtection, 
            (TranslationService.GetValue("OmniscanTamperProtectionTitle"),
             TranslationService.GetValue("OmniscanTamperProtectionDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Draberia_ScheduledScans, 
            (TranslationService.GetValue("OmniscanScheduledScansTitle"),
             TranslationService.GetValue("OmniscanScheduledScansDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Draberia_DeviceUptime, 
            (TranslationService.GetValue("OmniscanDeviceUptimeTitle"),
             TranslationService.GetValue("OmniscanDeviceUptimeDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Draberia_AutomaticUpdates, 
            (TranslationService.GetValue("OmniscanMBAutoUpdatesTitle"),
             TranslationService.GetValue("OmniscanMBAutoUpdatesDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Common_AntiVirus, 
            (TranslationService.GetValue("OmniscanAntiVirusProgramsTitle"),
             TranslationService.GetValue("OmniscanAntiVirusProgramsDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.UAC_Settings, 
            (TranslationService.GetValue("OmniscanUACSettingsTitle"),
             TranslationService.GetValue("OmniscanUACSettingsDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.DFP_Scan, 
            (TranslationService.GetValue("OmniscanDFPScanTitle"),
             TranslationService.GetValue("OmniscanDFPScanDescription")) },
        { SecurityAdvisorEnums.MonitoredItem.IDTP_Activated, 
            (TranslationService.GetValue("OmniscanIDTPActivationTitle"),
             TranslationService.GetValue("OmniscanIDTPActivationDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Windows_PrivacySettings, 
            (TranslationService.GetValue("OmniscanWindowsPrivacySettingsTitle"),
             TranslationService.GetValue("OmniscanWindowsPrivacySettingsDescription")) },
        { SecurityAdvisorEnums.MonitoredItem.Common_RemoteDesktop, 
            (TranslationService.GetValue("OmniscanRemoteDesktopProgramsTitle"),
             TranslationService.GetValue("OmniscanRemoteDesktopProgramsDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Wifi, 
            (TranslationService.GetValue("OmniscanWifiTitle"),
             TranslationService.GetValue("OmniscanWifiDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Draberia_BrowserGuardActivation, 
            (TranslationService.GetValue("OmniscanBrowserGuardTitle"),
             TranslationService.GetValue("OmniscanBrowserGuardDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Draberia_FreeMonthlyScan, 
            (TranslationService.GetValue("OmniscanFreeMonthlyScanTitle"),
             TranslationService.GetValue("OmniscanFreeMonthlyScanDescription"))},
        { SecurityAdvisorEnums.MonitoredItem.Draberia_WebcamMonitoringEnable, 
            (TranslationService.GetValue("OmniscanWebcamMonitoringEnableTitle"),
             TranslationService.GetValue("OmniscanWebcamMonitoringEnableDescription"))}
    };

    /// <summary>
    /// Keyed by the translated title, so the collection initializer would throw on construction if
    /// two of these titles translated to the same text.
    /// </summary>
    private readonly Dictionary<string, string> _generalRecommendations = new()
    {
        { TranslationService.GetValue("OmniscanTrustedAdvisorOkFirstItemTitle"),
            TranslationService.GetValue("OmniscanTrustedAdvisorOkFirstItemDescription") },
        { TranslationService.GetValue("OmniscanTrustedAdvisorOkSecondItemTitle"),
            TranslationService.GetValue("OmniscanTrustedAdvisorOkSecondItemDescription") },
        { TranslationService.GetValue("OmniscanTrustedAdvisorOkThirdItemTitle"),
            TranslationService.GetValue("OmniscanTrustedAdvisorOkThirdItemDescription") }
    };

    /// <summary>
    /// The four services are held for the life of the instance. Only the security advisor service
    /// is read during population; the others serve analytics, dialogs and flow control.
    /// </summary>
    public OmniscanAdvisorResultsViewModel(IAmplitudeService amplitudeService, IDialogService dialogService, IOmniscanService omniscanService, ISecurityAdvisorService securityAdvisorService)
    {
        _amplitudeService = amplitudeService;
        _dialogService = dialogService;
        _omniscanService = omniscanService;
        _securityAdvisorService = securityAdvisorService;
    }

    public DelegateCommand<string> DoneCommand
    {
        // Created on first access and reused afterwards, so bindings always see the same command
        // instance.
        get { return _doneCommand ?? (_doneCommand = new DelegateCommand<string>(OnDoneCommand)); }
    }

    public DelegateCommand<string> SkipCommand
    {
        get { return _skipCommand ?? (_skipCommand = new DelegateCommand<string>(OnSkipCommand)); }
    }

    public ObservableCollection<DisplayItem> ProblemItems
    {
        get => _problemItems;
        set => SetProperty(ref _problemItems, value);
    }

    public ObservableCollection<DisplayItem> ResolvedItems
    {
        get => _resolvedItems;
        set => SetProperty(ref _resolvedItems, value);
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // Must run before the telemetry below, because ShowProblemItems reads the problem count
        // this call fills in.
        PopulateAdvisorItems();
        
        // For example, two problem items give a count of 2, so "True" is sent; with none, "False"
        // is sent and the general recommendations are on screen.
        string showRecommendations = ShowProblemItems ? "True" : "False";
        var telemetry = new AmplitudeEventProperties
        {
            Content = "trustedAdvisor",
            Recommendations = showRecommendations
        };
        _amplitudeService.AddEvent("Show OmniscanResults", telemetry);
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        // Returning true lets Prism reuse an existing instance of this view for a navigation
        // request instead of creating a new one.
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    public bool KeepAlive
    {
        // False tells the Prism region to remove this view when navigation moves away from it.
        get { return false; }
    }

    /// <summary>
    /// A computed property with no change notice of its own; PopulateAdvisorItems raises it by name
    /// once the lists are filled.
    /// </summary>
    public bool ShowProblemItems => _problemItems.Count > 0;

    /// <summary>
    /// Neither collection is cleared first, so each call appends to what is already there.
    /// </summary>
    private void PopulateAdvisorItems()
    {
        foreach (var monitoredItem in _securityAdvisorService.MonitoredItems)
        {
            // The state check comes first, so the map lookup runs only for items in Problem state.
            // A problem of an unmapped type is dropped silently.
            if (SecurityAdvisorEnums.ItemState.Problem == monitoredItem.State 
                && _monitoredItems.TryGetValue(monitoredItem.Type, out var item))
            {
                _problemItems.Add(new DisplayItem
                {
                    Title = item.Item1,
                    Description = item.Item2
                });
            }
        }

        // The fallback applies only when no mapped problem was found. Starting from empty lists,
        // exactly one of the two collections ends up non-empty.
        if (_problemItems.Count < 1)
        {
            foreach (var item in _generalRecommendations)
            {
                _resolvedItems.Add(new DisplayItem
                {
                    Title = item.Key,
                    Description = item.Value
                });
            }
        }
        // Without this, the view would keep the visibility it computed before population, since
        // ShowProblemItems reads the field directly.
        RaisePropertyChanged(nameof(ShowProblemItems));
    }

    private void OnDoneCommand(string automationId)
    {
        // The automation ID the binding supplies is not used here; null is passed on to the flow
        // service.
        _omniscanService.NavigateNext(null);
    }

    private void OnSkipCommand(string automationId)
    {
        // The primary button ("Continue") returns No and the secondary ("SkipAnyway") returns Yes,
        // so Yes means the user chose to skip.
        var parameters = new DialogParameters
        {
            { "title", TranslationService.GetValue("BeforeYouSkip") },
            { "header", TranslationService.GetValue("BeforeYouSkip") },
            { "body", TranslationService.GetValue("SkipOmniscanDescription") },
            { "buttonTextPrimary", TranslationService.GetValue("Continue") },
            { "buttonTextSecondary", TranslationService.GetValue("SkipAnyway") },
            { "buttonResultPrimary", ButtonResult.No },
            { "buttonResultSecondary", ButtonResult.Yes },
            { "height", 248 },
            { "width", 540 },
            { "rootTelemetry", $"dialogSkipOmniscan" },
            { "automationID", $"{_rootTelemetry}.dialogSkip" }
        };

        // The callback runs when the dialog closes. Any result other than Yes, such as No or
        // closing the window, leaves the flow open on this page.
        _dialogService.ShowDialog("SimpleDialog", parameters, r =>
        {
            if (r.Result == ButtonResult.Yes)
            {
                // With an automation ID of "btnSkip", the identifier becomes
                // "flowOmniscan.pageTrustedAdvisorResults.btnSkip", and the flow is closed with
                // status Skipped.
                _omniscanService.CloseOmniscan(
                    $"flowOmniscan.{_rootTelemetry}.{automationId}", OmniscanStatus.Skipped);
            }
        });
    }
}
