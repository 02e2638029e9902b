/*
 * Backs the real-time protection card. It exposes a combined protection status, two license flags
 * and two commands to a data-bound view. The constructor wires the state and status change events
 * of the four protection services, plus the display-language event, to a Status change
 * notification. It wires the two license events to refreshes of IsLicensed and IsTrial. UiUtils
 * recomputes Status from the live services on every read, so raising the notification is all a
 * view needs to pick up a change. The click and settings commands act through event-aggregator
 * messages rather than by calling other view models.
 */
using Draberia.Protection.Interop;
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Extensions;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using System.Linq;
using System.Windows;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    using PelvaZo.Events;
    using PelvaZo.Navigation;

    public class RealTimeProtectionCardViewModel : BindableBase
    {
        private readonly IRTPService _rtpService;
        private readonly IAEService _aeService;
        private readonly IARWService _arwService;
        private readonly IMWACService _mwacService;
        private readonly ILicenseService _licenseService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IPoliciesService _policiesService;
        private readonly ICustomizationService _customizationService;
        private readonly ITamperProtectionService _tamperProtectionService;

        private DelegateCommand<string> _clickCardCommand;
        private DelegateCommand<string> _showProtectionSettingsCommand;
        /// <summary>
        /// Set once in the constructor from the Card module's customizations, so a customization
        /// change after construction does not reach Status.
        /// </summary>
        private readonly bool _hideAntiExploit;

        public RealTimeProtectionCardViewModel(
            IRTPService rtpService,
            IAEService aeService,
            IARWService arwService,
            IMWACService mwacService,
            ILicenseService licenseService,
            IEventAggregator eventAggregator,
            IPoliciesService policiesService,
            ICustomizationService customizationService,
            ITamperProtectionService tamperProtectionService)
        {
            _rtpService = rtpService;
            _aeService = aeService;
            _arwService = arwService;
            _mwacService = mwacService;
            _licenseService = licenseService;
            _eventAggregator = eventAggregator;
            _policiesService = policiesService;
            _customizationService = customizationService;
            _tamperProtectionService = tamperProtectionService;

            // Each handler ignores its argument and only raises Status, since Status is derived on
            // read; these subscriptions are lambdas, so they cannot be removed later with -=.
            _mwacService.ProtectionStateChanged += state => RaisePropertyChanged(nameof(Status));
            _mwacService.ProtectionStatusChanged += status => RaisePropertyChanged(nameof(Status));

            _rtpService.ProtectionStateChanged += state => RaisePropertyChanged(nameof(Status));
            _rtpService.ProtectionStatusChanged += status => RaisePropertyChanged(nameof(Status));

            _arwService.ProtectionStateChanged += state => RaisePropertyChanged(nameof(Status));
            _arwService.ProtectionStatusChanged += status => RaisePropertyChanged(nameof(Status));

            _aeService.ProtectionStateChanged += state => RaisePropertyChanged(nameof(Status));
            _aeService.ProtectionStatusChanged += status => RaisePropertyChanged(nameof(Status));

            _policiesService.DisplayLanguageChanged += OnLanguageChanged;

            _licenseService.LicenseStatePremiumChanged += _ => RaiseLicensePropertiesChanged();
            _licenseService.HasVPNFeaturesChanged += _ => RaiseLicensePropertiesChanged();
            _hideAntiExploit = _customizationService.GetCustomizations(CustomizableModule.Card).Contains(CustomizationType.AntiExploit);
        }

        public RtpStatus Status => UiUtils.GetRtpUiStatus(_licenseService, _rtpService, _arwService, _mwacService, _aeService, _hideAntiExploit);

        public bool IsLicensed => _licenseService.HasPremiumFeatures;

        /// <summary>
        /// Created on first access and then cached, so every binding read gets the same command
        /// instance.
        /// </summary>
        public DelegateCommand<string> ClickCardCommand => _clickCardCommand ?? (_clickCardCommand = new DelegateCommand<string>(CardClick));
        public DelegateCommand<string> ShowProtectionSettingsCommand => _showProtectionSettingsCommand ?? (_showProtectionSettingsCommand = new DelegateCommand<string>(ShowProtectionSettings));

        /// <summary>
        /// True only when the premium license is in trial while the privacy license is not; for
        /// example, premium Trial with privacy Trial gives false, and premium Trial with any other
        /// privacy state gives true.
        /// </summary>
        public bool IsTrial => _licenseService.LicenseStatePremium == _LicenseStateEnum._LicenseStateEnum_Trial && _licenseService.LicenseStatePrivacy != _LicenseStateEnum._LicenseStateEnum_Trial;

        private void CardClick(string automationId)
        {
            // Opens the real-time protection primary modal through the aggregator; the automation
            // id is not passed on.
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.RealTimeProtection, null);
        }

        private void OnLanguageChanged(string languageCode)
        {
            RaisePropertyChanged(nameof(Status));
        }

        private void ShowProtectionSettings(string automationID)
        {
            // Navigation to the Protection settings page is requested only when
            // IsProtectionLocked(true) returns false; otherwise the command does nothing here.
            if (!_tamperProtectionService.IsProtectionLocked(true))
                _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.Settings(SettingsPage.Protection));
        }

        private void RaiseLicensePropertiesChanged()
        {
            RaisePropertyChanged(nameof(IsLicensed));
            RaisePropertyChanged(nameof(IsTrial));
        }
    }
}
