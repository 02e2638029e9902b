/*
 * Backs a tray notification about a blocked website or address. OnNotify copies each value from
 * the incoming NavigationParameters into bindable properties. Optional buttons appear only when
 * their text is non-empty, and each keeps its own caller-supplied action and name. Derived
 * properties such as ShowAddress, App and DefaultBrowserName have no backing field, so the setters
 * they depend on raise change notifications for them by hand. Each button command and the close
 * command mark the notification as closed by the user, ask the tray notification service to close
 * it with a reason string, and then run the button's action if one was given.
 */
using System;
using Draberia.Protection.Interop;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.TrayNotifications.ViewModels;

public class WebsiteBlockedNotificationViewModel : BindableBase, INotificationAware
{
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
    private DelegateCommand _tertiaryButtonClickedCommand;
    private DelegateCommand<string> _comparePlansCommand;
    private bool _showPrimaryButton;
    private bool _showSecondaryButton;
    private bool _showTertiaryButton;
    /// <summary>
    /// These hold the callbacks taken from the notification parameters. They are assigned only when
    /// the matching button text is non-empty, so they may stay null, and each click handler invokes
    /// them with ?..
    /// </summary>
    private Action _buttonActionPrimary;
    private Action _buttonActionSecondary;
    private Action _buttonActionTertiary;
    private string _domain;
    private string _ipAddress;
    private string _type;
    private string _processPath;
    private string _fileName;
    private string _friendlyName;
    /// <summary>
    /// This becomes true only through the close and button commands. The auto-dismiss path never
    /// sets it, so it separates a user close from a timeout.
    /// </summary>
    private bool _closedByUserInteraction;
    private bool _isDefaultBrowser;

    /// <summary>
    /// These start as string.Empty rather than null, so bindings show nothing before OnNotify runs.
    /// </summary>
    private string _body = string.Empty;
    private string _header = string.Empty;
    private string _buttonTextPrimary = string.Empty;
    private string _buttonNamePrimary = string.Empty;
    private string _buttonTextSecondary = string.Empty;
    private string _buttonNameSecondary = string.Empty;
    private string _buttonTextTertiary = string.Empty;
    private string _buttonNameTertiary = string.Empty;

    public WebsiteBlockedNotificationViewModel(
        ICustomTrayNotificationService customTrayNotificationService,
        ILoggerFactory loggerFactory,
        ILicenseService licenseService,
        ITrialService trialService,
        ICartUrlService cartUrlService,
        IOSFacilities osFacilities,
        IAmplitudeService amplitudeService
    )
    {
        _customTrayNotificationService = customTrayNotificationService;
        _licenseService = licenseService;
        _trialService = trialService;
        _cartUrlService = cartUrlService;
        _osFacilities = osFacilities;
        _logger = loggerFactory.CreateLogger<WebsiteBlockedNotificationViewModel>();
        _amplitudeService = amplitudeService;
    }

    /// <summary>
    /// Each command is created lazily on first read and cached, so the view binds to a single
    /// instance per command.
    /// </summary>
    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(CloseClicked);

    public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ??= new DelegateCommand(AutoDismissed);

    public DelegateCommand PrimaryButtonClickedCommand =>
        _primaryButtonClickedCommand ??= new DelegateCommand(PrimaryButtonClicked);

    public DelegateCommand SecondaryButtonClickedCommand =>
        _secondaryButtonClickedCommand ??= new DelegateCommand(SecondaryButtonClicked);

    public DelegateCommand TertiaryButtonClickedCommand =>
        _tertiaryButtonClickedCommand ??= new DelegateCommand(TertiaryButtonClicked);

    public DelegateCommand<string> ComparePlansCommand =>
        _comparePlansCommand ??= new DelegateCommand<string>(ExecuteComparePlansCommand);

    /// <summary>
    /// The setter is private, so the flag can only be changed by the click handlers below.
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

    public bool ShowTertiaryButton
    {
        get => _showTertiaryButton;
        set => SetProperty(ref _showTertiaryButton, value);
    }

    public string Domain
    {
        get => _domain;
        set
        {
            // ShowAddress is computed from Domain and IPAddress, so both setters must raise its
            // change notification, or the view keeps a stale value.
            SetProperty(ref _domain, value);
            RaisePropertyChanged(nameof(ShowAddress));
        }
    }

    public string IPAddress
    {
        get => _ipAddress;
        set
        {
            SetProperty(ref _ipAddress, value);
            RaisePropertyChanged(nameof(ShowAddress));
        }
    }

    /// <summary>
    /// This is true only when there is no domain but there is an IP address. For example, Domain ""
    /// with a non-empty IPAddress gives true, while any non-empty Domain gives false whatever the
    /// address is.
    /// </summary>
    public bool ShowAddress => string.IsNullOrEmpty(Domain) && !string.IsNullOrEmpty(IPAddress);

    public string Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }

    public string ProcessPath
    {
        get => _processPath;
        set
        {
            // App reads ProcessPath, FileName and FriendlyName, so each of those setters re-raises
            // App.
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
            // FriendlyName feeds both App and DefaultBrowserName, so both are re-raised here.
            RaisePropertyChanged(nameof(DefaultBrowserName));
        }
    }

    public bool IsDefaultBrowser
    {
        get => _isDefaultBrowser;
        set
        {
            // IsDefaultBrowser raises App and DefaultBrowserName as well, so bindings to those two
            // are re-read whenever it changes.
            SetProperty(ref _isDefaultBrowser, value);
            RaisePropertyChanged(nameof(App));
            RaisePropertyChanged(nameof(DefaultBrowserName));
        }
    }

    /// <summary>
    /// With an empty FriendlyName this shows ProcessPath; otherwise it shows FileName. For example,
    /// FriendlyName "" gives the full path, while FriendlyName "Browser" gives the file name.
    /// </summary>
    public string App => string.IsNullOrEmpty(FriendlyName) ? ProcessPath : FileName;

    /// <summary>
    /// This falls back to ProcessPath when there is no friendly name; otherwise it shows the
    /// friendly name itself.
    /// </summary>
    public string DefaultBrowserName => string.IsNullOrEmpty(FriendlyName) ? ProcessPath : FriendlyName;

    /// <summary>
    /// This is true only when the premium license state is trial and the privacy license state is
    /// anything other than trial.
    /// </summary>
    public bool IsTrial =>
        _licenseService.LicenseStatePremium == _LicenseStateEnum.LICENSE_STATE_TRIAL &&
        _licenseService.LicenseStatePrivacy != _LicenseStateEnum.LICENSE_STATE_TRIAL;

    /// <summary>
    /// There is no cache here: every read calls the trial service again.
    /// </summary>
    public string TrialExpirationText => _trialService.GetNotificationTrialExpirationString();

    public IOSFacilities OsFacilities => _osFacilities;

    /// <summary>
    /// Run this before the view is used, since it fills every displayed value. Body and Header take
    /// whatever GetValue returns, while the other strings fall back to string.Empty when the value
    /// is null.
    /// </summary>
    public void OnNotify(NavigationParameters parameters)
    {
        Body = parameters.GetValue<string>("body");
        Header = parameters.GetValue<string>("header");
        ButtonTextPrimary = parameters.GetValue<string>("buttonTextPrimary") ??
                            string.Empty;
        ButtonTextSecondary = parameters.GetValue<string>("buttonTextSecondary") ?? string.Empty;
        ButtonTextTertiary = parameters.GetValue<string>("buttonTextTertiary") ?? string.Empty;
        Domain = parameters.GetValue<string>("domain") ?? string.Empty;
        IPAddress = parameters.GetValue<string>("ipAddress") ?? string.Empty;
        Type = parameters.GetValue<string>("type") ?? string.Empty;
        ProcessPath = parameters.GetValue<string>("processPath") ?? string.Empty;
        FileName = parameters.GetValue<string>("fileName") ?? string.Empty;
        FriendlyName = parameters.GetValue<string>("friendlyName") ?? string.Empty;
        IsDefaultBrowser = parameters.GetValue<bool>("isDefaultBrowser");
        // Each button is enabled only when its text is non-empty. OnNotify only ever sets these
        // flags to true and never clears them or the stored actions.
        if (!string.IsNullOrEmpty(ButtonTextPrimary))
        {
            ShowPrimaryButton = true;
            _buttonActionPrimary = parameters.GetValue<Action>("buttonActionPrimary");
            _buttonNamePrimary =
                parameters.GetValue<string>("buttonNamePrimary");
        }

        if (!string.IsNullOrEmpty(ButtonTextSecondary))
        {
            ShowSecondaryButton = true;
            _buttonActionSecondary = parameters.GetValue<Action>("buttonActionSecondary");
            _buttonNameSecondary =
                parameters.GetValue<string>("buttonNameSecondary");
        }

        if (!string.IsNullOrEmpty(ButtonTextTertiary))
        {
            ShowTertiaryButton = true;
            _buttonActionTertiary = parameters.GetValue<Action>("buttonActionTertiary");
            _buttonNameTertiary =
                parameters.GetValue<string>("buttonNameTertiary");
        }
    }

    /// <summary>
    /// This only writes the notification details to the log. It does not call the tray service or
    /// set ClosedByUserInteraction.
    /// </summary>
    private void AutoDismissed()
    {
        _logger.LogInformation(
            $"Website Blocked Notification auto dismissed. Details Domain: {Domain} Ip Address: {IPAddress} Type: {Type} File: {ProcessPath} FriendlyName: {FriendlyName}"
        );
    }

    private void CloseClicked()
    {
        // The flag is set before the service closes the notification, so anything that reads it
        // during the close already sees true.
        ClosedByUserInteraction = true;
        _customTrayNotificationService.CloseCurrentNotification(
            "close_clicked",
            string.Empty
        );
    }

    /// <summary>
    /// The close reason "cta1_clicked" and the button's name are sent to the service first, and the
    /// caller's action runs afterwards. A null action is skipped.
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

    /// <summary>
    /// This follows the same order as the primary button, with "cta2_clicked" and the secondary
    /// button's name and action.
    /// </summary>
    private void SecondaryButtonClicked()
    {
        ClosedByUserInteraction = true;
        _customTrayNotificationService.CloseCurrentNotification(
            "cta2_clicked",
            _buttonNameSecondary
        );
        _buttonActionSecondary?.Invoke();
    }

    /// <summary>
    /// This follows the same order as the primary button, with "cta3_clicked" and the tertiary
    /// button's name and action.
    /// </summary>
    private void TertiaryButtonClicked()
    {
        ClosedByUserInteraction = true;
        _customTrayNotificationService.CloseCurrentNotification(
            "cta3_clicked",
            _buttonNameTertiary
        );
        _buttonActionTertiary?.Invoke();
    }

    /// <summary>
    /// The automationId passed by the view becomes the suffix of the analytics Source, for example
    /// "notificationRTPBlocked.X" for an id of "X".
    /// </summary>
    private void ExecuteComparePlansCommand(string automationId)
    {
        var cartUrlString = _cartUrlService.BuildBuyAppUrl(
            "renrobex-rtp-notification",
            null
        );
        // new Uri throws if the built string is not a valid absolute URI. The analytics event is
        // recorded after this line, so it is not added in that case.
        _osFacilities.OpenUrl(new Uri(cartUrlString));
        _amplitudeService.AddEvent(
            "Launch Cart",
            new AmplitudeEventProperties
            {
                Source = $"notificationRTPBlocked.{automationId}",
                Url = cartUrlString
            }
        );
    }
}
