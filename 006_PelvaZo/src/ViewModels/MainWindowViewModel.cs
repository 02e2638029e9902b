using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Interfaces;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Views;
using Prism.Common;
using Prism.Events;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

/// <summary>
/// The shell's view model (App gives it to each MainWindow it makes). It answers the events that open
/// pages and modals by navigating the main window's regions: a modal type or page names its view
/// ("About" opens "AboutView"), and the subpage travels as the parameter its page reads.
/// </summary>
public class MainWindowViewModel
{
    private readonly IRegionManager _regionManager;
    private readonly IOmniscanService _omniscanService;

    public MainWindowViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IOmniscanService omniscanService)
    {
        _regionManager = regionManager;
        _omniscanService = omniscanService;

        eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Subscribe(p => NavigateModal(RegionNames.MainWindowPrimaryModalRegion, p.ModalType.ToString(), p.NavigationParameters));
        eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Subscribe(p => NavigateModal(RegionNames.MainWindowSecondaryModalRegion, p.ModalType.ToString(), p.NavigationParameters));
        eventAggregator.GetEvent<DisplayTertiaryModalEvent>().Subscribe(p => NavigateModal(RegionNames.MainWindowTertiaryModalRegion, p.ModalType.ToString(), p.NavigationParameters));
        eventAggregator.GetEvent<ClosePrimaryModalEvent>().Subscribe(() => ClearRegion(RegionNames.MainWindowPrimaryModalRegion));
        eventAggregator.GetEvent<CloseSecondaryModalEvent>().Subscribe(() => ClearRegion(RegionNames.MainWindowSecondaryModalRegion));
        eventAggregator.GetEvent<Navigation.MainContentRegionNavigationRequested>().Subscribe(NavigateMainContent);
        eventAggregator.GetEvent<MainWindowNavigationRequested>().Subscribe(Navigate);
        eventAggregator.GetEvent<MainWindowOpened>().Subscribe(OnOpened);
        // App's update notice (fully updated, or a restart pending) opens the check-for-updates modal.
        eventAggregator.GetEvent<CheckForUpdatesEvent>().Subscribe(options => NavigateModal(RegionNames.MainWindowSecondaryModalRegion,
            nameof(SecondaryModalType.CheckForUpdates), new NavigationParameters { { CheckForUpdatesViewModel.OptionsParameter, options } }));
    }

    /// <summary>
    /// A new shell shows its header and navigation bar and starts on the first-scan flow while it
    /// is due, else on the dashboard; what the request names then opens as it would in a window
    /// that is already open.
    /// </summary>
    private void OnOpened(IMainWindowNavigationPayload payload)
    {
        _regionManager.RequestNavigate(RegionNames.MainHeaderRegion, nameof(MainHeaderView));
        _regionManager.RequestNavigate(RegionNames.NavigationBarRegion, nameof(MainNavigationBarView));
        NavigateMainContent(_omniscanService.ShouldNavigateOmniscan
            ? new MainContentRegionNavigationParams { NavigationPage = MainNavigationPage.Omniscan }
            : IMainContentRegionNavigationParams.Dashboard);
        Navigate(payload);
    }

    private void Navigate(IMainWindowNavigationPayload payload)
    {
        switch (payload)
        {
            case IMainContentRegionNavigationEventPayload content:
                NavigateMainContent(content.MainContentRegionNavigationParams, content.NavigationParameters);
                break;
            case IMainWindowOpenEventPayload<PrimaryModalType> primary:
                NavigateModal(RegionNames.MainWindowPrimaryModalRegion, primary.ModalType.ToString(), primary.NavigationParameters);
                break;
            case IMainWindowOpenEventPayload<SecondaryModalType> secondary:
                NavigateModal(RegionNames.MainWindowSecondaryModalRegion, secondary.ModalType.ToString(), secondary.NavigationParameters);
                break;
            case IMainWindowOpenEventPayload<TertiaryModalType> tertiary:
                NavigateModal(RegionNames.MainWindowTertiaryModalRegion, tertiary.ModalType.ToString(), tertiary.NavigationParameters);
                break;
            // A plain payload names its page by a parameter: the settings page or the dashboard.
            case { NavigationParameters: { } parameters } when parameters.ContainsKey(SettingsView.ShowSettingsPage):
                NavigateMainContent(IMainContentRegionNavigationParams.Settings(parameters.GetValue<SettingsPage>(SettingsView.ShowSettingsPage)), parameters);
                break;
            case { NavigationParameters: { } parameters } when parameters.ContainsKey("ShowDashboard"):
                NavigateMainContent(IMainContentRegionNavigationParams.Dashboard, parameters);
                break;
        }
    }

    private void NavigateMainContent(IMainContentRegionNavigationParams request) => NavigateMainContent(request, null);

    private void NavigateMainContent(IMainContentRegionNavigationParams request, NavigationParameters? extraParameters)
    {
        if (request == null)
        {
            return;
        }

        if (request.CloseModals)
        {
            ClearRegion(RegionNames.MainWindowPrimaryModalRegion);
            ClearRegion(RegionNames.MainWindowSecondaryModalRegion);
            ClearRegion(RegionNames.MainWindowTertiaryModalRegion);
        }

        var parameters = new NavigationParameters();
        foreach (var source in new[] { (request as MainContentRegionNavigationParams)?.Parameters, extraParameters })
        {
            foreach (var parameter in (IEnumerable<KeyValuePair<string, object>>)source ?? [])
            {
                parameters.Add(parameter.Key, parameter.Value);
            }
        }

        // Each page reads its subpage under its own key.
        switch (request)
        {
            case SettingsMainContentRegionNavigationParams settings:
                parameters.Add("page", settings.SettingsPage);
                break;
            case ToolsMainContentRegionNavigationParams tools:
                parameters.Add("preferredPage", tools.ToolsPage);
                break;
            case PrivacyControlsMainContentRegionNavigationParams privacy:
                parameters.Add("tab", privacy.PrivacyControlsTab);
                break;
            // The Identity page's host hands it to the identity navigator as the preferred page; a page
            // last shown other than the home is shown instead.
            case IdentityMainContentRegionNavigationParams identity:
                parameters.Add("preferredPage", identity.IdentityPage);
                break;
        }

        // Home stands for Dashboard under a second name; the view is named after Dashboard.
        var page = request.NavigationPage == MainNavigationPage.Dashboard ? nameof(MainNavigationPage.Dashboard) : request.NavigationPage.ToString();
        _regionManager.RequestNavigate(RegionNames.MainWindowContentRegion, ViewName(page), parameters);
    }

    private void NavigateModal(string regionName, string modalName, NavigationParameters parameters)
    {
        // The connection rules open on the tab their modal type names ("SelectedTabIndex": 0 require, 1 bypass).
        if (modalName is nameof(PrimaryModalType.VPNConnectionRules_Require) or nameof(PrimaryModalType.VPNConnectionRules_Bypass))
        {
            parameters ??= new NavigationParameters();
            parameters.Add("SelectedTabIndex", modalName == nameof(PrimaryModalType.VPNConnectionRules_Bypass) ? 1 : 0);
        }

        _regionManager.RequestNavigate(regionName, ViewName(modalName), parameters);
    }

    private void ClearRegion(string regionName)
    {
        if (_regionManager.Regions.ContainsRegionWithName(regionName))
        {
            var region = _regionManager.Regions[regionName];
            // A plain removal does not notify the view models, so a closed modal leaves here, as the
            // navigation service's child regions do.
            foreach (var view in region.ActiveViews.ToList())
            {
                MvvmHelpers.ViewAndViewModelAction<INavigationAware>(view, viewModel => viewModel.OnNavigatedFrom(null));
            }

            region.RemoveAll();
        }
    }

    /// <summary>
    /// Modals whose screen stands under another name. The activation that a forced key or an affiliate
    /// opens is the key or MB code entry ("isAffiliate"); the subscription information and the welcome's
    /// activation are the subscription activation; claiming a trial is the premium trial welcome, whose
    /// start shows the trial's progress and result on the activation result screen; more devices are
    /// protected by choosing their system; an SSO user without a subscription but with the free VPN is
    /// told the VPN is unlocked; the Teams upsell is the upgrade dialog ("isPremiumFeature"); the
    /// upgrade dialog's Try Premium, the advisor's trial offer, the Trial command and the onboarding's
    /// Maybe later while a trial is available offer the trial on the premium trial welcome.
    /// </summary>
    private static readonly Dictionary<string, string> ModalViews = new()
    {
        [nameof(SecondaryModalType.ActivateProtection)] = nameof(ActivateLicenseKeyOrMBCodeView),
        [nameof(SecondaryModalType.Affiliate)] = nameof(ActivateLicenseKeyOrMBCodeView),
        [nameof(SecondaryModalType.SubscriptionInformation)] = nameof(ActivateSubscriptionView),
        [nameof(SecondaryModalType.LicenseActivation)] = nameof(ActivateSubscriptionView),
        [nameof(SecondaryModalType.ClaimTrial)] = nameof(WelcomeToPremiumTrialView),
        [nameof(SecondaryModalType.LicenseTrialization)] = nameof(WelcomeToPremiumTrialView),
        [nameof(SecondaryModalType.TrialInformation)] = nameof(WelcomeToPremiumTrialView),
        [nameof(SecondaryModalType.TrialActivationProgress)] = nameof(ActivationResultView),
        [nameof(SecondaryModalType.ProtectMoreDevices)] = nameof(SelectOSView),
        [nameof(SecondaryModalType.ActivationResultFailed)] = nameof(FreeVpnUnlockedView),
        [nameof(SecondaryModalType.UnifiedNavigationTeamsDialog)] = nameof(UpgradeToPremiumView),
        // The allow list edits a file or folder, a website and an exploit entry on the screen that adds one.
        [nameof(SecondaryModalType.ExclusionListFile)] = nameof(AllowList_AddFileOrFolderView),
        [nameof(SecondaryModalType.ExclusionListWeb)] = nameof(AllowList_AddWebsiteView),
        [nameof(SecondaryModalType.ExclusionListHash)] = nameof(AllowList_AddPreviouslyDetectedExploitView),
        // A website blocked in the detection history or the RTP report is offered on the add-website screen.
        [nameof(SecondaryModalType.AddWebsite)] = nameof(AllowList_AddWebsiteView),
        [nameof(SecondaryModalType.AddException)] = nameof(AllowList_AddWebsiteView),
        [nameof(SecondaryModalType.EditExclusion)] = nameof(AllowList_AddWebsiteView),
        // The detection history is the panel that reads its "tab" and "exclusion".
        [nameof(PrimaryModalType.DetectionHistory)] = nameof(DetectionHistoryPanelView),
        // A premium feature asked for without premium is the upgrade dialog ("isPremiumFeature").
        [nameof(SecondaryModalType.ActivationPage)] = nameof(UpgradeToPremiumView),
        [nameof(SecondaryModalType.StaticContent)] = nameof(UpgradeToPremiumView),
        // Other devices: a free seat is used by choosing the device's system; with none left, more are bought.
        [nameof(SecondaryModalType.AddDevices)] = nameof(SelectOSView),
        [nameof(SecondaryModalType.NoDevicesAvailableOneOwned)] = nameof(BuyMoreDevicesOneSubscriptionView),
        [nameof(SecondaryModalType.AdditionalDevicesNeeded)] = nameof(BuyMoreDevicesOneSubscriptionView),
        // Sign-in ("ssoSignIn") and a deep link's key are carried out and answered on the activation result screen.
        [nameof(SecondaryModalType.Login)] = nameof(ActivationResultView),
        [nameof(SecondaryModalType.SSOSignIn)] = nameof(ActivationResultView),
        [nameof(SecondaryModalType.EnterCredentials)] = nameof(ActivationResultView),
        // Offers of the premium trial are the premium trial welcome.
        [nameof(SecondaryModalType.TrialAvailable)] = nameof(WelcomeToPremiumTrialView),
        [nameof(SecondaryModalType.TrialConfirmation)] = nameof(WelcomeToPremiumTrialView),
        [nameof(SecondaryModalType.TrialExtension)] = nameof(WelcomeToPremiumTrialView),
        [nameof(SecondaryModalType.Subscription)] = nameof(WelcomeToPremiumTrialView),
        [nameof(SecondaryModalType.PlusTrialEnded)] = nameof(TrustedAdvisorTrialEndedView),
        [nameof(SecondaryModalType.ScanDetectionModal)] = nameof(ScanDetectionsView),
        // The VPN settings' connection rules (and their automation commands) open the rules screen on one tab.
        [nameof(PrimaryModalType.VPNConnectionRules_Require)] = nameof(VPNConnectionRulesView),
        [nameof(PrimaryModalType.VPNConnectionRules_Bypass)] = nameof(VPNConnectionRulesView),
        // The VPN panel is the choice of the server location.
        [nameof(PrimaryModalType.VPNPanel)] = nameof(VPNServerSelectionView),
    };

    /// <summary>
    /// A few modal types already carry the suffix, such as ActivateWithMBCodeView.
    /// </summary>
    private static string ViewName(string name) =>
        ModalViews.TryGetValue(name, out var view) ? view : name.EndsWith("View") ? name : name + "View";
}
