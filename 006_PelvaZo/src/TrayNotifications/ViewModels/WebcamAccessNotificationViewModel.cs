/*
 * Backs the tray notification about an application using the webcam, with a header, two body
 * texts, two buttons and the identity of that application. OnNotify copies every value from the
 * navigation parameters in one pass, replacing null button texts and identity strings with empty
 * strings, and stores the caller-supplied button actions and names. App is computed from
 * FriendlyName, FileName and ProcessPath, so each of those setters also raises a change for App.
 * Close and the buttons mark the notification as user-closed and ask the tray service to close it
 * with a result string; buttons then run their action, while auto dismissal only logs.
 */
using System;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Prism.Commands;
using Prism.Common;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.TrayNotifications.ViewModels
{
    public class WebcamAccessNotificationViewModel : BindableBase, INotificationAware
    {
        private readonly ICustomTrayNotificationService _customTrayNotificationService;
        private readonly ILogger _logger;
        private DelegateCommand? _closeCommand;
        private DelegateCommand? _autoDismissedCommand;
        private DelegateCommand? _primaryButtonClickedCommand;
        private DelegateCommand? _secondaryButtonClickedCommand;

        public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(CloseClicked);
        public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ??= new DelegateCommand(AutoDismissed);
        public DelegateCommand PrimaryButtonClickedCommand => _primaryButtonClickedCommand ??= new DelegateCommand(PrimaryButtonClicked);
        public DelegateCommand SecondaryButtonClickedCommand => _secondaryButtonClickedCommand ??= new DelegateCommand(SecondaryButtonClicked);


        private string _header = "";
        private string _primaryBody = "";
        private string _secondaryBody = "";
        private string _buttonTextPrimary = "";
        private string _buttonNamePrimary = "";
        private string _buttonTextSecondary = "";
        private string _buttonNameSecondary = "";
        /// <summary>
        /// These three have no initializer and stay null until OnNotify sets them, always to a
        /// non-null value.
        /// </summary>
        private string _processPath;
        private string _fileName;
        private string _friendlyName;
        
        private Action? _buttonActionPrimary;
        private Action? _buttonActionSecondary;
        private bool _closedByUserInteraction;
        public bool ClosedByUserInteraction { get => _closedByUserInteraction; private set => SetProperty(ref _closedByUserInteraction, value); }

        public string Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }
        public string PrimaryBody
        {
            get => _primaryBody;
            set => SetProperty(ref _primaryBody, value);
        }
        public string SecondaryBody
        {
            get => _secondaryBody;
            set => SetProperty(ref _secondaryBody, value);
        }

        public string ButtonTextPrimary { get => _buttonTextPrimary; set => SetProperty(ref _buttonTextPrimary, value); }
        public string ButtonTextSecondary { get => _buttonTextSecondary; set => SetProperty(ref _buttonTextSecondary, value); }

        public string ProcessPath
        {
            get => _processPath;
            set
            {
                // SetProperty raises a change only when the value differs, but the App
                // notification is raised on every set, even when nothing changed.
                SetProperty(ref _processPath, value);
                RaisePropertyChanged(nameof(App));
            }
        }

        public string FileName
        {
            get => _fileName;
            set
            {
                SetProperty(ref _fileName, value);
                RaisePropertyChanged(nameof(App));
            }
        }

        public string FriendlyName
        {
            get => _friendlyName;
            set
            {
                SetProperty(ref _friendlyName, value);
                RaisePropertyChanged(nameof(App));
            }
        }

        /// <summary>
        /// Example: FriendlyName "" and ProcessPath "p" give App "p"; FriendlyName "Cam" and
        /// FileName "cam.exe" give App "cam.exe", because a non-empty friendly name selects
        /// FileName, not FriendlyName itself.
        /// </summary>
        public string App => string.IsNullOrEmpty(FriendlyName)
            ? ProcessPath
            : FileName;

        public WebcamAccessNotificationViewModel(ICustomTrayNotificationService customTrayNotificationService,
                                                 ILoggerFactory loggerFactory)
        {
            _customTrayNotificationService = customTrayNotificationService;
            _logger = loggerFactory.CreateLogger<WebcamAccessNotificationViewModel>();
        }

        public void OnNotify(NavigationParameters parameters)
        {
            PrimaryBody = parameters.GetValue<string>("primaryBody");
            SecondaryBody = parameters.GetValue<string>("secondaryBody");
            Header = parameters.GetValue<string>("header");
            ButtonTextPrimary = parameters.GetValue<string>("buttonTextPrimary") ?? string.Empty;
            ButtonTextSecondary = parameters.GetValue<string>("buttonTextSecondary") ?? string.Empty;
            // Each of these three setters raises App, so App is announced three times and may
            // briefly show a mix of old and new values.
            ProcessPath = parameters.GetValue<string>("processPath") ?? string.Empty;
            FileName = parameters.GetValue<string>("fileName") ?? string.Empty;
            FriendlyName = parameters.GetValue<string>("friendlyName") ?? string.Empty;

            // Actions and names are read whether or not the matching button text is empty; a null
            // action is later skipped by ?.Invoke.
            _buttonActionPrimary = parameters.GetValue<Action>("buttonActionPrimary");
            _buttonNamePrimary = parameters.GetValue<string>("buttonNamePrimary");
            _buttonActionSecondary = parameters.GetValue<Action>("buttonActionSecondary");
            _buttonNameSecondary = parameters.GetValue<string>("buttonNameSecondary");
        }

        /// <summary>
        /// Logs the application identity only: no tray service call, and ClosedByUserInteraction
        /// stays false.
        /// </summary>
        private void AutoDismissed()
        {
            _logger.Info($"Webcam Access Notification auto dismissed. Details File: {ProcessPath} FileName: {FileName} FriendlyName: {FriendlyName}");
        }

        private void CloseClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification(notificationResult: "close_clicked", buttonClicked: string.Empty);
        }

        /// <summary>
        /// The close request is made before the action runs, so the action runs only after
        /// CloseCurrentNotification returns.
        /// </summary>
        private void PrimaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification(notificationResult: "cta1_clicked", buttonClicked: _buttonNamePrimary);
            _buttonActionPrimary?.Invoke();
        }

        private void SecondaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification(notificationResult: "cta2_clicked", buttonClicked: _buttonNameSecondary);
            _buttonActionSecondary?.Invoke();
        }
    }
}
