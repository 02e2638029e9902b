/*
 * Backs a tray notification that shows a header, a body and up to three optional buttons, with
 * texts and actions supplied by whoever raises it. OnNotify copies the navigation parameters into
 * bindable properties and keeps each button's action and name privately. The close and button
 * commands mark the notification as closed by the user and ask the tray notification service to
 * close it, passing a reason tag and the button's name. A button's own action runs only after that
 * close request. A separate compare-plans command opens a purchase URL and records an analytics
 * event.
 */
using System;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.TrayNotifications.ViewModels
{
    public class GeneralBlockNotificationViewModel : BindableBase, INotificationAware
    {
        /// <summary>
        /// Injected services: the tray service closes the notification, the license and trial
        /// services feed the computed properties, and the cart, OS and analytics services serve
        /// only the compare-plans command.
        /// </summary>
        private readonly ICustomTrayNotificationService _customTrayNotificationService;
        private readonly ILogger _logger;
        private readonly ILicenseService _licenseService;
        private readonly ITrialService _trialService;
        private readonly ICartUrlService _cartUrlService;
        private readonly PelvaZo.Core.Interfaces.IOSFacilities _osFacilities;
        private readonly IAmplitudeService _amplitudeService;

        public GeneralBlockNotificationViewModel(
            ICustomTrayNotificationService customTrayNotificationService,
            ILoggerFactory loggerFactory,
            ILicenseService licenseService,
            ITrialService trialService,
            ICartUrlService cartUrlService,
            PelvaZo.Core.Interfaces.IOSFacilities osFacilities,
            IAmplitudeService amplitudeService)
        {
            _customTrayNotificationService = customTrayNotificationService;
            _licenseService = licenseService;
            _trialService = trialService;
            _cartUrlService = cartUrlService;
            _osFacilities = osFacilities;
            _amplitudeService = amplitudeService;
            // The logger is created once here, with this view model's type as its category.
            _logger = loggerFactory.CreateLogger<GeneralBlockNotificationViewModel>();
        }

        #region Commands
        private DelegateCommand _closeCommand;
        /// <summary>
        /// Each command is built on first read and then cached, so every binding gets the same
        /// instance.
        /// </summary>
        public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(CloseClicked));

        private DelegateCommand _autoDismissedCommand;
        public DelegateCommand AutoDismissedCommand =>
            _autoDismissedCommand ?? (_autoDismissedCommand = new DelegateCommand(AutoDismissed));

        private DelegateCommand _primaryButtonClickedCommand;
        public DelegateCommand PrimaryButtonClickedCommand => _primaryButtonClickedCommand ?? (_primaryButtonClickedCommand = new DelegateCommand(PrimaryButtonClicked));

        private DelegateCommand _secondaryButtonClickedCommand;
        public DelegateCommand SecondaryButtonClickedCommand => _secondaryButtonClickedCommand ?? (_secondaryButtonClickedCommand = new DelegateCommand(SecondaryButtonClicked));

        private DelegateCommand _tertiaryButtonClickedCommand;
        public DelegateCommand TertiaryButtonClickedCommand => _tertiaryButtonClickedCommand ?? (_tertiaryButtonClickedCommand = new DelegateCommand(TertiaryButtonClicked));

        private DelegateCommand<string> _comparePlansCommand;
        /// <summary>
        /// Text fields start as empty strings, so bindings read "" rather than null before OnNotify
        /// runs.
        /// </summary>
        private string _body = "";
        private string _header = "";
        private string _buttonTextPrimary = "";
        /// <summary>
        /// Button names are not bound; they are only passed to CloseCurrentNotification when the
        /// matching button is clicked.
        /// </summary>
        private string _buttonNamePrimary = "";
        private string _buttonTextSecondary = "";
        private string _buttonNameSecondary = "";
        private string _buttonTextTertiary = "";
        private string _buttonNameTertiary = "";

        public DelegateCommand<string> ComparePlansCommand => _comparePlansCommand ?? (_comparePlansCommand = new DelegateCommand<string>(ExecuteComparePlansCommand));
        #endregion

        #region Parameters

        /// <summary>
        /// Set to true by the close and button handlers but not by AutoDismissed, so it tells a
        /// user close apart from an automatic dismissal.
        /// </summary>
        private bool _closedByUserInteraction;
        public bool ClosedByUserInteraction
        {
            get => _closedByUserInteraction;
            private set => SetProperty(ref _closedByUserInteraction, value);
        }

        public string Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        public string Body
        {
            get => _body;
            set => SetProperty(ref _body, value);
        }

        public string ButtonTextPrimary
        {
            get => _buttonTextPrimary;
            set => SetProperty(ref _buttonTextPrimary, value);
        }

        public string ButtonTextSecondary
        {
            get => _buttonTextSecondary;
            set => SetProperty(ref _buttonTextSecondary, value);
        }

        public string ButtonTextTertiary
        {
            get => _buttonTextTertiary;
            set => SetProperty(ref _buttonTextTertiary, value);
        }

        private bool _showPrimaryButton;
        public bool ShowPrimaryButton
        {
            get => _showPrimaryButton;
            set => SetProperty(ref _showPrimaryButton, value);
        }

        private bool _showSecondaryButton;
        public bool ShowSecondaryButton
        {
            get => _showSecondaryButton;
            set => SetProperty(ref _showSecondaryButton, value);
        }

        private bool _showTertiaryButton;
        public bool ShowTertiaryButton
        {
            get => _showTertiaryButton;
            set => SetProperty(ref _showTertiaryButton, value);
        }

        /// <summary>
        /// Callbacks taken from the navigation parameters and run after the notification has been
        /// closed; one may be null, which the handlers tolerate.
        /// </summary>
        private System.Action _buttonActionPrimary;
        private System.Action _buttonActionSecondary;
        private System.Action _buttonActionTertiary;

        /// <summary>
        /// Type, Name and Path are filled from the parameters, and within this class they appear
        /// only in the auto-dismiss log line.
        /// </summary>
        private string _name;
        private string _type;
        private string _path;

        public string Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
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

        #endregion

        #region Computed Properties

        /// <summary>
        /// True only when the premium state is trial and the privacy state is not; for example,
        /// premium trial with privacy trial gives false.
        /// </summary>
        public bool IsTrial => _licenseService.LicenseStatePremium == _LicenseStateEnum.stateTrial &&
            _licenseService.LicenseStatePrivacy != _LicenseStateEnum.stateTrial;

        /// <summary>
        /// Not cached: the trial service is asked again each time the binding reads this.
        /// </summary>
        public string TrialExpirationText => _trialService.GetNotificationTrialExpirationString();

        #endregion

        #region Navigation Handler
        /// <summary>
        /// Reads every value from the parameters and decides which buttons to show from whether
        /// their texts are present.
        /// </summary>
        public void OnNotify(NavigationParameters parameters)
        {
            // Body and Header are taken as read, without the empty-string fallback that the button
            // texts and the Type, Name and Path fields get.
            Body = parameters.GetValue<string>("body");
            Header = parameters.GetValue<string>("header");
            ButtonTextPrimary = parameters.GetValue<string>("buttonTextPrimary") ?? "";
            ButtonTextSecondary = parameters.GetValue<string>("buttonTextSecondary") ?? "";
            ButtonTextTertiary = parameters.GetValue<string>("buttonTextTertiary") ?? "";
            Type = parameters.GetValue<string>("type") ?? "";
            Name = parameters.GetValue<string>("name") ?? "";
            Path = parameters.GetValue<string>("path") ?? "";

            // Only a non-empty text sets the show flag and reads that button's action and name; an
            // empty text leaves all three as they were. The same pattern repeats for the secondary
            // and tertiary buttons.
            if (!string.IsNullOrEmpty(ButtonTextPrimary))
            {
                ShowPrimaryButton = true;
                _buttonActionPrimary = parameters.GetValue<System.Action>("buttonActionPrimary");
                _buttonNamePrimary = parameters.GetValue<string>("buttonNamePrimary");
            }

            if (!string.IsNullOrEmpty(ButtonTextSecondary))
            {
                ShowSecondaryButton = true;
                _buttonActionSecondary = parameters.GetValue<System.Action>("buttonActionSecondary");
                _buttonNameSecondary = parameters.GetValue<string>("buttonNameSecondary");
            }

            if (!string.IsNullOrEmpty(ButtonTextTertiary))
            {
                ShowTertiaryButton = true;
                _buttonActionTertiary = parameters.GetValue<System.Action>("buttonActionTertiary");
                _buttonNameTertiary = parameters.GetValue<string>("buttonNameTertiary");
            }
        }
        /// <summary>
        /// Only logs; it neither sets ClosedByUserInteraction nor calls the tray service.
        /// </summary>
        private void AutoDismissed()
        {
            _logger.LogInformation("General CNS auto dismissed. Details Type: {Type} Name: {Name} Path: {Path}", Type, Name, Path);
        }

        /// <summary>
        /// Sends the "close_clicked" reason with an empty button name, because no button is
        /// involved.
        /// </summary>
        private void CloseClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("close_clicked", string.Empty);
        }

        /// <summary>
        /// Closes first with the "cta1_clicked" reason and the primary button's name, then runs the
        /// primary action if one was supplied.
        /// </summary>
        private void PrimaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("cta1_clicked", _buttonNamePrimary);
            _buttonActionPrimary?.Invoke();
        }

        /// <summary>
        /// Same sequence as the primary handler, with the "cta2_clicked" reason and the secondary
        /// button's name and action.
        /// </summary>
        private void SecondaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("cta2_clicked", _buttonNameSecondary);
            _buttonActionSecondary?.Invoke();
        }

        /// <summary>
        /// Same sequence again, with the "cta3_clicked" reason and the tertiary button's name and
        /// action.
        /// </summary>
        private void TertiaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("cta3_clicked", _buttonNameTertiary);
            _buttonActionTertiary?.Invoke();
        }

        /// <summary>
        /// The command parameter becomes the suffix of the analytics source; for example,
        /// "compareBtn" gives the source "notificationRTPBlocked.compareBtn".
        /// </summary>
        private void ExecuteComparePlansCommand(string automationId)
        {
            // The cart service builds the URL from this fixed source tag; the same string is then
            // opened and logged.
            var buyUrl = _cartUrlService.BuildBuyAppUrl("renrobex-rtp-notification");
            // new Uri throws if buyUrl is not a valid absolute URI, in which case the analytics
            // event below is not added.
            _osFacilities.OpenUrl(new Uri(buyUrl));
            _amplitudeService.AddEvent("Launch Cart",
               new PelvaZo.Services.Dto.Models.AmplitudeEventProperties { Source = $"notificationRTPBlocked.{automationId}", Url = buyUrl });
        }
        #endregion
    }
}
