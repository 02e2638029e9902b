/*
 * Backs a tray notification with a header, body, optional icon and at most one action button, and
 * serves as the view model behind its view's bindings. OnNotify copies the content in from
 * navigation parameters. The view's commands, built on first use, either close the notification
 * through ICustomTrayNotificationService with a reason code or, on auto-dismissal, only log. A
 * primary-button click closes the notification first and then runs the callback passed in with the
 * parameters.
 */
using PelvaZo.Core;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System;

namespace PelvaZo.TrayNotifications.ViewModels
{
    public class ScanNewDownloadsNotificationViewModel : BindableBase, INotificationAware
    {
        private readonly ICustomTrayNotificationService _customTrayNotificationService;
        private readonly ILogger _logger;
        private DelegateCommand _closeCommand;
        private DelegateCommand _autoDismissedCommand;
        private DelegateCommand _primaryButtonClickedCommand;
        /// <summary>
        /// Assigned only when the parameters carry a "notificationIcon" entry, and otherwise left
        /// at its previous or default value.
        /// </summary>
        private NotificationIcon _notificationIcon;
        private bool _showPrimaryButton;
        private Action _buttonActionPrimary;

        /// <summary>
        /// Each command is created on first access and cached, so every binding sees one instance.
        /// </summary>
        public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(CloseClicked));
        public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ?? (_autoDismissedCommand = new DelegateCommand(AutoDismissed));
        public DelegateCommand PrimaryButtonClickedCommand => _primaryButtonClickedCommand ?? (_primaryButtonClickedCommand = new DelegateCommand(PrimaryButtonClicked));

        private bool _closedByUserInteraction;

        /// <summary>
        /// Set only by the close and button handlers, which lets a timeout be told apart from a
        /// user dismissal because AutoDismissed leaves it false.
        /// </summary>
        public bool ClosedByUserInteraction
        {
            get => _closedByUserInteraction;
            private set => SetProperty(ref _closedByUserInteraction, value);
        }

        public NotificationIcon NotificationIcon
        {
            get => _notificationIcon;
            set => SetProperty(ref _notificationIcon, value);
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

        private string _automationId = "";
        public string AutomationId
        {
            get => _automationId;
            set => SetProperty(ref _automationId, value);
        }

        private string _buttonTextPrimary = "";
        public string ButtonTextPrimary
        {
            get => _buttonTextPrimary;
            set => SetProperty(ref _buttonTextPrimary, value);
        }

        public bool ShowPrimaryButton
        {
            get => _showPrimaryButton;
            set => SetProperty(ref _showPrimaryButton, value);
        }

        public ScanNewDownloadsNotificationViewModel(
            ICustomTrayNotificationService customTrayNotificationService,
            ILoggerFactory loggerFactory)
        {
            _customTrayNotificationService = customTrayNotificationService;
            _logger = loggerFactory.CreateLogger<ScanNewDownloadsNotificationViewModel>();
        }

        /// <summary>
        /// Fills the bindable content. Header, body and automation id are copied as stored, while
        /// the button text falls back to "" so that a missing text skips the button wiring below.
        /// </summary>
        public void OnNotify(NavigationParameters parameters)
        {
            Body = parameters.GetValue<string>("body");
            Header = parameters.GetValue<string>("header");
            // The key is read as "automationID", with an uppercase "ID".
            AutomationId = parameters.GetValue<string>("automationID");
            ButtonTextPrimary = parameters.GetValue<string>("buttonTextPrimary") ?? "";

            // Checking the key first avoids overwriting the icon when the caller did not supply
            // one.
            if (parameters.ContainsKey("notificationIcon"))
            {
                NotificationIcon = parameters.GetValue<NotificationIcon>("notificationIcon");
            }

            // The action and telemetry name are read only for a labelled button. Without text, the
            // action stays null and the name stays "".
            if (!string.IsNullOrEmpty(ButtonTextPrimary))
            {
                ShowPrimaryButton = true;
                _buttonActionPrimary = parameters.GetValue<Action>("buttonActionPrimary");
                _buttonNamePrimary = parameters.GetValue<string>("buttonNamePrimary");
            }
        }

        private void AutoDismissed()
        {
            _logger.Info("Scan New Downloads Notification auto dismissed.");
        }

        private void CloseClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("close_clicked", string.Empty);
        }

        /// <summary>
        /// This name is sent to the notification service with "cta1_clicked" when the button is
        /// pressed.
        /// </summary>
        private string _buttonNamePrimary = "";

        /// <summary>
        /// Closes before invoking the callback, and a null callback is skipped.
        /// </summary>
        private void PrimaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("cta1_clicked", _buttonNamePrimary);
            _buttonActionPrimary?.Invoke();
        }
    }
}
