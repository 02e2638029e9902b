/*
 * Drives a tray notification about the free VPN data quota. OnNotify fills the bindable text, icon
 * and button properties from navigation parameters and stores the button callbacks, button names
 * and quota status. The view's commands then handle what the user does: closing or pressing either
 * button marks the notification as closed by the user and asks the tray notification service to
 * close it with a reason code and button name. The buttons then run their stored callback.
 * Auto-dismissal only writes a log entry. OnNotify has to run before the commands, or the names
 * and callbacks they use are still empty.
 */
using System;
using PelvaZo.Core;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.TrayNotifications.ViewModels;

public class FreeVPNBandwidthNotificationViewModel : BindableBase, INotificationAware
{
    private readonly ICustomTrayNotificationService _customTrayNotificationService;
    private readonly ILogger _logger;

    public FreeVPNBandwidthNotificationViewModel(
        ICustomTrayNotificationService customTrayNotificationService,
        ILoggerFactory loggerFactory)
    {
        _customTrayNotificationService = customTrayNotificationService;
        _logger = loggerFactory.CreateLogger<FreeVPNBandwidthNotificationViewModel>();
    }

    private DelegateCommand? _closeCommand;
    /// <summary>
    /// Each command is built on first read and then reused, so every binding gets the same
    /// instance.
    /// </summary>
    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(CloseClicked);

    private DelegateCommand? _autoDismissedCommand;
    public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ??= new DelegateCommand(AutoDismissed);

    private DelegateCommand? _primaryButtonClickedCommand;
    public DelegateCommand PrimaryButtonClickedCommand => _primaryButtonClickedCommand ??= new DelegateCommand(PrimaryButtonClicked);

    private DelegateCommand? _secondaryButtonClickedCommand;
    public DelegateCommand SecondaryButtonClickedCommand => _secondaryButtonClickedCommand ??= new DelegateCommand(SecondaryButtonClicked);

    /// <summary>
    /// Stays false when the notification is auto-dismissed; only the close and button commands set
    /// it.
    /// </summary>
    private bool _closedByUserInteraction;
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

    private NotificationIcon _notificationIcon;
    public NotificationIcon NotificationIcon
    {
        get => _notificationIcon;
        set => SetProperty(ref _notificationIcon, value);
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

    /// <summary>
    /// Set in OnNotify and null when the caller gives no callback, in which case the button only
    /// closes the notification.
    /// </summary>
    private Action? _buttonActionPrimary;
    private Action? _buttonActionSecondary;

    private bool _showSecondaryButton;
    public bool ShowSecondaryButton
    {
        get => _showSecondaryButton;
        set => SetProperty(ref _showSecondaryButton, value);
    }

    private string _buttonNamePrimary = "";
    private string _buttonNameSecondary = "";

    private string _notificationName = "";
    public string NotificationName
    {
        get => _notificationName;
        set => SetProperty(ref _notificationName, value);
    }

    private FreeVpnQuotaStatus _quotaStatus;

    public void OnNotify(NavigationParameters parameters)
    {
        Body = parameters.GetValue<string>("body");
        Header = parameters.GetValue<string>("header");
        NotificationIcon = parameters.GetValue<NotificationIcon>("notificationIcon");
        // Missing button texts become empty strings, which the check below relies on.
        ButtonTextPrimary = parameters.GetValue<string>("buttonTextPrimary") ?? String.Empty;
        ButtonTextSecondary = parameters.GetValue<string>("buttonTextSecondary") ?? String.Empty;
        _buttonActionPrimary = parameters.GetValue<Action>("buttonActionPrimary");

        _buttonNamePrimary = parameters.GetValue<string>("buttonNamePrimary");
        // With no secondary text, the secondary button stays hidden and its callback and name are
        // not read.
        if (!String.IsNullOrEmpty(ButtonTextSecondary))
        {
            ShowSecondaryButton = true;
            _buttonActionSecondary = parameters.GetValue<Action>("buttonActionSecondary");
            _buttonNameSecondary = parameters.GetValue<string>("buttonNameSecondary");
        }
        _quotaStatus = parameters.GetValue<FreeVpnQuotaStatus>("quotaStatus");

        // The name labels this notification in log entries; any status other than these three
        // gives an empty name.
        NotificationName = _quotaStatus switch
        {
            FreeVpnQuotaStatus.ApproachingQuotaLimit => "FreeVPNBandwidthAlmostOverNotification",
            FreeVpnQuotaStatus.QuotaLimitExceeded => "FreeVPNBandwidthOverNotification",
            FreeVpnQuotaStatus.QuotaRestored => "FreeVPNBandwidthRestoredNotification",
           _ => String.Empty
        };
    }

    /// <summary>
    /// Logs the name and quota status; it neither closes the notification nor marks user
    /// interaction.
    /// </summary>
    private void AutoDismissed()
    {
        _logger.Info($"{NotificationName} Notification auto dismissed. Details Quota Status: {_quotaStatus}");
    }

    private void CloseClicked()
    {
        // Set before the close request, so it already reads true while the service handles the
        // close.
        ClosedByUserInteraction = true;
        // A plain close reports an empty button name because no call-to-action was pressed.
        _customTrayNotificationService.CloseCurrentNotification("close_clicked", String.Empty);
    }

    private void PrimaryButtonClicked()
    {
        ClosedByUserInteraction = true;
        // The close request goes out before the callback runs; a primary click sends
        // "cta1_clicked" with the primary button name.
        _customTrayNotificationService.CloseCurrentNotification("cta1_clicked", _buttonNamePrimary);
        _buttonActionPrimary?.Invoke();
    }

    private void SecondaryButtonClicked()
    {
        ClosedByUserInteraction = true;
        // The secondary name and callback are only set when secondary text was given, so this path
        // matches the primary one with "cta2_clicked".
        _customTrayNotificationService.CloseCurrentNotification("cta2_clicked", _buttonNameSecondary);
        _buttonActionSecondary?.Invoke();
    }
}
