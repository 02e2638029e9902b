/*
 * Backs a tray notification that can be closed, snoozed, or acted on through an optional primary
 * button. Its content arrives in OnNotify as navigation parameters. These fill the bound
 * properties, build the translated snooze choices, and are kept for later. The commands then act
 * on that stored state. Close, primary and snooze clicks close the current notification through
 * the tray notification service. Snoozing also passes the stored parameters and a delay in minutes
 * to the service. Closing and auto-dismissal send a Close Notification telemetry event when
 * telemetry properties were supplied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.TrayNotifications.ViewModels
{
    public class SnoozableNotificationViewModel : BindableBase, INotificationAware
    {
        private readonly ICustomTrayNotificationService _customTrayNotificationService;
        private readonly IAmplitudeService _amplitudeService;

        private string _body = "";
        private string _header = "";
        private string _automationId = "";
        private string _buttonTextPrimary = "";

        private DelegateCommand? _closeCommand;
        private DelegateCommand? _autoDismissedCommand;
        private DelegateCommand? _snoozeCommand;
        private DelegateCommand? _primaryButtonClickedCommand;

        private NotificationIcon _notificationIcon;
        private bool _showPrimaryButton;

        private Action? _buttonActionPrimary;
        /// <summary>
        /// Each pair is an amount and its unit. Its index matches the string at the same index in
        /// SnoozeOptions, which SnoozeOption selects.
        /// </summary>
        private List<KeyValuePair<int, DurationType>>? _snoozeOptionsList;
        private string[]? _snoozeOptions;
        private int _snoozeOption;
        private NavigationParameters? _navigationParameters;
        /// <summary>
        /// Set by close, primary and snooze clicks, but not by auto-dismissal.
        /// </summary>
        private bool _closedByUserInteraction;
        private AmplitudeEventProperties? _telemetryEventProperties;

        public SnoozableNotificationViewModel(ICustomTrayNotificationService customTrayNotificationService, IAmplitudeService amplitudeService)
        {
            _customTrayNotificationService = customTrayNotificationService;
            _amplitudeService = amplitudeService;
        }

        /// <summary>
        /// Each command is created on first read and reused after that.
        /// </summary>
        public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(CloseClicked);
        public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ??= new DelegateCommand(AutoDismissed);
        public DelegateCommand SnoozeCommand => _snoozeCommand ??= new DelegateCommand(SnoozeClicked);
        public DelegateCommand PrimaryButtonClickedCommand => _primaryButtonClickedCommand ??= new DelegateCommand(PrimaryButtonClicked);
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
        public bool ShowPrimaryButton
        {
            get => _showPrimaryButton;
            set => SetProperty(ref _showPrimaryButton, value);
        }
        public string[]? SnoozeOptions
        {
            get => _snoozeOptions;
            set => SetProperty(ref _snoozeOptions, value);
        }

        public int SnoozeOption
        {
            get => _snoozeOption;
            set => SetProperty(ref _snoozeOption, value);
        }

        /// <summary>
        /// Must run before the snooze command, because SnoozeClicked reads the stored options list
        /// and parameters without null checks.
        /// </summary>
        public void OnNotify(NavigationParameters parameters)
        {
            _telemetryEventProperties = parameters.GetValue<AmplitudeEventProperties>("telemetryEventProperties");
            Body = parameters.GetValue<string>("body");
            Header = parameters.GetValue<string>("header");
            AutomationId = parameters.GetValue<string>("automationID");
            // A missing button text becomes empty, which leaves the primary button hidden.
            ButtonTextPrimary = parameters.GetValue<string>("buttonTextPrimary") ?? "";
            _snoozeOptionsList = parameters.GetValue<List<KeyValuePair<int, DurationType>>>("snoozeOptions");
            GenerateSnoozeOptionsStrings();

            // The icon is only replaced when the key is present; otherwise the previous value
            // stays.
            if (parameters.ContainsKey("notificationIcon"))
            {
                NotificationIcon = parameters.GetValue<NotificationIcon>("notificationIcon");
            }

            if (!string.IsNullOrEmpty(ButtonTextPrimary))
            {
                ShowPrimaryButton = true;
                _buttonActionPrimary = parameters.GetValue<Action>("buttonActionPrimary");
            }

            // The full parameter set is kept so that snoozing can hand it back to the service.
            _navigationParameters = parameters;
        }

        private void AutoDismissed()
        {
            // Only records telemetry. It neither closes through the service nor marks the
            // notification as closed by the user.
            SendCloseNotificationTelemetry("auto_dismiss");
        }

        private void CloseClicked()
        {
            ClosedByUserInteraction = true;
            SendCloseNotificationTelemetry("close_clicked");
            _customTrayNotificationService.CloseCurrentNotification();
        }

        private void PrimaryButtonClicked()
        {
            ClosedByUserInteraction = true;
            // The notification is closed before the primary action runs, and this path sends no
            // telemetry.
            _customTrayNotificationService.CloseCurrentNotification();

            _buttonActionPrimary?.Invoke();
        }

        private void SnoozeClicked()
        {
            // Converts the chosen option to minutes. Example: (2, Hours) gives 120 and (1, Days)
            // gives 1440. Any other DurationType leaves 0.
            var selected = _snoozeOptionsList![SnoozeOption];
            var minutes = 0;
            switch (selected.Value)
            {
                case DurationType.Minutes:
                    minutes = selected.Key;
                    break;
                case DurationType.Hours:
                    minutes = selected.Key*60;
                    break;
                case DurationType.Days:
                    minutes = selected.Key*60*24;
                    break;
            }

            ClosedByUserInteraction = true;
            _customTrayNotificationService.CloseCurrentNotification();
            _customTrayNotificationService.NotificationSnoozed(_navigationParameters!, minutes);
        }

        private void GenerateSnoozeOptionsStrings()
        {
            // A null options list leaves SnoozeOptions null, and every notification resets the
            // selection to the first entry.
            SnoozeOptions = _snoozeOptionsList?.Select(pair => UiUtils.GetDurationTypeTranslatedString(pair)).ToArray();
            //Select default value.
            SnoozeOption = 0;
        }

        private void SendCloseNotificationTelemetry(string? source = null)
        {
            // Without telemetry properties nothing is sent. With them, Source is overwritten on
            // the stored object before each event.
            if (_telemetryEventProperties is not null)
            {
                _telemetryEventProperties.Source = source;
                _amplitudeService.AddEvent("Close Notification", _telemetryEventProperties);
            }
        }
    }
}
