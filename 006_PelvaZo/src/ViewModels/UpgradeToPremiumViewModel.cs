/*
 * Backs an upsell dialog whose texts depend on two things: whether the WebsiteBlocking module has
 * the Teams customization, and the isPremiumFeature navigation parameter. OnNavigatedTo reads that
 * state, subscribes to license premium-state changes and logs the show event. OnNavigatedFrom
 * removes the subscription, so the two calls must stay paired. Buy opens the cart and closes the
 * dialog, TryPremium requests the Subscription secondary modal, and TryPremiumPlus and Close only
 * close. Every command logs an Amplitude event, and the dialog is closed by publishing
 * CloseSecondaryModalEvent.
 */
using System.Linq;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class UpgradeToPremiumViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly ILicenseService _licenseService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IOSFacilities _osFacilities;
        private readonly ICartUrlService _cartUrlService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ICustomizationService _customizationService;
        private DelegateCommand<string> _buyCommand;
        private DelegateCommand<string> _tryPremiumCommand;
        private DelegateCommand<string> _tryPremiumPlusCommand;
        private DelegateCommand<string> _closeCommand;
        /// <summary>
        /// Chooses between Premium and Premium Plus wording when _isTeams is false.
        /// </summary>
        private bool _isPremiumFeature;
        /// <summary>
        /// Plain field without change notification; the upsell text properties that read it are
        /// refreshed by the explicit RaisePropertyChanged calls in OnNavigatedTo.
        /// </summary>
        private bool _isTeams;
        private readonly string _rootTelemetry = "dialogUpgradeToPremium";
        /// <summary>
        /// Set from the navigation parameters and used only in the Buy command's Source; it is null
        /// when no source is passed.
        /// </summary>
        private string _navigationSource = string.Empty;

        public UpgradeToPremiumViewModel(ILicenseService licenseService,
            IEventAggregator eventAggregator,
            IOSFacilities osFacilities,
            ICartUrlService cartUrlService,
            IAmplitudeService amplitudeService,
            ICustomizationService customizationService)
        {
            _licenseService = licenseService;
            _eventAggregator = eventAggregator;
            _osFacilities = osFacilities;
            _cartUrlService = cartUrlService;
            _amplitudeService = amplitudeService;
            _customizationService = customizationService;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // True only when the WebsiteBlocking customizations include ModuleTeams; it takes
            // precedence over IsPremiumFeature in all three upsell texts.
            _isTeams = _customizationService.GetCustomizations(CustomizableModule.WebsiteBlocking).Contains(CustomizationType.ModuleTeams);
            // A null context or null parameters fall back to false through ?? default, which
            // selects the Premium Plus wording.
            IsPremiumFeature = navigationContext?.Parameters?.GetValue<bool>("isPremiumFeature") ?? default;
            _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");
            // Subscribed here and removed in OnNavigatedFrom, so after the dialog is left the
            // service holds no handler pointing to this instance.
            _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = _navigationSource
            });

            // These properties are computed from _isTeams and IsPremiumFeature, so raising them
            // after both are set makes bindings re-read the texts. Example: not Teams and
            // isPremiumFeature false resolves the title from "UpsellPremiumPlusTitle".
            RaisePropertyChanged(nameof(UpsellTitle));
            RaisePropertyChanged(nameof(UpsellBuyDescription));
            RaisePropertyChanged(nameof(UpsellPremiumDescription));
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _licenseService.LicenseStatePremiumChanged -= OnLicenseStatePremiumChanged;
        }

        public bool KeepAlive => false;
        /// <summary>
        /// Read from the license service each time; OnLicenseStatePremiumChanged raises its change
        /// notification.
        /// </summary>
        public bool TrialExpired => !_licenseService.PremiumTrialAvailable;
        public bool IsPremiumFeature
        {
            get => _isPremiumFeature;
            set => SetProperty(ref _isPremiumFeature, value);
        }
        public string UpsellTitle => _isTeams ? TranslationService.GetValue("UpsellTeamsTitle") :
            TranslationService.GetValue(IsPremiumFeature ? "UpsellPremiumTitle" : "UpsellPremiumPlusTitle");
        public string UpsellBuyDescription => _isTeams ? TranslationService.GetValue("UpsellBuyTeamsDescription") :
            TranslationService.GetValue("UpsellBuyPremiumDescription");
        public string UpsellPremiumDescription => _isTeams ? TranslationService.GetValue("UpsellTeamsTrialAvailableDescription") :
            TranslationService.GetValue(IsPremiumFeature ? "UpsellPremiumDescription" : "UpsellPremiumPlusDescription");

        public DelegateCommand<string> BuyCommand =>
            _buyCommand ?? (_buyCommand = new DelegateCommand<string>(ExecuteBuyCommand));
        public DelegateCommand<string> TryPremiumCommand =>
            _tryPremiumCommand ?? (_tryPremiumCommand = new DelegateCommand<string>(ExecuteTryPremiumCommand));
        public DelegateCommand<string> TryPremiumPlusCommand =>
            _tryPremiumPlusCommand ?? (_tryPremiumPlusCommand = new DelegateCommand<string>(ExecuteTryPremiumPlusCommand));
        public DelegateCommand<string> CloseCommand =>
            _closeCommand ?? (_closeCommand = new DelegateCommand<string>(ExecuteCloseCommand));

        private void ExecuteBuyCommand(string automationId)
        {
            var uri = _cartUrlService.BuildBuyAppUrl("mb5-buy-premium-dialog");
            _osFacilities.OpenUrl(new System.Uri(uri));
            _amplitudeService.AddEvent("Launch Cart", new AmplitudeEventProperties
            {
                Source = $"{_navigationSource}.{_rootTelemetry}.{automationId}",
                Url = uri
            });

            // After the cart is opened, a separate Close event is logged and the dialog is closed.
            CloseDialog(automationId);
        }

        private void ExecuteTryPremiumCommand(string automationId)
        {
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = _rootTelemetry + "." + automationId
            });

            // Opens the Subscription secondary modal with this dialog's telemetry name as its
            // navigationSource; this command does not publish CloseSecondaryModalEvent itself.
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
                .Publish(SecondaryModalType.Subscription, new NavigationParameters { { "navigationSource", _rootTelemetry } });
        }

        private void ExecuteTryPremiumPlusCommand(string automationId)
        {
            // send telemetry
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = _rootTelemetry + "." + automationId
            });

            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void ExecuteCloseCommand(string automationId)
        {
            CloseDialog(automationId);
        }

        /// <summary>
        /// The license state argument is not used; any change only makes the view re-read
        /// TrialExpired.
        /// </summary>
        private void OnLicenseStatePremiumChanged(Draberia.Protection.Interop._LicenseStateEnum licenseState)
        {
            RaisePropertyChanged(nameof(TrialExpired));
        }

        /// <summary>
        /// Shared by Buy and Close, so both log the same Close event before publishing the close.
        /// </summary>
        private void CloseDialog(string automationId)
        {
            // send telemetry
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = _rootTelemetry + "." + automationId
            });

            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
