/*
 * Drives the full real-time protection page. It exposes the combined status, one on/off flag per
 * protection layer and the purchase button visibility, all computed on read from the services.
 * OnNavigatedTo attaches the service and license event handlers and OnNavigatedFrom detaches them,
 * so the page listens only while it is displayed. Each handler raises Status, or the purchase
 * flags, plus the property tied to its source. The commands close the modal through the
 * primary-modal close event, navigate to settings, or open a purchase or upgrade URL, and page
 * visits and purchase clicks are reported to the Amplitude analytics service.
 */
using System;
using System.Linq;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Navigation;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class RealTimeProtectionViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAEService _aeService;
        private readonly IARWService _arwService;
        private readonly IMWACService _mwacService;
        private readonly ILicenseService _licenseService;
        private readonly IRTPService _rtpService;
        private readonly IOSFacilities _osFacilities;
        private readonly ICartUrlService _cartUrlService;
        private readonly ILicensingUrlService _licensingUrlService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ITamperProtectionService _tamperProtectionService;
        private readonly ICustomizationService _customizationService;

        private DelegateCommand<string> _closeCommand;
        private DelegateCommand<string> _settingsCommand;
        private DelegateCommand<string> _buyNowCommand;
        private DelegateCommand<string> _upgradeCommand;

        /// <summary>
        /// Prefix for telemetry Source values; a click with automation id X is reported as
        /// RealTimeProtectionPage.X.
        /// </summary>
        private const string _rootTelemetry = "RealTimeProtectionPage";

        public RealTimeProtectionViewModel(
            IEventAggregator eventAggregator,
            IRTPService rtpService,
            IAEService aeService,
            IARWService arwService,
            IMWACService mwacService,
            ILicenseService licenseService,
            IOSFacilities osFacilities,
            ICartUrlService cartUrlService,
            ILicensingUrlService licensingUrlService,
            IAmplitudeService amplitudeService,
            ITamperProtectionService tamperProtectionService,
            ICustomizationService customizationService
)
        {
            _eventAggregator = eventAggregator;
            _rtpService = rtpService;
            _aeService = aeService;
            _arwService = arwService;
            _mwacService = mwacService;
            _licenseService = licenseService;
            _osFacilities = osFacilities;
            _cartUrlService = cartUrlService;
            _licensingUrlService = licensingUrlService;
            _amplitudeService = amplitudeService;
            _tamperProtectionService = tamperProtectionService;
            _customizationService = customizationService;
        }

        public RtpStatus Status => UiUtils.GetRtpUiStatus(_licenseService, _rtpService, _arwService, _mwacService, _aeService, HideAntiExploit);
        public bool HasPremiumFeatures => _licenseService.HasPremiumFeatures;
        /// <summary>
        /// ShowBuyNow and ShowUpgrade never both hold: without premium, no VPN features shows Buy
        /// Now and VPN features shows Upgrade; with premium neither is shown.
        /// </summary>
        public bool ShowBuyNow => !_licenseService.HasPremiumFeatures && !_licenseService.HasVPNFeatures;
        public bool ShowUpgrade => !_licenseService.HasPremiumFeatures && _licenseService.HasVPNFeatures;
        /// <summary>
        /// Queried again on every read, unlike the card view model's cached flag, and read from the
        /// ProductStatus module's customizations rather than the Card ones.
        /// </summary>
        public bool HideAntiExploit => _customizationService.GetCustomizations(CustomizableModule.ProductStatus).Contains(CustomizationType.AntiExploit);

        /// <summary>
        /// Each layer flag is true only with premium features and its service enabled, so without
        /// premium every layer reads as off whatever the service reports.
        /// </summary>
        public bool WebProtection => _licenseService.HasPremiumFeatures && _mwacService.IsProtectionEnabled;
        public bool MalwareProtection => _licenseService.HasPremiumFeatures && _rtpService.IsProtectionEnabled;
        public bool RansomwareProtection => _licenseService.HasPremiumFeatures && _arwService.IsProtectionEnabled;
        public bool ExploitProtection => _licenseService.HasPremiumFeatures && _aeService.IsProtectionEnabled;

        public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseClicked));
        public DelegateCommand<string> SettingsCommand => _settingsCommand ?? (_settingsCommand = new DelegateCommand<string>(OnSettingsClicked));
        public DelegateCommand<string> BuyNowCommand => _buyNowCommand ?? (_buyNowCommand = new DelegateCommand<string>(OnBuyNowClicked));
        public DelegateCommand<string> UpgradeCommand => _upgradeCommand ?? (_upgradeCommand = new DelegateCommand<string>(OnUpgradeClicked));

        /// <summary>
        /// False tells the Prism region to drop this view after navigating away, so the next visit
        /// builds a new view model with fresh subscriptions.
        /// </summary>
        public bool KeepAlive => false;

        /// <summary>
        /// Subscriptions use named methods rather than lambdas so OnNavigatedFrom can remove the
        /// very same delegates; without that removal the services would keep calling into this
        /// instance after it leaves the region.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _mwacService.ProtectionStateChanged += OnMwacProtectionStateChanged;
            _mwacService.ProtectionStatusChanged += OnMwacProtectionStatusChanged;

            _rtpService.ProtectionStateChanged += OnRtpProtectionStateChanged;
            _rtpService.ProtectionStatusChanged += OnRtpProtectionStatusChanged;

            _arwService.ProtectionStateChanged += OnArwProtectionStateChanged;
            _arwService.ProtectionStatusChanged += OnArwProtectionStatusChanged;

            _aeService.ProtectionStateChanged += OnAeProtectionStateChanged;
            _aeService.ProtectionStatusChanged += OnAeProtectionStatusChanged;

            _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
            _licenseService.LicenseStatePrivacyChanged += OnLicenseStatePrivacyChanged;

            _amplitudeService.AddEvent("Show RealTimeProtection");
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse an existing instance of this view when navigating to
            // it.
            return true;
        }

        /// <summary>
        /// Must mirror OnNavigatedTo exactly; a handler added there but not removed here stays
        /// attached to the services.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _mwacService.ProtectionStateChanged -= OnMwacProtectionStateChanged;
            _mwacService.ProtectionStatusChanged -= OnMwacProtectionStatusChanged;

            _rtpService.ProtectionStateChanged -= OnRtpProtectionStateChanged;
            _rtpService.ProtectionStatusChanged -= OnRtpProtectionStatusChanged;

            _arwService.ProtectionStateChanged -= OnArwProtectionStateChanged;
            _arwService.ProtectionStatusChanged -= OnArwProtectionStatusChanged;

            _aeService.ProtectionStateChanged -= OnAeProtectionStateChanged;
            _aeService.ProtectionStatusChanged -= OnAeProtectionStatusChanged;

            _licenseService.LicenseStatePremiumChanged -= OnLicenseStatePremiumChanged;
            _licenseService.LicenseStatePrivacyChanged -= OnLicenseStatePrivacyChanged;
            _amplitudeService.AddEvent("Close RealTimeProtection");
        }

        private void OnCloseClicked(string automationId)
        {
            _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        }

        private void OnSettingsClicked(string automationId)
        {
            // The settings page is requested only when IsProtectionLocked(true) returns false;
            // otherwise nothing is published from here.
            if (!_tamperProtectionService.IsProtectionLocked(true))
                _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.Settings(SettingsPage.Protection));
        }

        private void OnBuyNowClicked(string automationId)
        {
            // The cart URL is built with the mb5-rtp tag; new Uri throws if the result is not a
            // valid absolute URI, and then nothing is opened and no telemetry is sent.
            var url = _cartUrlService.BuildBuyAppUrl("mb5-rtp");
            _osFacilities.OpenUrl(new Uri(url));

            _amplitudeService.AddEvent("Launch Cart", new AmplitudeEventProperties
            {
                Source = $"{_rootTelemetry}.{automationId}",
                Url = url,
            });
        }

        /// <summary>
        /// Only the purchase button flags are refreshed here; Status and the layer flags are not
        /// raised on a privacy license change.
        /// </summary>
        private void OnLicenseStatePrivacyChanged(_LicenseStateEnum obj)
        {
            RaisePropertyChanged(nameof(ShowBuyNow));
            RaisePropertyChanged(nameof(ShowUpgrade));
        }

        /// <summary>
        /// ShowBuyNow and ShowUpgrade both read HasPremiumFeatures, so they are raised together
        /// with it.
        /// </summary>
        private void OnLicenseStatePremiumChanged(_LicenseStateEnum obj)
        {
            RaisePropertyChanged(nameof(Status));
            RaisePropertyChanged(nameof(HasPremiumFeatures));
            RaisePropertyChanged(nameof(ShowBuyNow));
            RaisePropertyChanged(nameof(ShowUpgrade));
        }

        /// <summary>
        /// Each state or status handler ignores its argument and raises Status plus the one layer
        /// flag its service feeds, because both are computed on read.
        /// </summary>
        private void OnAeProtectionStatusChanged(_AeStatus obj)
        {
            RaisePropertyChanged(nameof(Status));
            RaisePropertyChanged(nameof(ExploitProtection));
        }

        private void OnAeProtectionStateChanged(_AeState obj)
        {
            RaisePropertyChanged(nameof(Status));
            RaisePropertyChanged(nameof(ExploitProtection));
        }

        private void OnArwProtectionStatusChanged(_ArwStatus obj)
        {
            RaisePropertyChanged(nameof(Status));
            RaisePropertyChanged(nameof(RansomwareProtection));
        }

        private void OnArwProtectionStateChanged(_ArwState obj)
        {
            RaisePropertyChanged(nameof(Status));
            RaisePropertyChanged(nameof(RansomwareProtection));
        }

        private void OnRtpProtectionStatusChanged(_RTPStatus obj)
        {
            RaisePropertyChanged(nameof(Status));
            RaisePropertyChanged(nameof(MalwareProtection));
        }

        private void OnRtpProtectionStateChanged(_RTPState obj)
        {
            RaisePropertyChanged(nameof(Status));
            RaisePropertyChanged(nameof(MalwareProtection));
        }

        private void OnMwacProtectionStatusChanged(_MwacStatus obj)
        {
            RaisePropertyChanged(nameof(Status));
            RaisePropertyChanged(nameof(WebProtection));
        }

        private void OnMwacProtectionStateChanged(_MwacState obj)
        {
            RaisePropertyChanged(nameof(Status));
            RaisePropertyChanged(nameof(WebProtection));
        }
        /// <summary>
        /// When the license carries a non-empty UpgradeLink, the licensing service builds the URL
        /// from the mb5-rtp-upg tag, and telemetry logs Launch Page with Type upgrade and no Url.
        /// Otherwise the method falls back to the same cart URL as Buy Now and logs Launch Cart
        /// with the Url. For example, a null or empty UpgradeLink takes the cart path; the link
        /// text itself is only tested, never opened.
        /// </summary>
        private void OnUpgradeClicked(string automationId)
        {
            var upgradeLink = !string.IsNullOrEmpty(_licenseService.UpgradeLink);
            var url = upgradeLink ? _licensingUrlService.GetUpgradeLink("mb5-rtp-upg") : _cartUrlService.BuildBuyAppUrl("mb5-rtp");

            // As in OnBuyNowClicked, an invalid URL throws here before any telemetry is recorded.
            _osFacilities.OpenUrl(new Uri(url));
            _amplitudeService.AddEvent(upgradeLink ? "Launch Page" : "Launch Cart", new AmplitudeEventProperties
            {
                Source = $"{_rootTelemetry}.{automationId}",
                Url = upgradeLink ? null : url,
                Type = upgradeLink ? "upgrade" : null,
            });
        }
    }
}
