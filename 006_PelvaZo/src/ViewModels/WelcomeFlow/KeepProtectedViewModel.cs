/*
 * Drives a welcome-flow page that shows a list of protection features and offers two actions:
 * moving on to the Subscribe page, or opening a purchase cart URL through the OS. On arrival it
 * records a show event carrying the source passed by the previous page and, when a client flag is
 * found, tracks exposure and adds the flag's key and variant to that event. It then rebuilds the
 * feature list. When the TrayWelcome customizations include BusinessAndTrust, both the title and
 * the feature list change. Both commands tag their telemetry with a source built from a root
 * prefix plus the automation id passed as the command parameter.
 */
using System;
using Draberia.UI.Controls.Enums;
using System.Collections.ObjectModel;
using System.Linq;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Interfaces;
using PelvaZo.Models;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels.WelcomeFlow;

public class KeepProtectedViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IAmplitudeService _amplitudeService;
    private readonly ICartUrlService _cartUrlService;
    private readonly IOSFacilities _osFacilities;
    private readonly ICustomizationService _customizationService;
    private readonly IWelcomeNavigator _welcomeNavigator;
    private readonly IAmplitudeClientFlagService _amplitudeClientFlagService;
    private DelegateCommand<string>? _maybeLaterCommand;
    private DelegateCommand<string>? _buyNowCommand;
    /// <summary>
    /// Prefix for telemetry sources; an automation id "X" yields "flowWelcome.pageKeepProtected.X".
    /// </summary>
    private string _rootTelemetry = "flowWelcome.pageKeepProtected";
#pragma warning disable S1104
    private ObservableCollection<DisplayItem> _features = [];
#pragma warning restore S1104

    public KeepProtectedViewModel(
        IAmplitudeService amplitudeService,
        ICartUrlService cartUrlService,
        IOSFacilities osFacilities,
        ICustomizationService customizationService,
        IWelcomeNavigator welcomeNavigator,
        IAmplitudeClientFlagService amplitudeClientFlagService)
    {
        _amplitudeService = amplitudeService;
        _cartUrlService = cartUrlService;
        _osFacilities = osFacilities;
        _customizationService = customizationService;
        _welcomeNavigator = welcomeNavigator;
        _amplitudeClientFlagService = amplitudeClientFlagService;
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // Null-conditional access means a missing context or parameter set gives a null source;
        // the event is still recorded.
        var navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");
        var amplitudeProperties = new AmplitudeEventProperties { Source = navigationSource };

        // Only when the flag exists are exposure tracked and experiment fields set; otherwise the
        // event carries just the source.
        if (_amplitudeClientFlagService.TryGetClientFlag("experiment-solsalix13889", out var flag))
        {
            _amplitudeClientFlagService.TrackExposure(flag.Key);
            amplitudeProperties.ExperimentId = flag.Key;
            amplitudeProperties.Variant = flag.Variant;
        }

        _amplitudeService.AddEvent("Show KeepProtected", amplitudeProperties);

        // Assigned through SetProperty so the bound view refreshes; rebuilt on every arrival,
        // picking up current customizations.
        Features = GetFeatures();
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent("Close KeepProtected", null);
    }

    /// <summary>
    /// False lets Prism remove this view from its region on navigating away, so each visit gets a
    /// fresh instance.
    /// </summary>
    public bool KeepAlive => false;

    /// <summary>
    /// Created on first access and cached, so bindings always see the same command instance.
    /// </summary>
    public DelegateCommand<string> MaybeLaterCommand => _maybeLaterCommand ?? (_maybeLaterCommand = new DelegateCommand<string>((automationId) => ExecuteMaybeLaterCommand(automationId)));

    public DelegateCommand<string> BuyNowCommand => _buyNowCommand ?? (_buyNowCommand = new DelegateCommand<string>((automationId) => ExecuteBuyNowCommand(automationId)));

    public ObservableCollection<DisplayItem> Features
    {
        get => _features;
        set => SetProperty(ref _features, value);
    }

    /// <summary>
    /// Not cached: every read queries the customization service, and both Title and GetFeatures
    /// read it.
    /// </summary>
    public bool ShowTeamsFeatures
    {
        get
        {
            var features = _customizationService.GetCustomizations(CustomizableModule.TrayWelcome);
            return features.Contains(CustomizationType.BusinessAndTrust);
        }
    }

    public string Title
    {
        get
        {
            if (!ShowTeamsFeatures)
            {
                return TranslationService.GetValue("KeepProtectedTitle");
            }
            return TranslationService.GetValue("KeepProtectedTeamsTitle");
        }
    }

    private void ExecuteMaybeLaterCommand(string automationId)
    {
        // Passes the source under the same "navigationSource" key that OnNavigatedTo reads.
        _welcomeNavigator.NavigateWelcomePage(WelcomePage.Subscribe, new NavigationParameters
        {
            { "navigationSource", $"{_rootTelemetry}.{automationId}" }
        });
    }

    private void ExecuteBuyNowCommand(string automationId)
    {
        const string buyAppBuyItemId = "mb5-keep-protected";

        var url = _cartUrlService.BuildBuyAppUrl(buyAppBuyItemId, null);

        // If the returned string is not a valid absolute URI, the Uri constructor throws before
        // the cart event is recorded.
        _osFacilities.OpenUrl(new Uri(url));
        _amplitudeService.AddEvent(
            "Launch Cart",
            new AmplitudeEventProperties { Source = $"{_rootTelemetry}.{automationId}", Url = url });
    }

    private ObservableCollection<DisplayItem> GetFeatures()
    {
        var features = new ObservableCollection<DisplayItem>
        {
            new()
            {
                Title = TranslationService.GetValue("AlwaysOnProtection"),
                Description = TranslationService.GetValue("AlwaysOnThreatProtectionDesc"),
                IconKey = "IconHeartbeatShield",
                ImageKey = "MB.Image.KeepProtectedDialog.AlwaysOnProtection"
            },
            new()
            {
                Title = TranslationService.GetValue("TrustedAdvisor"),
                Description = TranslationService.GetValue("AlertsWhenDeviceIsAtRisk"),
                IconKey = "IconBell",
                ImageKey = "MB.Image.KeepProtectedDialog.TrustedAdvisor"
            },
            new()
            {
                Title = TranslationService.GetValue("IdentityProtection"),
                Description = TranslationService.GetValue("ProtectsAndInsuresYourIdentity"),
                IconKey = "IconIdentity",
                ImageKey = "MB.Image.KeepProtectedDialog.IdentityProtection"
            }
        };

        // Business variant: the three-item list [AlwaysOn, TrustedAdvisor, Identity] becomes
        // [AlwaysOn, ScheduledScans, TrustedAdvisor].
        if (ShowTeamsFeatures)
        {
            var scheduledScans = new DisplayItem
            {
                Title = TranslationService.GetValue("ScheduledScans"),
                Description = TranslationService.GetValue("AutomaticScansKeepYourDeviceSecure"),
                IconKey = "IconTarget",
                ImageKey = "MB.Image.KeepProtectedDialog.ScheduledScans"
            };

            // Removal must come before insertion; inserting first would shift items so index 2 hit
            // TrustedAdvisor instead of Identity.
            features.RemoveAt(2);
            features.Insert(1, scheduledScans);
        }

        return features;
    }
}
