/*
 * Hosts the settings section pages in the SettingsRegion region. On arrival it reads an optional
 * page parameter, defaulting to General, and opens that page when tamper protection reports it
 * unlocked. If the page is locked, it falls back to the first unlocked page in a fixed order. Each
 * page method checks the lock again before requesting navigation and records the page in
 * SettingsNavigationPage. A license event subscription is added on arrival and removed on leave,
 * when the region's active view is also removed.
 */
using Draberia.Protection.Interop;
using PelvaZo.Core.Enums;
using PelvaZo.Extensions;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System.Linq;

namespace PelvaZo.ViewModels;

public class SettingsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IRegionManager _regionManager;
    private readonly IAmplitudeService _amplitudeService;
    private readonly ICustomizationService _customizationService;
    private readonly ILicenseService _licenseService;
    private readonly ITamperProtectionService _tamperProtectionService;
    private DelegateCommand _generalPageCommand;
    private DelegateCommand _scanAndDetectionsPageCommand;
    private DelegateCommand _protectionPageCommand;
    private DelegateCommand _vpnPageCommand;
    private DelegateCommand _notificationPageCommand;

    /// <summary>
    /// Tracks which section is showing. It is set only after a navigation request has been made,
    /// never when a lock blocks it.
    /// </summary>
    private SettingsPage _settingsNavigationPage;

    public SettingsViewModel(
        IRegionManager regionManager,
        IPoliciesService policiesService,
        IAmplitudeService amplitudeService,
        ICustomizationService customizationService,
        ILicenseService licenseService,
        ITamperProtectionService tamperProtectionService
    )
    {
        _regionManager = regionManager;
        _amplitudeService = amplitudeService;
        _customizationService = customizationService;
        _licenseService = licenseService;
        _tamperProtectionService = tamperProtectionService;
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // navigationSource is optional. When it or the context is absent, the event is recorded
        // with a null Source.
        string source = navigationContext?.Parameters?.GetValue<string>("navigationSource");

        _amplitudeService.AddEvent("Show Settings", new AmplitudeEventProperties
        {
            Source = source
        });

        _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
        SettingsPage page = SettingsPage.General;
        // The null-conditional chain yields a bool?, which is null when the context or its
        // parameters are missing. A missing or failed lookup resets page to General, so a page
        // value left by a failed lookup is never used.
        var getPage = navigationContext?.Parameters?.TryGetValue("page", out page);
        if (getPage == null || getPage == false)
        {
            page = SettingsPage.General;
        }

        // The when guards check each lock without an argument. A locked request matches no case
        // and drops to the fallback: for example, Vpn while VPN is locked opens General if General
        // is unlocked. Only General receives the incoming navigation parameters.
        switch (page)
        {
            case SettingsPage.General when !_tamperProtectionService.IsGeneralLocked():
                ExecuteGeneralPageCommand(navigationContext?.Parameters);
                return;
            case SettingsPage.ScanAndDetections when !_tamperProtectionService.IsScanAndDetectionsLocked():
                ExecuteScanAndDetectionsPageCommand();
                return;
            case SettingsPage.Protection when !_tamperProtectionService.IsProtectionLocked():
                ExecuteProtectionPageCommand();
                return;
            case SettingsPage.Vpn when !_tamperProtectionService.IsVpnLocked():
                ExecuteVPNPageCommand();
                return;
            case SettingsPage.Notifications when !_tamperProtectionService.IsNotificationsLocked():
                ExecuteNotificationPageCommand();
                return;
        }
        // If every section is locked, no navigation happens and the region stays empty.
        NavigateToFirstAllowedRegion();
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent("Close Settings");
        _licenseService.LicenseStatePremiumChanged -= OnLicenseStatePremiumChanged;
        // Clears the region so that the next visit starts from a fresh section page.
        _regionManager.RemoveActiveViewByRegionName("SettingsRegion");
    }

    public SettingsPage SettingsNavigationPage
    {
        get => _settingsNavigationPage;
        set => SetProperty(ref _settingsNavigationPage, value);
    }

    public bool KeepAlive => false;

    /**
     * Commands
     */

    public DelegateCommand GeneralPageCommand =>
        _generalPageCommand ??= new DelegateCommand(()=>ExecuteGeneralPageCommand());

    public DelegateCommand ScanAndDetectionsPageCommand =>
        _scanAndDetectionsPageCommand ??= new DelegateCommand(ExecuteScanAndDetectionsPageCommand);

    public DelegateCommand ProtectionPageCommand =>
        _protectionPageCommand ??= new DelegateCommand(ExecuteProtectionPageCommand);

    public DelegateCommand VPNPageCommand =>
        _vpnPageCommand ??= new DelegateCommand(ExecuteVPNPageCommand);

    public DelegateCommand NotificationPageCommand =>
        _notificationPageCommand ??= new DelegateCommand(ExecuteNotificationPageCommand);

    /// <summary>
    /// Computed on each read from the VPN customizations. It is raised again when the premium
    /// license state changes.
    /// </summary>
    public bool ShowVpnSettings => !_customizationService.GetCustomizations(CustomizableModule.VPN).Contains(CustomizationType.HideVPNSettings);
    private void ExecuteGeneralPageCommand(NavigationParameters navigationParameters = null)
    {
        // The lock is checked again here, with true, even when the caller has already checked it
        // without an argument.
        if (!_tamperProtectionService.IsGeneralLocked(true))
        {
            _regionManager.RequestNavigate("SettingsRegion", "GeneralSettingsView", navigationParameters);
            SettingsNavigationPage = SettingsPage.General;
        }
    }

    private void ExecuteScanAndDetectionsPageCommand()
    {
        if (!_tamperProtectionService.IsScanAndDetectionsLocked(true))
        {
            _regionManager.RequestNavigate("SettingsRegion", "ScanAndDetectionsSettingsView");
            SettingsNavigationPage = SettingsPage.ScanAndDetections;
        }
    }

    private void ExecuteProtectionPageCommand()
    {
        if (!_tamperProtectionService.IsProtectionLocked(true))
        {
            _regionManager.RequestNavigate("SettingsRegion", "ProtectionSettingsView");
            SettingsNavigationPage = SettingsPage.Protection;
        }
    }

    private void ExecuteVPNPageCommand()
    {
        if (!_tamperProtectionService.IsVpnLocked(true))
        {
            _regionManager.RequestNavigate("SettingsRegion", "VPNSettingsView");
            SettingsNavigationPage = SettingsPage.Vpn;
        }
    }

    private void ExecuteNotificationPageCommand()
    {
        if (!_tamperProtectionService.IsNotificationsLocked(true))
        {
            _regionManager.RequestNavigate("SettingsRegion", "NotificationSettingsView");
            SettingsNavigationPage = SettingsPage.Notifications;
        }
    }

    /// <summary>
    /// Tries General, Scan and Detections, Protection, VPN, then Notifications, and opens the first
    /// one reported unlocked.
    /// </summary>
    private void NavigateToFirstAllowedRegion()
    {
        if (!_tamperProtectionService.IsGeneralLocked())
        {
            ExecuteGeneralPageCommand();
        }
        else if (!_tamperProtectionService.IsScanAndDetectionsLocked())
        {
            ExecuteScanAndDetectionsPageCommand();
        }
        else if (!_tamperProtectionService.IsProtectionLocked())
        {
            ExecuteProtectionPageCommand();
        }
        else if (!_tamperProtectionService.IsVpnLocked())
        {
            ExecuteVPNPageCommand();
        }
        else if (!_tamperProtectionService.IsNotificationsLocked())
        {
            ExecuteNotificationPageCommand();
        }
    }

    /// <summary>
    /// The new state is ignored. Any premium change makes the binding re-read ShowVpnSettings.
    /// </summary>
    private void OnLicenseStatePremiumChanged(_LicenseStateEnum obj)
    {
        RaisePropertyChanged(nameof(ShowVpnSettings));
    }
}
