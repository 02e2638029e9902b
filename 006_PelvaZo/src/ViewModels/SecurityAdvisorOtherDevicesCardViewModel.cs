/*
 * Drives the Other Devices card in Security Advisor. It exposes two visibility flags built from
 * the license state and seat counts, and three commands that open a device modal, a cart URL or an
 * info page and record telemetry. While the card is navigated to, it listens to four license
 * service events, and each one re-raises notification for both flags. OnNavigatedFrom detaches the
 * same four handlers. The flags are computed on every read and never cached.
 */
namespace PelvaZo.ViewModels
{
    using PelvaZo.Core.Interfaces;
    using PelvaZo.Enums;
    using PelvaZo.Events;
    using PelvaZo.Extensions;
    using PelvaZo.Services.Dto.Models;
    using PelvaZo.Services.Interfaces;
    using Draberia.Protection.Interop;
    using Prism.Commands;
    using Prism.Events;
    using Prism.Mvvm;
    using Prism.Regions;
    using System;
    using static PelvaZo.Enums.Enums;

    /// <summary>
    /// View model for the Other Devices Card in Security Advisor.
    /// This view model is responsible for card's navigation (view details button)
    /// </summary>
    public class SecurityAdvisorOtherDevicesCardViewModel(
        IEventAggregator eventAggregator,
        ILicenseService licenseService,
        IPoliciesService policiesService,
        IOSFacilities osFacilities,
        ICartUrlService cartUrlService,
        IAmplitudeService amplitudeService) : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator = eventAggregator;
        private readonly ILicenseService _licenseService = licenseService;
        private readonly IPoliciesService _policiesService = policiesService;
        private readonly IOSFacilities _osFacilities = osFacilities;
        private readonly ICartUrlService _cartUrlService = cartUrlService;
        private readonly IAmplitudeService _amplitudeService = amplitudeService;
        private DelegateCommand<string> _addDeviceCommand;
        private DelegateCommand<string> _seeProtectionPlansCommand;
        private DelegateCommand<string> _learnMoreCommand;
        /// <summary>
        /// Prefix for telemetry sources; the commands append the automation id, for example
        /// "cardTrustedAdvisorOtherDevices.addBtn".
        /// </summary>
        private readonly string _rootTelemetry = "cardTrustedAdvisorOtherDevices";

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
            _licenseService.EntitlementVolumePurchasedChanged += OnEntitlementVolumePurchasedChanged;
            _licenseService.EntitlementVolumeUsedChanged += OnEntitlementVolumeUsedChanged;
            _licenseService.EntitlementVolumeAvailableChanged += OnEntitlementVolumeAvailableChanged;
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for navigation to the card.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _licenseService.LicenseStatePremiumChanged -= OnLicenseStatePremiumChanged;
            _licenseService.EntitlementVolumePurchasedChanged -= OnEntitlementVolumePurchasedChanged;
            _licenseService.EntitlementVolumeUsedChanged -= OnEntitlementVolumeUsedChanged;
            _licenseService.EntitlementVolumeAvailableChanged -= OnEntitlementVolumeAvailableChanged;
        }

        public DelegateCommand<string> AddDeviceCommand =>
            _addDeviceCommand ?? (_addDeviceCommand = new DelegateCommand<string>(ExecuteAddDeviceCommand));

        public DelegateCommand<string> SeeProtectionPlansCommand =>
            _seeProtectionPlansCommand ?? (_seeProtectionPlansCommand = new DelegateCommand<string>(ExecuteSeeProtectionPlans));

        public DelegateCommand<string> LearnMoreCommand =>
            _learnMoreCommand ?? (_learnMoreCommand = new DelegateCommand<string>(ExecuteLearnMoreCommand));

        /// <summary>
        /// A Plus trial always hides the plans. Otherwise they show only for the expired,
        /// expired-show-upgrade and disabled premium states.
        /// </summary>
        public bool ShowProtectionPlans
        {
            get
            {
                if (_licenseService.IsPlusTrial)
                    return false;

                return _licenseService.LicenseStatePremium switch
                {
                    _LicenseStateEnum.LicenseStatePremiumExpired
                    or _LicenseStateEnum.LicenseStatePremiumExpiredShowUpgrade
                    or _LicenseStateEnum.LicenseStatePremiumDisabled => true,
                    _ => false
                };
            }
        }

        /// <summary>
        /// Shown only when plans are hidden, at least one seat was purchased, none are available
        /// and there is no additional-seats link. For example, an active license with 3 purchased,
        /// 0 available and an empty link gives true.
        /// </summary>
        public bool ShowResourceCenter => !ShowProtectionPlans && _licenseService.EntitlementVolumePurchased > 0 &&
                                          _licenseService.EntitlementVolumeAvailable == 0 &&
                                          string.IsNullOrEmpty(_licenseService.AdditionalSeatsLink);

        public IPoliciesService PoliciesService => _policiesService;

        /// <summary>
        /// With no free seats but some purchased, the modal depends on how many were bought:
        /// exactly 1 gives NoDevicesAvailableOneOwned, and more gives AdditionalDevicesNeeded. Free
        /// seats open AddDevices. If both counts are zero, nothing happens.
        /// </summary>
        private void ExecuteAddDeviceCommand(string automationId)
        {
            var entitlementVolume = _licenseService.EntitlementVolumeAvailable;
            if (entitlementVolume == 0 && _licenseService.EntitlementVolumePurchased > 0)
            {
                if (_licenseService.EntitlementVolumePurchased == 1)
                    _eventAggregator
                        .GetEvent<DisplaySecondaryModalEvent>()
                        .Publish(SecondaryModalType.NoDevicesAvailableOneOwned,
                            new Prism.Regions.NavigationParameters
                            {
                                { "navigationSource", $"{_rootTelemetry}.{automationId}" }
                            });
                else
                    _eventAggregator
                        .GetEvent<DisplaySecondaryModalEvent>()
                        .Publish(SecondaryModalType.AdditionalDevicesNeeded,
                            new Prism.Regions.NavigationParameters
                            {
                                { "navigationSource", $"{_rootTelemetry}.{automationId}" }
                            });
            }
            else if (entitlementVolume > 0)
            {
                // Unlike the other branches, this one sends only the root prefix as source,
                // without the automation id.
                _eventAggregator
                .GetEvent<DisplaySecondaryModalEvent>()
                .Publish(SecondaryModalType.AddDevices, new Prism.Regions.NavigationParameters
                {
                    { "navigationSource", _rootTelemetry ?? "" }
                });
            }
        }

        private void ExecuteSeeProtectionPlans(string automationId)
        {
            // The Uri constructor throws if the built string is not an absolute URI, and then no
            // telemetry event is recorded.
            var url = _cartUrlService.BuildBuyAppUrl("mb5-otherdevices-seeprotectionplans", null);
            _osFacilities.OpenUrl(new Uri(url));

            // The event records both the source and the exact URL that was opened.
            var eventProperties = new AmplitudeEventProperties()
            {
                Source = $"{_rootTelemetry}.{automationId}",
                Url = url
            };

            _amplitudeService.AddEvent("Launch Cart", eventProperties);
        }

        private void ExecuteLearnMoreCommand(string automationId)
        {
            // Fixed page address; the telemetry event marks it with the type "generic".
            var url = "https://links.vendor.example/windows/cybersecurity";

            _osFacilities.OpenUrl(new Uri(url));

            var eventProperties = new AmplitudeEventProperties()
            {
                Source = $"{_rootTelemetry}.{automationId}",
                Type = "generic",
                Url = url
            };

            _amplitudeService.AddEvent("Launch Page", eventProperties);
        }

        /// <summary>
        /// Both flags depend on the same license data, so every license event re-raises both.
        /// </summary>
        private void UpdateProperties()
        {
            RaisePropertyChanged(nameof(ShowProtectionPlans));
            RaisePropertyChanged(nameof(ShowResourceCenter));
        }

        private void OnLicenseStatePremiumChanged(_LicenseStateEnum licenseState)
        {
            UpdateProperties();
        }

        /// <summary>
        /// The payload is ignored, because the flags read the license service again when the
        /// binding asks.
        /// </summary>
        private void OnEntitlementVolumePurchasedChanged(int obj) => UpdateProperties();
        private void OnEntitlementVolumeUsedChanged(int obj) => UpdateProperties();
        private void OnEntitlementVolumeAvailableChanged(int obj) => UpdateProperties();
    }
}
