/*
 * Backs the dialog shown when activation fails because every device seat is in use, and picks one
 * of three actions from the links the services hold: an upgrade link to buy seats when the default
 * subscription has one, otherwise a manage-subscription link, otherwise a plain Got It button. The
 * getters read both links live from the services. While the view is shown, a handler on the
 * license service's link-changed event refreshes the dependent bindings. Showing and closing the
 * dialog and opening either link are logged to Amplitude under the root telemetry name. Closing,
 * or switching to code activation, is done by publishing secondary-modal events.
 */
using System;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using PelvaZo.Services.Helpers;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Core.Interfaces;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// This view model is is responsible for informing the user that they need to login to the correct website and free up seats.
    /// This view model is active if the user tries to activate but has used up all their seats.
    /// </summary>
    public class DeviceLimitReachedViewModel : BindableBaseEx, INavigationAware, IRegionMemberLifetime
    {
        private readonly ILicensingUrlService _licensingUrlService;
        private readonly IOSFacilities _osFacilities;
        private readonly IAmplitudeService _amplitudeService;
        private readonly IPoliciesService _policiesService;
        private readonly ILicenseService _licenseService;
        private readonly IHolocronService _holocronService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Commands are created on first access and cached, so every binding gets the same
        /// instance.
        /// </summary>
        private DelegateCommand<string>? _upgradeCommand;
        private DelegateCommand<string>? _manageSubscriptionCommand;
        private DelegateCommand<string>? _activateAnotherLicenseCommand;
        private DelegateCommand<string>? _closeCommand;
        private string? _navigationSource;
        /// <summary>
        /// Used as the Content of the show and close events and as the prefix of the Source when a
        /// link is launched.
        /// </summary>
        private readonly string? _rootTelemetry = "dialogDeviceLimitExceeded";

        public DeviceLimitReachedViewModel(ILicensingUrlService licensingUrlService, IOSFacilities osFacilities, 
            IAmplitudeService amplitudeService, 
            IPoliciesService policiesService, ILicenseService licenseService, 
            IHolocronService holocronService, IEventAggregator eventAggregator)
        {
            _licensingUrlService = licensingUrlService;
            _osFacilities = osFacilities;
            _amplitudeService = amplitudeService;
            _policiesService = policiesService;
            _licenseService = licenseService;
            _holocronService = holocronService;
            _eventAggregator = eventAggregator;
        }

        #region Commands
        public DelegateCommand<string> UpgradeCommand => _upgradeCommand ??= new DelegateCommand<string>(OnUpgradeCommand);

        public DelegateCommand<string> ManageSubscriptionCommand => _manageSubscriptionCommand ??= new DelegateCommand<string>(OnManageSubscriptionCommand);

        public DelegateCommand<string> ActivateAnotherLicenseCommand => _activateAnotherLicenseCommand ??= new DelegateCommand<string>(OnActivateAnotherLicenseCommand);

        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);

        #endregion Commands

        public bool KeepAlive => false;

        /// <summary>
        /// Empty when there is no default subscription or it has no seats link, and that empty
        /// string is what makes HasAdditionalSeatsLink false.
        /// </summary>
        public string AdditionalSeatsLink => _holocronService.DefaultSubscription?.AdditionalSeatsLink ?? string.Empty;

        public bool HasAdditionalSeatsLink => !string.IsNullOrEmpty(AdditionalSeatsLink);

        /// <summary>
        /// Uses the same test as the buttons: the upgrade text when seats can be bought, otherwise
        /// the deactivate text. It is not raised in OnManageSubscriptionLinkChanged because it
        /// depends only on the seats link.
        /// </summary>
        public string Description =>
            TranslationService.GetValue(HasAdditionalSeatsLink
                ? "UsedAllDeviceSlotsUpgradeDescription"
                : "UsedAllDeviceSlotsDeactivateDescription");

        public string ManageSubscriptionLink => _licenseService.ManageSubscriptionLink ?? string.Empty;

        public bool HasManageSubscriptionLink => !string.IsNullOrEmpty(ManageSubscriptionLink);

        /// <summary>
        /// Exactly one of HasAdditionalSeatsLink, ShowManageSubscriptionButton and ShowGotItButton
        /// is true. With a seats link both Show flags are false; otherwise the manage link decides
        /// between them. Example: no seats link and an empty manage link give ShowGotItButton true.
        /// </summary>
        public bool ShowManageSubscriptionButton => !HasAdditionalSeatsLink && HasManageSubscriptionLink;

        public bool ShowGotItButton => !HasAdditionalSeatsLink && !HasManageSubscriptionLink;

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Subscribed here and removed in OnNavigatedFrom, so the license service keeps no
            // reference to this view model after it leaves the region; with KeepAlive false the
            // region drops it then.
            _licenseService.ManageSubscriptionLinkChanged += OnManageSubscriptionLinkChanged;

            // Null when the caller passed no navigationSource; it only feeds the Source of the
            // show event.
            _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = _navigationSource
            });
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // The close event carries no Source, unlike the show event.
            _licenseService.ManageSubscriptionLinkChanged -= OnManageSubscriptionLinkChanged;

            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry
            });
        }

        private void OnManageSubscriptionLinkChanged(string a)
        {
            // Only the properties derived from the manage link are raised. The getters reread the
            // service, so the event argument is not needed.
            RaisePropertiesChanged(
                nameof(ManageSubscriptionLink), nameof(HasManageSubscriptionLink),
                nameof(ShowManageSubscriptionButton), nameof(ShowGotItButton));
        }

        private void OnUpgradeCommand(string automationId)
        {
            // Without a seats link there is nothing to open, and new Uri would throw
            // UriFormatException on the empty string.
            if (!HasAdditionalSeatsLink)
                return;

            // Attribution parameters are appended before opening. The telemetry Source joins the
            // root name and the clicked control's id; for example, automationId btnUpgrade gives
            // dialogDeviceLimitExceeded.btnUpgrade.
            var upgradeLink = _licensingUrlService.AppendAttributionParams(AdditionalSeatsLink, varId: "mb5-mysubscription-devicelimit-ams");
            _osFacilities.OpenUrl(new Uri(upgradeLink));
            _amplitudeService.AddEvent("Launch Page", new AmplitudeEventProperties
            {
                Type = "additionalSeats",
                Source = $"{_rootTelemetry}.{automationId}"
            });
        }

        private void OnManageSubscriptionCommand(string automationId)
        {
            if (!HasManageSubscriptionLink)
                return;

            // The link goes through UrlUtils.SetMBWebPageLanguageCode with the policies service
            // before opening, and the event type here is generic rather than additionalSeats.
            var link = UrlUtils.SetMBWebPageLanguageCode(ManageSubscriptionLink, _policiesService);
            _osFacilities.OpenUrl(new Uri(link));
            _amplitudeService.AddEvent("Launch Page", new AmplitudeEventProperties
            {
                Type = "generic",
                Source = $"{_rootTelemetry}.{automationId}"
            });
        }

        private void OnActivateAnotherLicenseCommand(string automationId)
        {
            // Hands over to the code activation view through the secondary-modal event rather than
            // the region manager, passing hideBackButton true and this dialog's telemetry name as
            // navigationSource.
            var displayModalEvent = _eventAggregator.GetEvent<DisplaySecondaryModalEvent>();
            displayModalEvent.Publish(Enums.Enums.SecondaryModalType.ActivateWithMBCodeView, new NavigationParameters
            {
                { "navigationSource", _rootTelemetry },
                { "hideBackButton", true}
            });
        }

        private void OnCloseCommand(string automationId)
        {
            // No telemetry is sent here; the Close InAppDialog event is added in OnNavigatedFrom.
            var closeModalEvent = _eventAggregator.GetEvent<CloseSecondaryModalEvent>();
            closeModalEvent.Publish();
        }

    }
}
