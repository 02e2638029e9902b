/*
 * Drives the main navigation bar: most commands set the selected MainNavigationPage and publish a
 * MainContentRegionNavigationRequested event, so whatever handles that event swaps the main
 * content. The feature visibility flags are computed again on every read from the OS check, the
 * customization lists and the license service, and license events raise change notifications for
 * them. The seen flags are loaded from models obtained through _cymeTro when the bar is navigated
 * to, and Identity, Tools and ScamGuard write theirs back on the first visit. License event
 * handlers are attached in OnNavigatedTo and detached in OnNavigatedFrom, so those two calls must
 * come in pairs.
 */
using System;
using System.Linq;
using Draberia.Protection.Interop;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Extensions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using static PelvaZo.Enums.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Navigation;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class MainNavigationBarViewModel : BindableBase, INavigationAware
{
    private readonly IEventAggregator _eventAggregator;
    private readonly ILicenseService _licenseService;
    private readonly ICustomizationService _customizationService;
    private readonly ICymeTro _cymeTro;
    private readonly IOSFacilities _osFacilities;
    /// <summary>
    /// Currently highlighted bar entry, set both by the commands and by the "page" navigation
    /// parameter.
    /// </summary>
    private MainNavigationPage _mainNavigationPage;
    /// <summary>
    /// Backing fields for the commands, which stay null until the matching property is first read.
    /// </summary>
    private DelegateCommand<string> _showDashboardCommand;
    private DelegateCommand<string> _showIdentityCommand;
    private DelegateCommand<string> _showSettingsCommand;
    private DelegateCommand<string> _showToolsCommand;
    private DelegateCommand<string> _showPrivacyControlsCommand;
    private DelegateCommand<string> _showScamGuardCommand;
    private DelegateCommand<string> _claimTrialCommand;
    private DelegateCommand<string> _showMySubscriptionCommand;
    /// <summary>
    /// Cached seen flags, filled in OnNavigatedTo; a false value triggers the first-visit handling
    /// in the matching command.
    /// </summary>
    private bool _identitySeen;
    private bool _toolsSeen;
    private bool _privacyControlsSeen;
    private bool _scamGuardSeen;

    public MainNavigationBarViewModel(
        IEventAggregator eventAggregator,
        ILicenseService licenseService,
        ICustomizationService customizationService,
        ICymeTro cymeTro,
        IOSFacilities osFacilities)
    {
        _eventAggregator = eventAggregator;
        _licenseService = licenseService;
        _customizationService = customizationService;
        _cymeTro = cymeTro;
        _osFacilities = osFacilities;
    }

    public MainNavigationPage MainNavigationPage
    {
        get => _mainNavigationPage;
        set => SetProperty(ref _mainNavigationPage, value);
    }

    /// <summary>
    /// Each command property creates its DelegateCommand on first read and returns that same
    /// instance afterwards, so bindings keep one command object.
    /// </summary>
    public DelegateCommand<string> ShowDashboardCommand =>
        _showDashboardCommand ?? (_showDashboardCommand = new DelegateCommand<string>(ExecuteShowDashboardCommand));

    public DelegateCommand<string> ShowIdentityCommand =>
        _showIdentityCommand ?? (_showIdentityCommand = new DelegateCommand<string>(ExecuteShowIdentityCommand));

    public DelegateCommand<string> ShowSettingsCommand =>
        _showSettingsCommand ?? (_showSettingsCommand = new DelegateCommand<string>(ExecuteShowSettingsCommand));

    public DelegateCommand<string> ShowToolsCommand =>
        _showToolsCommand ?? (_showToolsCommand = new DelegateCommand<string>(ExecuteShowToolsCommand));

    public DelegateCommand<string> ShowPrivacyControlsCommand =>
        _showPrivacyControlsCommand ?? (_showPrivacyControlsCommand = new DelegateCommand<string>(ExecuteShowPrivacyControlsCommand));

    public DelegateCommand<string> ShowScamGuardCommand =>
        _showScamGuardCommand ?? (_showScamGuardCommand = new DelegateCommand<string>(ExecuteShowScamGuardCommand));

    public DelegateCommand<string> ClaimTrialCommand =>
        _claimTrialCommand ?? (_claimTrialCommand = new DelegateCommand<string>(ExecuteClaimTrialCommand));

    public DelegateCommand<string> ShowMySubscriptionCommand =>
        _showMySubscriptionCommand ?? (_showMySubscriptionCommand = new DelegateCommand<string>(ExecuteShowMySubscriptionCommand));

    /// <summary>
    /// True only when a trial is offered, the premium license state is NotLicensed, and the
    /// MyLicense customizations don't include SuppressTrialAndFreeLicenseUi; the license handlers
    /// below tell the view when to read it again.
    /// </summary>
    public bool ShowClaimTrialButton => _licenseService.PremiumTrialAvailable
                                        && _licenseService.LicenseStatePremium == _LicenseStateEnum.NotLicensed
                                        && !_customizationService.GetCustomizations(CustomizableModule.MyLicense).Contains(CustomizationType.SuppressTrialAndFreeLicenseUi);

    public bool ShowIdentityFeature => !_customizationService.GetCustomizations(CustomizableModule.Identity).Contains(CustomizationType.DisableIdentity);

    /// <summary>
    /// Tools and ScamGuard need Windows 10 or higher and no matching suppression in the MyLicense
    /// customizations, while privacy controls need only the OS check.
    /// </summary>
    public bool ShowToolsFeature => _osFacilities.IsWindows10OrHigher()
                                    && !_customizationService.GetCustomizations(CustomizableModule.MyLicense).Contains(CustomizationType.SuppressTools);

    public bool ShowPrivacyControlsFeature => _osFacilities.IsWindows10OrHigher();

    public bool ShowScamGuardFeature => _osFacilities.IsWindows10OrHigher()
                                        && !_customizationService.GetCustomizations(CustomizableModule.MyLicense).Contains(CustomizationType.SuppressIdcareApp);

    public bool IdentitySeen
    {
        get => _identitySeen;
        set => SetProperty(ref _identitySeen, value);
    }

    public bool ToolsSeen
    {
        get => _toolsSeen;
        set => SetProperty(ref _toolsSeen, value);
    }

    public bool PrivacyControlsSeen
    {
        get => _privacyControlsSeen;
        set => SetProperty(ref _privacyControlsSeen, value);
    }

    public bool ScamGuardSeen
    {
        get => _scamGuardSeen;
        set => SetProperty(ref _scamGuardSeen, value);
    }

    /// <summary>
    /// Both Ineligible and Eligible identity statuses count as possibly awaiting activation; any
    /// other status gives false.
    /// </summary>
    public bool IdentityActivationPending => _licenseService.IdentityStatus is IdtpStatus.Ineligible or IdtpStatus.Eligible;

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _licenseService.PremiumTrialAvailableChanged += OnTrialAvailableChanged;
        _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
        // The seen flags are reloaded on every navigation to this view, replacing whatever the
        // properties held before.
        IdentitySeen = _cymeTro.GetModel<ApplicationSettings>().IdentitySeen;
        ToolsSeen = _cymeTro.GetModel<ToolsSettings>().ToolsSeen;
        PrivacyControlsSeen = GetPrivacyControlSeen();
        ScamGuardSeen = _cymeTro.GetModel<ApplicationSettings>().ScamGuardSeen;

        // Get parameters
        if (navigationContext.Parameters.TryGetValue("page", out MainNavigationPage mainNavigationPage))
            MainNavigationPage = mainNavigationPage;
    }

    /// <summary>
    /// Returning true makes Prism reuse this existing instance for every navigation request to the
    /// view instead of creating a new one.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        // Detaches the handlers attached in OnNavigatedTo, so the license service stops calling
        // into this instance after the bar leaves the region.
        _licenseService.PremiumTrialAvailableChanged -= OnTrialAvailableChanged;
        _licenseService.LicenseStatePremiumChanged -= OnLicenseStatePremiumChanged;
    }

    private void ExecuteShowDashboardCommand(string automationId)
    {
        // The selection is set before publishing, so the bar highlight changes even though the
        // content swap is done by whatever handles the event.
        MainNavigationPage = MainNavigationPage.Dashboard;
        _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.Dashboard);
    }

    private void ExecuteShowIdentityCommand(string automationId)
    {
        // If possible activation is pending, check for a change in activation status
        if (IdentityActivationPending)
            _licenseService.Check();

        MainNavigationPage = MainNavigationPage.Identity;
        _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.Identity());

        // On the first visit the flag is written into the ApplicationSettings model through
        // _cymeTro and then mirrored in the bound property; later visits skip both steps.
        if (!IdentitySeen)
        {
            _cymeTro.AddOrUpdate<ApplicationSettings>(m => m.IdentitySeen = true);
            IdentitySeen = true;
        }
    }

    private void ExecuteShowSettingsCommand(string automationId)
    {
        MainNavigationPage = MainNavigationPage.Settings;
        // VPN settings open only for a VPN-only license: HasVPNFeatures true with
        // HasPremiumFeatures false gives VPNSettings, while both true, or VPN false, gives
        // GeneralSettings.
        SettingsPage settingsToLoad = _licenseService.HasVPNFeatures && !_licenseService.HasPremiumFeatures ? SettingsPage.VPNSettings : SettingsPage.GeneralSettings;
        _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.Settings(settingsToLoad));
    }

    private void ExecuteShowToolsCommand(string automationId)
    {
        MainNavigationPage = MainNavigationPage.Tools;
        _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.Tools());

        // Same first-visit pattern as Identity, but the flag lives in the ToolsSettings model.
        if (!ToolsSeen)
        {
            _cymeTro.AddOrUpdate<ToolsSettings>(m => m.ToolsSeen = true);
            ToolsSeen = true;
        }
    }

    private void ExecuteShowPrivacyControlsCommand(string automationId)
    {
        MainNavigationPage = MainNavigationPage.PrivacyControls;
        _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.PrivacyControls());

        // On the first visit the WelcomeToPrivacyControls secondary modal is published, then the
        // property is set so later clicks on this instance skip the modal.
        if (!PrivacyControlsSeen)
        {
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
                .Publish(SecondaryModalType.WelcomeToPrivacyControls);
            PrivacyControlsSeen = true;
        }
    }

    private void ExecuteShowScamGuardCommand(string automationId)
    {
        MainNavigationPage = MainNavigationPage.ScamGuard;
        _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.ScamGuard());

        if (!ScamGuardSeen)
        {
            // Same first-visit pattern, stored as ScamGuardSeen in ApplicationSettings.
            _cymeTro.AddOrUpdate<ApplicationSettings>(m => m.ScamGuardSeen = true);
            ScamGuardSeen = true;
        }
    }

    private void ExecuteClaimTrialCommand(string automationId)
    {
        // The automation id becomes the modal's navigation source with a NavBar. prefix; for
        // example, an id of TrialButton becomes NavBar.TrialButton.
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ClaimTrial,
            new NavigationParameters
            {
                {"navigationSource", $"NavBar.{automationId}"}
            });
    }

    /// <summary>
    /// Unlike the page commands, this leaves MainNavigationPage unchanged and only publishes the
    /// request.
    /// </summary>
    private void ExecuteShowMySubscriptionCommand(string automationId)
    {
        _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.MySubscription);
    }

    /// <summary>
    /// Raises change notifications so bindings read the computed properties again; the new state
    /// argument itself is ignored.
    /// </summary>
    private void OnLicenseStatePremiumChanged(_LicenseStateEnum _)
    {
        RaisePropertyChanged(nameof(ShowClaimTrialButton));
        RaisePropertyChanged(nameof(ShowIdentityFeature));
        RaisePropertyChanged(nameof(IdentityActivationPending));
    }

    /// <summary>
    /// Only the trial button depends on trial availability, so only that property is refreshed.
    /// </summary>
    private void OnTrialAvailableChanged(bool _)
    {
        RaisePropertyChanged(nameof(ShowClaimTrialButton));
    }

    /// <summary>
    /// Privacy controls count as seen only when both PrivacyControlsSeen and WebcamMonitoringSeen
    /// are true; if either is false, the welcome modal is shown on the next visit.
    /// </summary>
    private bool GetPrivacyControlSeen()
    {
        var model = _cymeTro.GetModel<ApplicationSettings>();
        return (model.PrivacyControlsSeen && model.WebcamMonitoringSeen);
    }
}
