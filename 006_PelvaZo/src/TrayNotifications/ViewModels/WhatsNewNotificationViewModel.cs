/*
 * Backs a "what's new" tray notification that shows a header, detail lines, an image name and one
 * primary button. OnNotify copies every value from the NavigationParameters, including separate
 * callbacks for the close and primary actions. Clicking close or the primary button sets
 * ClosedByUserInteraction, asks the tray notification service to close the notification with a
 * reason string and the button name, and then runs the matching callback. When the notification is
 * auto-dismissed, the code only writes a log entry.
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

public class WhatsNewNotificationViewModel : BindableBase, INotificationAware
{
    private readonly ICustomTrayNotificationService _customTrayNotificationService;
    private readonly ILogger _logger;

    /// <summary>
    /// The commands are created on first read through ??= and reused after that, so the bindings
    /// share one instance of each.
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
    /// <summary>
    /// ImageName starts as string.Empty and is replaced by whatever OnNotify reads from the
    /// "imageName" key.
    /// </summary>
    private string _imageName = string.Empty;
    private List<string> _details;
    private bool _closedByUserInteraction;

    public WhatsNewNotificationViewModel(
        ICustomTrayNotificationService customTrayNotificationService,
        ILoggerFactory loggerFactory
    )
    {
        _customTrayNotificationService = customTrayNotificationService;
        _logger = loggerFactory.CreateLogger<WhatsNewNotificationViewModel>();
    }

    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(CloseClicked);

    public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ??= new DelegateCommand(AutoDismissed);

    public DelegateCommand PrimaryButtonClickedCommand =>
        _primaryButtonClickedCommand ??= new DelegateCommand(PrimaryButtonClicked);

    /// <summary>
    /// The private setter means only the close and primary-button handlers can raise this flag.
    /// Auto-dismissal leaves it false.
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

    public string ImageName
    {
        get => _imageName;
        set => SetProperty(ref _imageName, value);
    }

    /// <summary>
    /// No value here gets a null fallback. Note the key spelling "automationID", which differs in
    /// case from the AutomationId property.
    /// </summary>
    public void OnNotify(NavigationParameters parameters)
    {
        Header = parameters.GetValue<string>("header");
        AutomationId = parameters.GetValue<string>("automationID");
        ButtonTextPrimary = parameters.GetValue<string>("buttonTextPrimary");
        Details = parameters.GetValue<List<string>>("details");
        ImageName = parameters.GetValue<string>("imageName");

        // These callbacks are optional, and the handlers skip any that are null.
        _buttonActionPrimary = parameters.GetValue<Action>("buttonActionPrimary");
        _buttonActionClose = parameters.GetValue<Action>("buttonActionClose");
        _buttonNamePrimary = parameters.GetValue<string>("buttonNamePrimary");
    }

    /// <summary>
    /// This records the dismissal in the log and does nothing else: there is no service call and no
    /// flag change.
    /// </summary>
    private void AutoDismissed()
    {
        _logger.LogInformation("Whats New Notification auto dismissed.");
    }

    /// <summary>
    /// The order is flag first, then the service close with reason "close_clicked", then the
    /// caller's close callback.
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
    /// The service is told "cta1_clicked" together with the configured button name before the
    /// primary callback is invoked.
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
