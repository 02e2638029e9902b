/*
 * Drives a tray notification about a blocked item identified by name, path and detection id,
 * supplying its view with header, body, up to two buttons and a compare-plans link. A caller fills
 * it once through OnNotify, and later user actions arrive as DelegateCommands created on first
 * use. The close command and both button commands flag ClosedByUserInteraction and close the
 * notification through ICustomTrayNotificationService, passing a reason code and the button's
 * name. An auto-dismiss only logs the item details, and the compare-plans path builds a cart URL,
 * opens it and sends an analytics event.
 */
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Mvvm;
using System;

namespace PelvaZo.TrayNotifications.ViewModels
{
    public class RansomwareBlockedNotificationViewModel : BindableBase, INotificationAware
    {
        /// <summary>
        /// Receives the reason code and control name whenever the user closes the notification,
        /// whether through the close control or either button.
        /// </summary>
        private readonly ICustomTrayNotificationService _customTrayNotificationService;
        private readonly ILogger _logger;
        private readonly ILicenseService _licenseService;
        private readonly ITrialService _trialService;
        private readonly ICartUrlService _cartUrlService;
        private readonly IOSFacilities _osFacilities;
        private readonly IAmplitudeService _amplitudeService;
        private DelegateCommand _closeCommand;
        private DelegateCommand _autoDismissedCommand;
        private DelegateCommand _primaryButtonClickedCommand;
        private DelegateCommand _secondaryButtonClickedCommand;
        private DelegateCommand<string> _comparePlansCommand;
        private bool _showPrimaryButton;
        private bool _showSecondaryButton;
        /// <summary>
        /// These are the caller-supplied button callbacks, which are read only when the matching
        /// button text is non-empty.
        /// </summary>
        private Action _buttonActionPrimary;
        private Action _buttonActionSecondary;
        /// <summary>
        /// Name, Path and DetectionId are bound to the view and also included in the auto-dismiss
        /// log entry.
        /// </summary>
        private string _name;
        private string _path;
        private string _detectionId;

        /// <summary>
        /// Commands are created lazily on first read and reused afterwards, so the view always
        /// binds to one instance per command.
        /// </summary>
        public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(CloseClicked));
        public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ?? (_autoDismissedCommand = new DelegateCommand(AutoDismissed));
        public DelegateCommand PrimaryButtonClickedCommand => _primaryButtonClickedCommand ?? (_primaryButtonClickedCommand = new DelegateCommand(PrimaryButtonClicked));
        public DelegateCommand SecondaryButtonClickedCommand => _secondaryButtonClickedCommand ?? (_secondaryButtonClickedCommand = new DelegateCommand(SecondaryButtonClicked));
        public DelegateCommand<string> ComparePlansCommand => _comparePlansCommand ?? (_comparePlansCommand = new DelegateCommand<string>(ExecuteComparePlansCommand));

        private bool _closedByUserInteraction;

        /// <summary>
        /// Only the user-driven handlers set this flag, so a value of false after closing means the
        /// notification was auto-dismissed.
        /// </summary>
        public bool ClosedByUserInteraction
        {
            get => _closedByUserInteraction;
            private set => SetProperty(ref _closedByUserInteraction, value);
        }

        private string _header = "";
        public string Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        private string _body = "";
        public string Body
        {
            get => _body;
            set => SetProperty(ref _body, value);
        }

        private string _buttonTextPrimary = "";
        public string ButtonTextPrimary
        {
            get => _buttonTextPrimary;
            set => SetProperty(ref _buttonTextPrimary, value);
        }

        private string _buttonTextSecondary = "";
        public string ButtonTextSecondary
        {
            get => _buttonTextSecondary;
            set => SetProperty(ref _buttonTextSecondary, value);
        }

        public bool ShowPrimaryButton
        {
            get => _showPrimaryButton;
            set => SetProperty(ref _showPrimaryButton, value);
        }

        public bool ShowSecondaryButton
        {
            get => _showSecondaryButton;
            set => SetProperty(ref _showSecondaryButton, value);
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string Path
        {
            get => _path;
            set => SetProperty(ref _path, value);
        }

        public string DetectionId
        {
            get => _detectionId;
            set => SetProperty(ref _detectionId, value);
        }

        /// <summary>
        /// The result is true when the premium state is PREMIUM_TRIAL while the privacy state is
        /// anything else. For example, premium PREMIUM_TRIAL with privacy PREMIUM_TRIAL yields
        /// false. It is re-read from the license service on each access.
        /// </summary>
        public bool IsTrial =>
            _licenseService.LicenseStatePremium == Draberia.Protection.Interop._LicenseStateEnum.LICENSE_STATE_PREMIUM_TRIAL &&
            _licenseService.LicenseStatePrivacy != Draberia.Protection.Interop._LicenseStateEnum.LICENSE_STATE_PREMIUM_TRIAL;

        /// <summary>
        /// Asks the trial service for fresh text each time the view reads it.
        /// </summary>
        public string TrialExpirationText => _trialService.GetNotificationTrialExpirationString();

        public RansomwareBlockedNotificationViewModel(
            ICustomTrayNotificationService customTrayNotificationService,
            ILoggerFactory loggerFactory,
            ILicenseService licenseService,
            ITrialService trialService,
            ICartUrlService cartUrlService,
            IOSFacilities osFacilities,
            IAmplitudeService amplitudeService)
        {
            _customTrayNotificationService = customTrayNotificationService;
            _licenseService = licenseService;
            _trialService = trialService;
            _cartUrlService = cartUrlService;
            _osFacilities = osFacilities;
            _amplitudeService = amplitudeService;
            _logger = loggerFactory.CreateLogger<RansomwareBlockedNotificationViewModel>();
        }

        /// <summary>
        /// Reads the content for this notification. Header and body are taken as given, while the
        /// other strings default to string.Empty, so a missing button text means that button is
        /// never wired.
        /// </summary>
        public void OnNotify(Prism.Regions.NavigationParameters parameters)
        {
            Body = parameters.GetValue<string>("body");
            Header = parameters.GetValue<string>("header");
            ButtonTextPrimary = parameters.GetValue<string>("buttonTextPrimary") ?? string.Empty;
            ButtonTextSecondary = parameters.GetValue<string>("buttonTextSecondary") ?? string.Empty;
            Name = parameters.GetValue<string>("name") ?? string.Empty;
            Path = parameters.GetValue<string>("path") ?? string.Empty;
            DetectionId = parameters.GetValue<string>("detectionId") ?? string.Empty;

            // The visibility flag, click action and telemetry name are filled only for a labelled
            // button. An unlabelled one keeps a null action and a button name of "".
            if (!string.IsNullOrEmpty(ButtonTextPrimary))
            {
                ShowPrimaryButton = true;
                _buttonActionPrimary = parameters.GetValue<Action>("buttonActionPrimary");
                _buttonNamePrimary = parameters.GetValue<string>("buttonNamePrimary");
            }

            if (!string.IsNullOrEmpty(ButtonTextSecondary))
            {
                ShowSecondaryButton = true;
                _buttonActionSecondary = parameters.GetValue<Action>("buttonActionSecondary");
                _buttonNameSecondary = parameters.GetValue<string>("buttonNameSecondary");
            }
        }

        /// <summary>
        /// Logs the item details instead of closing through the service, and it leaves
        /// ClosedByUserInteraction untouched.
        /// </summary>
        private void AutoDismissed()
        {
            _logger.Info($"Ransomware Blocked Notification auto dismissed. Details Name: {Name} Path: {Path} DetectionId: {DetectionId}");
        }

        private void CloseClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("close_clicked", string.Empty);
        }

        /// <summary>
        /// Passed as the second argument of CloseCurrentNotification when the matching button is
        /// clicked, and "" unless OnNotify supplied a name.
        /// </summary>
        private string _buttonNamePrimary = "";
        private string _buttonNameSecondary = "";

        /// <summary>
        /// The notification is closed before the caller's action runs, and the action is skipped if
        /// none was supplied.
        /// </summary>
        private void PrimaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("cta1_clicked", _buttonNamePrimary);
            _buttonActionPrimary?.Invoke();
        }

        private void SecondaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("cta2_clicked", _buttonNameSecondary);
            _buttonActionSecondary?.Invoke();
        }

        /// <summary>
        /// Opens the cart page built from the key "mb5-rtp-notification" and then logs "Launch
        /// Cart" with the URL and a source of "notificationRTPBlocked." plus the clicked element's
        /// automation id. An invalid URL makes new Uri throw, so neither the browser launch nor the
        /// event happens.
        /// </summary>
        private void ExecuteComparePlansCommand(string automationId)
        {
            var url = _cartUrlService.BuildBuyAppUrl("mb5-rtp-notification");
            _osFacilities.OpenUrl(new Uri(url));
            _amplitudeService.AddEvent(
                "Launch Cart",
                new AmplitudeEventProperties { Source = $"notificationRTPBlocked.{automationId}", Url = url });
        }
    }
}
