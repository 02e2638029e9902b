/*
 * Backs a general tray notification with a header, a body, an optional icon and up to three
 * buttons, all filled in from the navigation parameters passed to OnNotify. The view binds to the
 * properties and commands, and every setter goes through SetProperty so bound controls are told of
 * changes. A button is shown only when its text parameter is non-empty, and only then are its
 * action and name read. Close and each button mark the notification as closed by the user and ask
 * the tray service to close it with a result string; buttons then run their own action, while auto
 * dismissal only logs.
 */
using System;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Prism.Commands;
using Prism.Common;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Core;

namespace PelvaZo.TrayNotifications.ViewModels;

public class SimpleNotificationViewModel : BindableBase, INotificationAware
{
    private readonly ICustomTrayNotificationService _customTrayNotificationService;
    /// <summary>
    /// Commands are created on first access through ??=, so each property returns the same instance
    /// afterwards.
    /// </summary>
    private DelegateCommand? _closeCommand;
    private DelegateCommand? _autoDismissedCommand;
    private DelegateCommand? _primaryButtonClickedCommand;
    private DelegateCommand? _secondaryButtonClickedCommand;
    private DelegateCommand? _tertiaryButtonClickedCommand;
    private readonly ILogger _logger;

    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(CloseClicked);
    public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ??= new DelegateCommand(AutoDismissed);
    public DelegateCommand PrimaryButtonClickedCommand => _primaryButtonClickedCommand ??= new DelegateCommand(PrimaryButtonClicked);
    public DelegateCommand SecondaryButtonClickedCommand => _secondaryButtonClickedCommand ??= new DelegateCommand(SecondaryButtonClicked);
    public DelegateCommand TertiaryButtonClickedCommand => _tertiaryButtonClickedCommand ??= new DelegateCommand(TertiaryButtonClicked);

    private NotificationIcon _notificationIcon;
    /// <summary>
    /// Only the close and button handlers set this to true; auto dismissal leaves it false, so the
    /// flag tells a user-closed notification from a timed-out one.
    /// </summary>
    private bool _closedByUserInteraction;
    public bool ClosedByUserInteraction { get => _closedByUserInteraction; private set => SetProperty(ref _closedByUserInteraction, value); }
    public NotificationIcon NotificationIcon
    {
        get => _notificationIcon;
        set => SetProperty(ref _notificationIcon, value);
    }

    /// <summary>
    /// Text fields start as empty strings, so they are non-null before OnNotify runs.
    /// </summary>
    private string _body = "";
    private string _header = "";
    private string _automationId = "";
    private string _buttonTextPrimary = "";
    /// <summary>
    /// Button names are never bound for display; they are only passed to the tray service as
    /// buttonClicked when that button is pressed.
    /// </summary>
    private string _buttonNamePrimary = "";
    private string _buttonTextSecondary = "";
    private string _buttonNameSecondary = "";
    private string _buttonTextTertiary = "";
    private string _buttonNameTertiary = "";
    private bool _showPrimaryButton = false;
    private bool _showSecondaryButton = false;
    private bool _showTertiaryButton = false;


    /// <summary>
    /// Caller-supplied actions stay null for a button whose text is empty, and the click handlers
    /// call them with ?.Invoke, so a null action is skipped.
    /// </summary>
    private Action? _buttonActionPrimary;
    private Action? _buttonActionSecondary;
    private Action? _buttonActionTertiary;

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
    public string AutomationId { get => _automationId; set => SetProperty(ref _automationId, value); }

    public string ButtonTextPrimary { get => _buttonTextPrimary; set => SetProperty(ref _buttonTextPrimary, value); }
    public string ButtonTextSecondary { get => _buttonTextSecondary; set => SetProperty(ref _buttonTextSecondary, value); }
    public string ButtonTextTertiary { get => _buttonTextTertiary; set => SetProperty(ref _buttonTextTertiary, value); }

    public bool ShowPrimaryButton { get => _showPrimaryButton; set => SetProperty(ref _showPrimaryButton, value); }
    public bool ShowSecondaryButton { get => _showSecondaryButton; set => SetProperty(ref _showSecondaryButton, value); }
    public bool ShowTertiaryButton { get => _showTertiaryButton; set => SetProperty(ref _showTertiaryButton, value); }

    public SimpleNotificationViewModel(ICustomTrayNotificationService customTrayNotificationService,
                                       ILoggerFactory loggerFactory)
    {
        _customTrayNotificationService = customTrayNotificationService;
        _logger = loggerFactory.CreateLogger<SimpleNotificationViewModel>();
    }

    public void OnNotify(NavigationParameters parameters)
    {
        // Unlike the button texts below, header, body and automation id get no empty-string
        // fallback, so a null parameter value is stored as is.
        Body = parameters.GetValue<string>("body");
        Header = parameters.GetValue<string>("header");
        AutomationId = parameters.GetValue<string>("automationID");
        ButtonTextPrimary = parameters.GetValue<string>("buttonTextPrimary") ?? "";
        ButtonTextSecondary = parameters.GetValue<string>("buttonTextSecondary") ?? "";
        ButtonTextTertiary = parameters.GetValue<string>("buttonTextTertiary") ?? "";
        // The icon is overwritten only when the key is present; otherwise it keeps whatever value
        // it already had.
        if (parameters.ContainsKey("notificationIcon"))
        {
            NotificationIcon = parameters.GetValue<NotificationIcon>("notificationIcon");
        }

        // Example: buttonTextPrimary "OK" shows the button and reads its action and name; null or
        // "" gives "" here, so the button stays hidden and its action stays null.
        if(!string.IsNullOrEmpty(ButtonTextPrimary))
        {
            ShowPrimaryButton = true;
            _buttonActionPrimary = parameters.GetValue<Action>("buttonActionPrimary");
            _buttonNamePrimary = parameters.GetValue<string>("buttonNamePrimary");
        }

        if(!string.IsNullOrEmpty(ButtonTextSecondary))
        {
            ShowSecondaryButton = true;
            _buttonActionSecondary = parameters.GetValue<Action>("buttonActionSecondary");
            _buttonNameSecondary = parameters.GetValue<string>("buttonNameSecondary");
        }
        if(!string.IsNullOrEmpty(ButtonTextTertiary))
        {
            ShowTertiaryButton = true;
            _buttonActionTertiary = parameters.GetValue<Action>("buttonActionTertiary");
            _buttonNameTertiary = parameters.GetValue<string>("buttonNameTertiary");
        }
    }

    /// <summary>
    /// Logs only: it neither calls the tray service nor sets ClosedByUserInteraction.
    /// </summary>
    private void AutoDismissed()
    {
        _logger.Info($"Simple Notification auto dismissed. Details Header: {Header}");
    }

    private void CloseClicked()
    {
        ClosedByUserInteraction = true;
        _customTrayNotificationService.CloseCurrentNotification(notificationResult: "close_clicked", buttonClicked: string.Empty);
    }

    /// <summary>
    /// The tray service is asked to close the notification before the action runs, so if the action
    /// throws, the close has already been requested.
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

    private void TertiaryButtonClicked()
    {
        ClosedByUserInteraction = true;
        _customTrayNotificationService.CloseCurrentNotification(notificationResult: "cta3_clicked", buttonClicked: _buttonNameTertiary);
        _buttonActionTertiary?.Invoke();
    }
}
