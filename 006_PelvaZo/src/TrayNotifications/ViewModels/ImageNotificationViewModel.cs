/*
 * Backs a tray notification that shows a header, a body, an optional image and up to three
 * optional buttons, and follows the application's light or dark theme. OnNotify loads the
 * navigation parameters into bindable properties. Each button is either fully set or fully
 * cleared, so a reused instance never keeps an earlier notification's buttons. The close and
 * button commands ask the tray notification service to close the notification before any button
 * action runs. A theme-change event subscribed in the constructor makes bindings read Theme again
 * from the stored settings.
 */
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.TrayNotifications.ViewModels
{
    public class ImageNotificationViewModel : BindableBase, INotificationAware
    {
        private readonly ICustomTrayNotificationService _customTrayNotificationService;
        /// <summary>
        /// Used only to read the ApplicationSettings model when Theme is evaluated.
        /// </summary>
        private readonly ICymeTro _cymeTro;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogger _logger;
        public ImageNotificationViewModel(
            ICustomTrayNotificationService customTrayNotificationService,
            ICymeTro cymeTro,
            IEventAggregator eventAggregator,
            ILoggerFactory loggerFactory
            )
        {
            _customTrayNotificationService = customTrayNotificationService;
            _cymeTro = cymeTro;
            _eventAggregator = eventAggregator;
            _logger = loggerFactory.CreateLogger<ImageNotificationViewModel>();
            // The subscription is made once per instance, so every ThemeChanged published later
            // refreshes this view model's Theme binding.
            _eventAggregator.GetEvent<ThemeChanged>().Subscribe(OnThemeChanged);
        }

        #region Commands
        private DelegateCommand _closeCommand;
        /// <summary>
        /// Commands are built on first read and cached, so bindings share one instance each.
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
        
        #endregion

        #region Parameters

        /// <summary>
        /// Set to true only by the close and button handlers, which lets a user close be told apart
        /// from an auto-dismissal.
        /// </summary>
        private bool _closedByUserInteraction;
        public bool ClosedByUserInteraction
        {
            get => _closedByUserInteraction;
            private set => SetProperty(ref _closedByUserInteraction, value);
        }

        /// <summary>
        /// Worked out on every read: a settings value of exactly "Dark" gives Theme.Dark, and any
        /// other value, including "dark", gives Theme.Light.
        /// </summary>
        public Theme Theme
        {
            get
            {
                var settings = _cymeTro.GetModel<ApplicationSettings>();
                return settings.Theme == "Dark" ? Theme.Dark : Theme.Light;
            }
        }

        /// <summary>
        /// Replaced only when the parameters carry an image, so a notification without one keeps
        /// whatever image was set before.
        /// </summary>
        private NotificationImage _notificationImage;
        public NotificationImage NotificationImage
        {
            get => _notificationImage;
            set
            {
                SetProperty(ref _notificationImage, value);
            }
        }

        /// <summary>
        /// Start as empty strings so bindings see "" until OnNotify fills them.
        /// </summary>
        private string _body = "";
        private string _header = "";
        private string _automationId = "";
        private string _buttonTextPrimary = "";
        private string _buttonNamePrimary = "";
        private string _buttonTextSecondary = "";
        private string _buttonNameSecondary = "";
        private string _buttonTextTertiary = "";
        private string _buttonNameTertiary = "";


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

        public string AutomationId
        {
            get => _automationId;
            set => SetProperty(ref _automationId, value);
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

        private System.Action _buttonActionPrimary;
        private System.Action _buttonActionSecondary;
        private System.Action _buttonActionTertiary;

        #endregion

        #region Navigation Handler
        /// <summary>
        /// Called with each new notification's parameters; it overwrites the texts and resets every
        /// button slot.
        /// </summary>
        public void OnNotify(NavigationParameters parameters)
        {
            Body = parameters.GetValue<string>("body");
            Header = parameters.GetValue<string>("header");
            // The key is spelled "automationID" with a capital D, and the value gets no
            // empty-string fallback, unlike the button texts.
            AutomationId = parameters.GetValue<string>("automationID");
            ButtonTextPrimary = parameters.GetValue<string>("buttonTextPrimary") ?? "";
            ButtonTextSecondary = parameters.GetValue<string>("buttonTextSecondary") ?? "";
            ButtonTextTertiary = parameters.GetValue<string>("buttonTextTertiary") ?? "";
            // TryGetValue is used so that a missing or differently typed image leaves
            // NotificationImage unchanged instead of being overwritten.
            if (parameters.TryGetValue("notificationImage", out NotificationImage nImage))
            {
                NotificationImage = nImage;
            }
            // A non-empty text shows the button and loads its action and name. An empty text hides
            // it and sets the action to null and the name to "", so the old values cannot leak
            // into a reused view. The secondary and tertiary slots follow the same rule.
            if (!string.IsNullOrEmpty(ButtonTextPrimary))
            {
                ShowPrimaryButton = true;
                _buttonActionPrimary = parameters.GetValue<System.Action>("buttonActionPrimary");
                _buttonNamePrimary = parameters.GetValue<string>("buttonNamePrimary");
            }
            else
            {
                ShowPrimaryButton = false;
                _buttonActionPrimary = null;
                _buttonNamePrimary = "";
            }

            if (!string.IsNullOrEmpty(ButtonTextSecondary))
            {
                ShowSecondaryButton = true;
                _buttonActionSecondary = parameters.GetValue<System.Action>("buttonActionSecondary");
                _buttonNameSecondary = parameters.GetValue<string>("buttonNameSecondary");
            }
            else
            {
                ShowSecondaryButton = false;
                _buttonActionSecondary = null;
                _buttonNameSecondary = "";
            }

            if (!string.IsNullOrEmpty(ButtonTextTertiary))
            {
                ShowTertiaryButton = true;
                _buttonActionTertiary = parameters.GetValue<System.Action>("buttonActionTertiary");
                _buttonNameTertiary = parameters.GetValue<string>("buttonNameTertiary");
            }
            else
            {
                ShowTertiaryButton = false;
                _buttonActionTertiary = null;
                _buttonNameTertiary = "";
            }
        }

        /// <summary>
        /// Only logs the header; it does not close through the tray service or set
        /// ClosedByUserInteraction.
        /// </summary>
        private void AutoDismissed()
        {
            _logger.LogInformation("Image CNS auto dismissed. Details Header: {Header}", Header);
        }

        /// <summary>
        /// Closes with the "close_clicked" reason and an empty button name.
        /// </summary>
        private void CloseClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("close_clicked", string.Empty);
        }

        /// <summary>
        /// Closes with the "cta1_clicked" reason and the primary name (possibly "" after a reset),
        /// then runs the action if it is not null.
        /// </summary>
        private void PrimaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("cta1_clicked", _buttonNamePrimary);
            _buttonActionPrimary?.Invoke();
        }

        /// <summary>
        /// Same as the primary handler, with "cta2_clicked" and the secondary slot.
        /// </summary>
        private void SecondaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("cta2_clicked", _buttonNameSecondary);
            _buttonActionSecondary?.Invoke();
        }

        /// <summary>
        /// Same as the primary handler, with "cta3_clicked" and the tertiary slot.
        /// </summary>
        private void TertiaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification("cta3_clicked", _buttonNameTertiary);
            _buttonActionTertiary?.Invoke();
        }
        /// <summary>
        /// The theme in the event is ignored; raising PropertyChanged makes bindings read Theme
        /// again, and Theme takes its value from the settings.
        /// </summary>
        private void OnThemeChanged(Theme theme)
        {
            RaisePropertyChanged(nameof(Theme));
        }
        #endregion
    }
}
