/*
 * Backs a modal dialog whose buttons open an additional-seats page, open a subscription management
 * page, move on to a license key entry screen, or close the dialog. OnNavigatedTo subscribes to
 * four license service events and OnNavigatedFrom removes exactly those four, so the two must stay
 * paired. Every one of those events ends in OnAuthorizedChanged, which re-raises change
 * notifications for the derived link properties so bindings read them again. Show, close and
 * page-launch actions go to the amplitude service, tagged with the dialog's telemetry root and the
 * navigation source it was opened with.
 */
using System;
using Events = PelvaZo.Events;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Extensions;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Dto.Models;
using Draberia.Protection.Interop;

namespace PelvaZo.ViewModels
{
    public class ProtectThisDeviceViewModel : BindableBaseEx, INavigationAware, IRegionMemberLifetime
    {
        private DelegateCommand<string> _upgradeCommand;
        private DelegateCommand<string> _manageSubscriptionCommand;
        private DelegateCommand<string> _licenseKeyOrMBCodeCommand;
        private DelegateCommand<string> _closeCommand;

        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly ILicenseService _licenseService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly IOSFacilities _osFacilities;
        private readonly IHolocronService _holocronService;
        private readonly IPoliciesService _policiesService;
        private readonly ILogger _logger;
        /// <summary>
        /// Sent as Content in the show and close events and used as the middle segment of each
        /// launch-page Source string.
        /// </summary>
        private readonly string _rootTelemetry = "dialogProtectThisDevice";
        /// <summary>
        /// Replaced on each OnNavigatedTo; it becomes null when the context or its parameters are
        /// null, and later string building then treats it as empty.
        /// </summary>
        private string _navigationSource = string.Empty;

        public ProtectThisDeviceViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, ILicenseService licenseService, 
            IOSFacilities osFacilities, IAmplitudeService amplitudeService, IHolocronService holocronService, 
            IPoliciesService policiesService, ILoggerFactory loggerFactory)
        {
            _eventAggregator = eventAggregator;
            _licenseService = licenseService;
            _regionManager = regionManager;
            _osFacilities = osFacilities;
            _amplitudeService = amplitudeService;
            _holocronService = holocronService;
            _policiesService = policiesService;
            _logger = loggerFactory.CreateLogger<ProtectThisDeviceViewModel>();
        }

        /// <summary>
        /// Commands are built on first read and cached, so bindings keep one instance; each handler
        /// receives the pressed control's automation id, used only in telemetry.
        /// </summary>
        public DelegateCommand<string> UpgradeCommand => _upgradeCommand ?? (_upgradeCommand = new DelegateCommand<string>(this.OnUpgradeCommand));
        public DelegateCommand<string> ManageSubscriptionCommand => _manageSubscriptionCommand ?? (_manageSubscriptionCommand = new DelegateCommand<string>(this.OnManageSubscriptionCommand));
        public DelegateCommand<string> LicenseKeyOrMBCodeCommand => _licenseKeyOrMBCodeCommand ?? (_licenseKeyOrMBCodeCommand = new DelegateCommand<string>(this.OnLicenseKeyOrMBCodeCommand));
        public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(this.OnCloseCommand));

        /// <summary>
        /// False tells the Prism region to drop this instance after navigating away, so each
        /// showing gets a fresh view model with fresh subscriptions.
        /// </summary>
        public bool KeepAlive => false;

        /// <summary>
        /// Computed on every read with no caching; bindings only see a new value because
        /// OnAuthorizedChanged raises a change notification for it.
        /// </summary>
        public bool IsUnactivatedWithAssociatedLicense => _licenseService.IsUnactivatedWithAssociatedLicense(_holocronService);

        public string AdditionalSeatsLink
        {
            get
            {
                // Picks the link source: with an unactivated but associated license it comes from
                // the default subscription, which yields null when there is no default
                // subscription; otherwise the license service supplies it.
                if (IsUnactivatedWithAssociatedLicense)
                    return _holocronService.DefaultSubscription?.AdditionalSeatsLink;
                else
                    return _licenseService.AdditionalSeatsLink;
            }
        }

        public bool HasAdditionalSeatsLink => !string.IsNullOrEmpty(AdditionalSeatsLink);

        public bool HasManageSubscriptionLink => !string.IsNullOrEmpty(_licenseService.ManageSubscriptionLink);

        /// <summary>
        /// True when either link is present, e.g. an empty manage link with a seats link set still
        /// gives true.
        /// </summary>
        public bool HasButtonActionLink => HasManageSubscriptionLink || HasAdditionalSeatsLink;

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Premium and privacy state share one handler but need separate subscriptions; without
            // the matching removals in OnNavigatedFrom the service would keep calling this
            // instance after it leaves.
            _licenseService.IsAuthorizedChanged += OnAuthorizedChanged;
            _licenseService.LicenseStatePremiumChanged += OnLicenseStateChanged;
            _licenseService.LicenseStatePrivacyChanged += OnLicenseStateChanged;
            _licenseService.ManageSubscriptionLinkChanged += OnManageSubscriptionLinkChanged;

            _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties() { Content = _rootTelemetry, Source = _navigationSource });
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _licenseService.IsAuthorizedChanged -= OnAuthorizedChanged;
            _licenseService.LicenseStatePremiumChanged -= OnLicenseStateChanged;
            _licenseService.LicenseStatePrivacyChanged -= OnLicenseStateChanged;
            _licenseService.ManageSubscriptionLinkChanged -= OnManageSubscriptionLinkChanged;
            // The close event carries no Source, unlike the show event.
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties() { Content = _rootTelemetry });
        }

        private void OnManageSubscriptionLinkChanged(string link)
        {
            // The new link value is ignored; the handler reuses the full refresh.
            OnAuthorizedChanged(true);
        }

        private void OnLicenseStateChanged(_LicenseStateEnum state)
        {
            OnAuthorizedChanged(true);
        }

        private void OnAuthorizedChanged(bool isAuthorized)
        {
            // Refreshes all five derived properties at once, ignoring the authorization flag;
            // HasButtonActionLink is listed because it depends on both Has properties.
            RaisePropertiesChanged([nameof(IsUnactivatedWithAssociatedLicense), nameof(AdditionalSeatsLink), nameof(HasAdditionalSeatsLink), nameof(HasManageSubscriptionLink), nameof(HasButtonActionLink)]);
        }

        private void OnUpgradeCommand(string automationId)
        {
            // Without a link the command only logs a warning and returns.
            if (!HasAdditionalSeatsLink)
            {
                _logger.LogWarning("AdditionalSeatsLink is not available, cannot open webpage.");
                return;
            }

            // AdditionalSeatsLink is recomputed on this read, so the value is checked again before
            // use.
            string link = AdditionalSeatsLink;

            if (!string.IsNullOrEmpty(link))
            {
                // new Uri needs an absolute address; a malformed link throws here, before the
                // telemetry event is sent.
                _osFacilities.OpenUrl(new Uri(link));                
                // E.g. source "dashboard" and automation id "btnUpgrade" give Source
                // "dashboard.dialogProtectThisDevice.btnUpgrade"; this event sends no Url.
                _amplitudeService.AddEvent("Launch Page", new AmplitudeEventProperties { Source = $"{_navigationSource}.{_rootTelemetry}.{automationId}", Type = "additionalSeats" });

            }
        }

        private void OnManageSubscriptionCommand(string automationId)
        {
            if (!HasManageSubscriptionLink)
            {
                _logger.LogWarning("ManageSubscriptionLink is not available, cannot open webpage.");
                return;
            }

            // Pass language code from the application so page is presented in locale set in the app 
            string link = UrlUtils.SetMBWebPageLanguageCode(_licenseService.ManageSubscriptionLink, _policiesService);
            // The link checked here is the helper's rewritten result, which is the one that gets
            // opened.
            if (!string.IsNullOrEmpty(link))
            {                
                _osFacilities.OpenUrl(new Uri(link));
                // Unlike the seats event, this one also records the opened Url.
                _amplitudeService.AddEvent("Launch Page", new AmplitudeEventProperties { Source = $"{_navigationSource}.{_rootTelemetry}.{automationId}", Type = "generic", Url = link });
            }
        }

        /// <summary>
        /// The target view receives the source chain plus hideBackButton set to true; a null
        /// _navigationSource gives ".dialogProtectThisDevice".
        /// </summary>
        private void OnLicenseKeyOrMBCodeCommand(string automationId)
        {
            // display MB Code / License Key screen
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", nameof(Views.ActivateLicenseKeyOrMBCodeView),
                new NavigationParameters { { "navigationSource", _navigationSource + "." + _rootTelemetry }, { "hideBackButton", true } });
        }

        private void OnCloseCommand(string automationId)
        {
            // The automation id goes unused; closing depends entirely on subscribers to
            // CloseSecondaryModalEvent.
            _eventAggregator.GetEvent<Events.CloseSecondaryModalEvent>().Publish();
        }
    }
}
