/*
 * Backs a welcome tray notification with a header, a list of detail lines and one primary button.
 * OnNotify copies every value, including two caller-supplied callbacks, from the
 * NavigationParameters into the view model. Both the close command and the primary-button command
 * set ClosedByUserInteraction, ask the tray notification service to close the notification with a
 * reason string, and then invoke their own callback. Auto-dismissal only writes a log entry.
 */
using System;
using System.Collections.Generic;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.TrayNotifications.ViewModels;

public class WelcomeToMb5NotificationViewModel : BindableBase, INotificationAware
{
    private readonly ICustomTrayNotificationService _customTrayNotificationService;
    private readonly ILogger _logger;

    /// <summary>
    /// The commands are created lazily on first read and cached, so the view binds to one instance
    /// of each.
    /// </summary>
    private DelegateCommand _closeCommand;
    private DelegateCommand _autoDismissedCommand;
    private DelegateCommand _primaryButtonClickedCommand;
    private Action _buttonActionPrimary;
    private Action _buttonActionClose;
    private string _header = string.Empty;
    private string _automationId = string.Empty;
    private string _buttonTextPrimary = string.Empty;
    private string _buttonNamePrimary = string.Empty;
    private List<string> _details;
    private bool _closedByUserInteraction;

    public WelcomeToMb5NotificationViewModel(
        ICustomTrayNotificationService customTrayNotificationService,
        ILoggerFactory loggerFactory
    )
    {
        _customTrayNotificationService = customTrayNotificationService;
        _logger = loggerFactory.CreateLogger<WelcomeToMb5NotificationViewModel>();
    }

    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(CloseClicked);

    public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ??= new DelegateCommand(AutoDismissed);

    public DelegateCommand PrimaryButtonClickedCommand =>
        _primaryButtonClickedCommand ??= new DelegateCommand(PrimaryButtonClicked);

    /// <summary>
    /// The setter is private, so only the two click handlers can set this flag. Auto-dismissal
    /// leaves it false.
    /// </summary>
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

    public string AutomationId
    {
        get => _automationId;
        set => SetProperty(ref _automationId, value);
    }

    public List<string> Details
    {
        get => _details;
        set => SetProperty(ref _details, value);
    }

    public string ButtonTextPrimary
    {
        get => _buttonTextPrimary;
        set => SetProperty(ref _buttonTextPrimary, value);
    }

    /// <summary>
    /// None of these values gets a fallback, so a value that comes back null stays null, unlike the
    /// string.Empty defaults the fields start with. The primary button is not hidden by this code
    /// even when its text is empty.
    /// </summary>
    public void OnNotify(NavigationParameters parameters)
    {
        Header = parameters.GetValue<string>("header");
        AutomationId = parameters.GetValue<string>("automationID");
        ButtonTextPrimary = parameters.GetValue<string>("buttonTextPrimary");
        Details = parameters.GetValue<List<string>>("details");

        // Both callbacks may be null, and the click handlers check for that with ?.Invoke.
        _buttonActionPrimary = parameters.GetValue<Action>("buttonActionPrimary");
        _buttonActionClose = parameters.GetValue<Action>("buttonActionClose");
        _buttonNamePrimary = parameters.GetValue<string>("buttonNamePrimary");
    }

    /// <summary>
    /// This only logs; it neither calls the tray service nor sets ClosedByUserInteraction.
    /// </summary>
    private void AutoDismissed()
    {
        _logger.LogInformation("Welcome To RENROBEX Notification auto dismissed.");
    }

    /// <summary>
    /// The notification is closed with reason "close_clicked" and an empty button name, and only
    /// then does the caller's close callback run.
    /// </summary>
    private void CloseClicked()
    {
        ClosedByUserInteraction = true;
        _customTrayNotificationService.CloseCurrentNotification(
            "close_clicked",
            string.Empty
        );
        _buttonActionClose?.Invoke();
    }

    /// <summary>
    /// The service receives "cta1_clicked" and the button name given in the parameters before the
    /// primary callback runs.
    /// </summary>
    private void PrimaryButtonClicked()
    {
        ClosedByUserInteraction = true;
        _customTrayNotificationService.CloseCurrentNotification(
            "cta1_clicked",
            _buttonNamePrimary
        );
        _buttonActionPrimary?.Invoke();
    }
}
