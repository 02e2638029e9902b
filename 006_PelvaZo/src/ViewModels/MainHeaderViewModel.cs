/*
 * Backs the main window header: it exposes bindable flags and text for license, trial and
 * notification badges, plus commands that open modals, the purchase cart, feedback pages and alert
 * management. Every flag is computed on read from the license, trial and customization services,
 * so nothing is cached and views learn of changes only through the PropertyChanged notifications
 * raised by the event handlers. OnNavigatedTo attaches those handlers and OnNavigatedFrom detaches
 * the same set, so the two must stay in step. Cart and feedback actions open a URL and then record
 * a telemetry event whose Source joins the header prefix with the calling element's automation id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Draberia.Protection.Interop;
using PelvaZo.Core.Extensions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Dto.Identity;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Extensions;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using PelvaZo.Tray.Extensions;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

public class MainHeaderViewModel : BindableBase, INavigationAware
{
    private readonly IEventAggregator _eventAggregator;
    private readonly ILicenseService _licenseService;
    private readonly IOSFacilities _osFacilities;
    private readonly IPoliciesService _policiesService;
    private readonly INotificationsManager _notificationsManager;
    private readonly IAmplitudeService _amplitudeService;
    private readonly ICartUrlService _cartUrlService;
    private readonly ICustomizationService _customizationService;
    private readonly ITrialService _trialService;
    private readonly ICymeTro _cymeTro;

    private DelegateCommand _viewAboutCommand;
    private DelegateCommand _showNotificationsCommand;
    private DelegateCommand _viewHelpCommand;
    private DelegateCommand _viewTutorialCommand;
    private DelegateCommand _renewCommand;
    private DelegateCommand<string> _buyNowCommand;
    private DelegateCommand<string> _upgradeCommand;
    private DelegateCommand<string> _giveFeedbackCommand;
    private DelegateCommand<string> _manageAlertsCommand;

    /// <summary>
    /// Token for the added-notification subscription made in OnNavigatedTo and disposed in
    /// OnNavigatedFrom.
    /// </summary>
    private IDisposable _notificationsSubscription;

    /// <summary>
    /// Mirrors whether the notification center is open; it changes only through the opened and
    /// closed events, not when this class asks for the center to be shown.
    /// </summary>
    private bool _isNotificationsCenterOpened;
    /// <summary>
    /// Prefix for telemetry sources and navigation sources, for example "mainHeader.BuyNowButton"
    /// for the automation id "BuyNowButton".
    /// </summary>
    private readonly string _rootTelemetry = "mainHeader";

    #region Constructors

    public MainHeaderViewModel(IEventAggregator eventAggregator,
        ILicenseService licenseService,
        IOSFacilities osFacilities,
        IPoliciesService policiesService,
        INotificationsManager notificationsManager,
        IAmplitudeService amplitudeService,
        ICartUrlService cartUrlService,
        ICustomizationService customizationService,
        ITrialService trialService,
        ICymeTro cymeTro)
    {
        _eventAggregator = eventAggregator;
        _licenseService = licenseService;
        _osFacilities = osFacilities;
        _policiesService = policiesService;
        _notificationsManager = notificationsManager;
        _amplitudeService = amplitudeService;
        _cartUrlService = cartUrlService;
        _customizationService = customizationService;
        _trialService = trialService;
        _cymeTro = cymeTro;
    }

    #endregion

    #region Commands

    /// <summary>
    /// Each command is built lazily on first read and the same instance is returned afterwards.
    /// </summary>
    public DelegateCommand ViewAboutCommand => _viewAboutCommand ??= new DelegateCommand(OnViewAboutCommand);
    public DelegateCommand ShowNotificationsCommand => _showNotificationsCommand ??= new DelegateCommand(ShowNotifications);
    public DelegateCommand ViewHelpCommand => _viewHelpCommand ??= new DelegateCommand(OnViewHelpCommand);
    public DelegateCommand ViewTutorialCommand => _viewTutorialCommand ??= new DelegateCommand(OnViewTutorialCommand);
    public DelegateCommand RenewCommand => _renewCommand ??= new DelegateCommand(OnRenewCommand);
    public DelegateCommand<string> BuyNowCommand => _buyNowCommand ??= new DelegateCommand<string>(OnBuyNowCommand);
    public DelegateCommand<string> UpgradeCommand => _upgradeCommand ??= new DelegateCommand<string>(OnUpgradeCommand);
    public DelegateCommand<string> GiveFeedbackCommand => _giveFeedbackCommand ??= new DelegateCommand<string>(OnGiveFeedbackCommand);
    public DelegateCommand<string> ManageAlertsCommand => _manageAlertsCommand ??= new DelegateCommand<string>(OnManageAlertsCommand);

    #endregion

    #region Properties

    /// <summary>
    /// Stored in the notifications manager rather than here, so the read state is whatever the
    /// manager holds; the setter always raises change notification, even when the value is the
    /// same.
    /// </summary>
    public bool AreNotificationsRead
    {
        get => _notificationsManager.AreNotificationsViewed;
        set
        {
            _notificationsManager.AreNotificationsViewed = value;
            RaisePropertyChanged(nameof(AreNotificationsRead));
        }
    }

    /// <summary>
    /// True for both an expired premium license and one in the warning state, so the renew option
    /// can show before expiry.
    /// </summary>
    public bool SubscriptionExpired
    {
        get
        {
            _LicenseStateEnum p = _licenseService.LicenseStatePremium;
            bool result = p is _LicenseStateEnum.PremiumExpired or _LicenseStateEnum.PremiumWarning;
            return result;
        }
    }

    /// <summary>
    /// A user in a premium trial or expired trial counts as not licensed unless the license also
    /// grants VPN features.
    /// </summary>
    public bool IsNotLicensed
    {
        get
        {
            _LicenseStateEnum p = _licenseService.LicenseStatePremium;
            bool result = p is _LicenseStateEnum.Unlicensed or _LicenseStateEnum.PremiumTrial or _LicenseStateEnum.PremiumTrialExpired;
            return result && !_licenseService.HasVPNFeatures;
        }
    }

    /// <summary>
    /// Reads the header customizations afresh on every access.
    /// </summary>
    public bool HideRenew => HeaderCustomizations.Contains(CustomizationType.HideReAuthRenewButtonHeader);

    /// <summary>
    /// Needs a non-empty day text, so a premium trial with one day left or fewer than one shows no
    /// badge. Plus trials are excluded.
    /// </summary>
    public bool ShowTrialBadge => _licenseService.LicenseStatePremium == _LicenseStateEnum.PremiumTrial 
                                  && !string.IsNullOrEmpty(TrialExpiresInDays)
                                  && !_licenseService.IsPlusTrial;

    public bool TrialExpired => _licenseService.LicenseStatePremium == _LicenseStateEnum.PremiumTrialExpired;

    /// <summary>
    /// The second experiment customization applies only to unlicensed users or users whose trial
    /// has expired.
    /// </summary>
    public bool ShowExperimentalContent => HeaderCustomizations.Contains(CustomizationType.BuyNowButtonExperimentus2)
                                           && _licenseService.LicenseStatePremium is _LicenseStateEnum.Unlicensed or _LicenseStateEnum.PremiumTrialExpired;

    /// <summary>
    /// Shown only when none of VPN features, premium features, an expired or warning subscription,
    /// or an expired trial applies.
    /// </summary>
    public bool ShowFreeBadge => !_licenseService.HasVPNFeatures
                                 && !_licenseService.HasPremiumFeatures
                                 && !SubscriptionExpired
                                 && !TrialExpired;

    /// <summary>
    /// Reads the Alerts module customizations, not the header ones.
    /// </summary>
    public bool ShowManageAlerts => !_licenseService.HasPremiumFeatures && _customizationService.GetCustomizations(CustomizableModule.Alerts).Contains(CustomizationType.DisplayManageAlertsFunctionality);

    public string TrialExpiresInDays
    {
        get
        {
            int premiumTrialExpirationDays = _trialService.GetPremiumTrialExpirationDays();
            // For example 5 days gives the "TrialXDaysLeft" text formatted with 5, 1 gives
            // "TrialExpiresToday", and 0 or a negative count gives an empty string.
            string s = premiumTrialExpirationDays switch
            {
                > 1 => string.Format(TranslationService.GetValue("TrialXDaysLeft"), premiumTrialExpirationDays),
                1 => TranslationService.GetValue("TrialExpiresToday"),
                _ => string.Empty
            };
            return s;
        }
    }

    /// <summary>
    /// Queried from the service on each read, so a change in customizations is seen on the next
    /// read without a cache to reset.
    /// </summary>
    private IReadOnlyList<CustomizationType> HeaderCustomizations => _customizationService.GetCustomizations(CustomizableModule.Header);

    /// <summary>
    /// Marks the control group of the buy-now experiment, separate from the customization checked
    /// by ShowExperimentalContent.
    /// </summary>
    private bool IsControl => HeaderCustomizations.Contains(CustomizationType.BuyNowButtonExperiment);

    #endregion

    #region Navigation

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // Only added notifications that pass Filter reach OnReadStateChanged, which marks the
        // header as having unread items; the callback runs on the UI thread.
        _notificationsSubscription = _notificationsManager.SubscribeOnUiThread<IRawNotification>(ItemChangeType.Added, _ => OnReadStateChanged(), item => item, Filter);
        _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
        _policiesService.DisplayLanguageChanged += OnDisplayLanguageChanged;
        _eventAggregator.GetEvent<NotificationsCenterOpenedEvent>().Subscribe(OnNotificationsCenterOpened);
        _eventAggregator.GetEvent<NotificationsCenterClosedEvent>().Subscribe(OnNotificationsCenterClosed);
        _licenseService.HasVPNFeaturesChanged += OnHasVPNFeaturesChanged;
        _licenseService.PremiumTrialExpirationDateChanged += OnPremiumTrialExpirationDateChanged;
        _eventAggregator.GetEvent<MainWindowActivated>().Subscribe(OnWindowActivated);
        // Reports an experiment impression only for users who are not licensed and are in one of
        // the two experiment groups. For example, with the control customization present, isTest
        // is false and the variant is "control"; with only the second customization present, it is
        // "test1".
        if (IsNotLicensed)
        {
            if (ShowExperimentalContent || IsControl)
            {
                AmplitudeEventProperties properties = BuildExperimentEventProperties(!IsControl);
                _amplitudeService.AddEvent("Show MainHeader", properties);
            }
        }
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    /// <summary>
    /// Detaches exactly what OnNavigatedTo attached, so handlers are not left on the long-lived
    /// services after the header goes away.
    /// </summary>
    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _notificationsSubscription?.Dispose();
        _licenseService.LicenseStatePremiumChanged -= OnLicenseStatePremiumChanged;
        _policiesService.DisplayLanguageChanged -= OnDisplayLanguageChanged;
        _eventAggregator.GetEvent<NotificationsCenterOpenedEvent>().Unsubscribe(OnNotificationsCenterOpened);
        _eventAggregator.GetEvent<NotificationsCenterClosedEvent>().Unsubscribe(OnNotificationsCenterClosed);
        _licenseService.HasVPNFeaturesChanged -= OnHasVPNFeaturesChanged;
        _licenseService.PremiumTrialExpirationDateChanged -= OnPremiumTrialExpirationDateChanged;
        _eventAggregator.GetEvent<MainWindowActivated>().Unsubscribe(OnWindowActivated);
    }

    #endregion

    #region Event Handlers

    private void OnViewAboutCommand()
    {
        // Closes both modal layers first, so the About modal is the only one left open.
        CloseModals();
        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.About);
    }

    private void OnViewHelpCommand()
    {
        CloseModals();
        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.Help);
    }

    /// <summary>
    /// Acts as a toggle: when the center is known to be open it is closed; otherwise other modals
    /// are closed, the center is shown and the unread marker is cleared.
    /// </summary>
    private void ShowNotifications()
    {
        if (_isNotificationsCenterOpened)
        {
            _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        }
        else
        {
            CloseModals();
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.NotificationCenter);
            AreNotificationsRead = true;
        }
    }

    private void OnViewTutorialCommand()
    {
        CloseModals();
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.WelcomeTutorial);
    }

    private void OnRenewCommand()
    {
        CloseModals();
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.SubscriptionExpired);
    }
    
    /// <summary>
    /// No notification counts while the center is open. Otherwise, types whose numeric value is
    /// below 11 and identity protection alerts mark the header unread.
    /// </summary>
    bool Filter(IRawNotification rawNotification) => !_isNotificationsCenterOpened && ((int)rawNotification.NotificationType < 11 || rawNotification.NotificationType == NotificationType.IdentityProtectionAlert);

    private void OnReadStateChanged()
    {
        AreNotificationsRead = false;
    }

    private void OnBuyNowCommand(string automationId)
    {
        // Buy now is never sent as the test variant; experiment attribution is attached only when
        // the user is in the control group.
        LaunchCart("mb5-header-buynow", automationId, false, IsControl);
    }

    private void OnUpgradeCommand(string automationId)
    {
        // Upgrade does nothing unless the second experiment's content is showing, and then it
        // always launches the cart as the test variant with attribution.
        if (!ShowExperimentalContent) return;
        LaunchCart("mb5-header-upgrade", automationId, true, true);
    }

    private void OnGiveFeedbackCommand(string automationId)
    {
        // Records that feedback was given before the page opens, whatever happens when the URL is
        // opened.
        _cymeTro.AddOrUpdate<SpotlightSettings>(x => x.FeedbackProvided = true);
        string url = _licenseService.GetLicenseStateSpecificFeedbackUrl();
        // Throws if the license service returns a string that is not an absolute URI, and no
        // telemetry event is then recorded.
        _osFacilities.OpenUrl(new Uri(url));
        
        _amplitudeService.AddEvent("Launch Page", 
            new AmplitudeEventProperties
            {
                Source = _rootTelemetry + "." + automationId,
                Type = "generic",
                Url = url
            }
        );
    }
    
    private void OnManageAlertsCommand(string automationId)
    {
        CloseModals();
        // Passes the header-prefixed automation id so the alerts modal can know where it was
        // opened from.
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ManageAlerts, new NavigationParameters()
        {
            { "navigationSource", _rootTelemetry + "." + automationId }
        });
    }

    private void CloseModals()
    {
        _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }
    
    /// <summary>
    /// Pairs the cart attribution query values with the matching telemetry properties, so both
    /// sides report the same experiment and group: "audid" is "1" for test and "0" for control.
    /// </summary>
    private (Dictionary<string, string> attribution, AmplitudeEventProperties properties) BuildExperimentData(bool isTest)
    {
        AmplitudeEventProperties properties = BuildExperimentEventProperties(isTest);
        Dictionary<string, string> attribution = new Dictionary<string, string>
        {
            {"IRIS-message-id", "0"},
            {"exptid", "solsalix-13710"},
            {"audid", isTest ? "1" : "0"}
        };
        return (attribution, properties);
    }

    private AmplitudeEventProperties BuildExperimentEventProperties(bool isTest)
    {
        AmplitudeEventProperties properties = new AmplitudeEventProperties
        {
            ExperimentId = "solsalix-13710",
            Variant = isTest ? "test1" : "control"
        };
        return properties;
    }
    
    /// <summary>
    /// Without the customization no attribution is passed to the URL builder and the telemetry
    /// properties start empty. With it, both come from BuildExperimentData. Source and Url are
    /// filled in after the URL is built, so the event records the exact URL that was opened.
    /// </summary>
    private void LaunchCart(string varId, string automationId, bool isTest, bool hasCustomization)
    {
        Dictionary<string, string> attribution = null;
        AmplitudeEventProperties amplitudeProperties;
        if (!hasCustomization)
        {
            amplitudeProperties = new AmplitudeEventProperties();
        }
        else
        {
            (Dictionary<string, string> attribution, AmplitudeEventProperties properties) data = BuildExperimentData(isTest);
            attribution = data.attribution;
            amplitudeProperties = data.properties;
        }

        string url = _cartUrlService.BuildBuyAppUrl(varId, attribution);
        _osFacilities.OpenUrl(new Uri(url));
        amplitudeProperties.Source = _rootTelemetry + "." + automationId;
        amplitudeProperties.Url = url;
        _amplitudeService.AddEvent("Launch Cart", amplitudeProperties);
    }

    private void OnDisplayLanguageChanged(string newLanguageCode)
    {
        // Only the translated trial text and the badge that depends on it need refreshing when the
        // language changes, which is the same work as window activation.
        OnWindowActivated();
    }

    /// <summary>
    /// VPN features affect the licensed and badge flags but not the subscription or trial state.
    /// </summary>
    private void OnHasVPNFeaturesChanged(bool obj) => RaiseLicenseDependentPropertiesChanged();

    /// <summary>
    /// A new expiration date changes the days-left count and therefore both the trial text and the
    /// badge.
    /// </summary>
    private void OnPremiumTrialExpirationDateChanged(DateTime? obj)
    {
        OnWindowActivated();
    }

    private void OnNotificationsCenterOpened() => _isNotificationsCenterOpened = true;

    private void OnNotificationsCenterClosed() => _isNotificationsCenterOpened = false;

    private void RaiseLicenseDependentPropertiesChanged()
    {
        RaisePropertyChanged(nameof(IsNotLicensed));
        RaisePropertyChanged(nameof(ShowTrialBadge));
        RaisePropertyChanged(nameof(ShowFreeBadge));
        RaisePropertyChanged(nameof(ShowManageAlerts));
    }

    /// <summary>
    /// A premium state change can affect every license-dependent flag, so it raises the shared set
    /// and then the state-only properties as well.
    /// </summary>
    private void OnLicenseStatePremiumChanged(_LicenseStateEnum newLicenseState)
    {
        RaiseLicenseDependentPropertiesChanged();
        RaisePropertyChanged(nameof(SubscriptionExpired));
        RaisePropertyChanged(nameof(TrialExpiresInDays));
        RaisePropertyChanged(nameof(TrialExpired));
        RaisePropertyChanged(nameof(ShowExperimentalContent));
        RaisePropertyChanged(nameof(HideRenew));
    }

    /// <summary>
    /// The days-left count is computed from the trial service at read time and can change as days
    /// pass, so it is raised again whenever the window is activated.
    /// </summary>
    private void OnWindowActivated()
    {
        RaisePropertyChanged(nameof(TrialExpiresInDays));
        RaisePropertyChanged(nameof(ShowTrialBadge));
    }

    #endregion
}
