/*
 * Backs one toast notification window for an Iris message. OnNotify receives the message and
 * template through navigation parameters, and setting the template refreshes every bound header,
 * body, call-to-action and image property. The close button and the three call-to-action buttons
 * each close the current tray notification and report the message id as closed to the target
 * service; the call-to-action buttons first run their matching call to action through the command
 * service. Auto-dismissal only reports the close. OnNotify must run before any command, because
 * the handlers read the stored message.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Iris.Interfaces;
using PelvaZo.Services.Iris.Models.ControlStatementChain;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Linq;

namespace PelvaZo.TrayNotifications.ViewModels;
/// <summary>
/// View model for iris toast notifications
/// </summary>
public class IrisNotificationTemplateViewModel : BindableBase, INotificationAware
{
    //Service for closing iris toast notification windows
    private readonly ICustomTrayNotificationService _customTrayNotificationService;
    private readonly ICymeTro _cymeTro;
    private readonly IEventAggregator _eventAggregator;
    //Service for porting configured commands to UI 
    private readonly IIrisCommandService _irisCommandService;
    private readonly ILogger _logger;
    private readonly IIrisTargetService _irisTargetService;

    #region Commands and propertuies
    private DelegateCommand _closeCommand;
    /// <summary>
    /// Each command is created on first read and cached, so the view binds to the same instance
    /// every time.
    /// </summary>
    public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(CloseClicked));
    public ILoggerFactory LoggerFactory { get; }
    public IIrisAssetsService IrisAssetsService { get; }

    private DelegateCommand _autoDismissedCommand;
    public DelegateCommand AutoDismissedCommand => _autoDismissedCommand ?? (_autoDismissedCommand = new DelegateCommand(AutoDismissed));

    private DelegateCommand _primaryButtonClickedCommand;
    public DelegateCommand PrimaryButtonClickedCommand => _primaryButtonClickedCommand ?? (_primaryButtonClickedCommand = new DelegateCommand(PrimaryButtonClicked));

    private DelegateCommand _secondaryButtonClickedCommand;
    public DelegateCommand SecondaryButtonClickedCommand => _secondaryButtonClickedCommand ?? (_secondaryButtonClickedCommand = new DelegateCommand(SecondaryButtonClicked));

    private DelegateCommand _tertiaryButtonClickedCommand;
    public DelegateCommand TertiaryButtonClickedCommand => _tertiaryButtonClickedCommand ?? (_tertiaryButtonClickedCommand = new DelegateCommand(TertiaryButtonClicked));

    private Template _template;
    private Message _message;
    /// <summary>
    /// Set to true by the close button and by every call-to-action button; auto-dismissal leaves it
    /// false.
    /// </summary>
    private bool _closedByUserInteraction;

    public bool ClosedByUserInteraction
    {
        get => _closedByUserInteraction;
        private set => SetProperty(ref _closedByUserInteraction, value);
    }

    public Template Template
    {
        get => _template;
        private set
        {
            // The computed properties below have no backing fields, so each one is raised here
            // after the template changes. A new property that reads Template needs its own call
            // added here, or the view will not update.
            SetProperty(ref _template, value);
            RaisePropertyChanged(nameof(Header));
            RaisePropertyChanged(nameof(Header1));
            RaisePropertyChanged(nameof(Header2));
            RaisePropertyChanged(nameof(Header3));
            RaisePropertyChanged(nameof(GradientColor));
            RaisePropertyChanged(nameof(Body));
            RaisePropertyChanged(nameof(FirstCta));
            RaisePropertyChanged(nameof(SecondCta));
            RaisePropertyChanged(nameof(ThirdCta));
            RaisePropertyChanged(nameof(ImageUrl));
            RaisePropertyChanged(nameof(ImageAltText));
        }
    }

    /// <summary>
    /// Header takes the first header in list order whatever its Position, while Header1 to Header3
    /// match by Position. For example, headers listed with positions 2 then 1 give Header the
    /// position-2 name.
    /// </summary>
    public string Header => Template?.Headers?.FirstOrDefault()?.Name;
    public string Header1 => Template?.Headers?.FirstOrDefault(x => (x.Position == 1))?.Name;
    public string Header2 => Template?.Headers?.FirstOrDefault(x => (x.Position == 2))?.Name;
    public string Header3 => Template?.Headers?.FirstOrDefault(x => (x.Position == 3))?.Name;
    /// <summary>
    /// The gradient comes only from the header at position 1, not from the first header in the
    /// list.
    /// </summary>
    public string GradientColor => Template?.Headers?.FirstOrDefault(x => (x.Position == 1))?.GradientColor;
    public string Body => Template?.Bodies?.FirstOrDefault()?.Name;
    /// <summary>
    /// Null when no call to action has that position.
    /// </summary>
    public CallToAction FirstCta => Template?.CallsToAction?.FirstOrDefault(x => (x.Position == 1));
    public CallToAction SecondCta => Template?.CallsToAction?.FirstOrDefault(x => (x.Position == 2));
    public CallToAction ThirdCta => Template?.CallsToAction?.FirstOrDefault(x => (x.Position == 3));
    /// <summary>
    /// Falls back to an empty string rather than null when there is no image.
    /// </summary>
    public string ImageAltText => Template?.Images?.FirstOrDefault()?.Alt ?? string.Empty;
    /// <summary>
    /// Reads the theme from application settings on every get. Only "dark", compared ignoring case,
    /// selects DarkUrl; any other theme value selects LightUrl.
    /// </summary>
    public string ImageUrl => Template?.Images?.FirstOrDefault() is not { } image ? string.Empty : string.Equals(_cymeTro.GetModel<Services.Dto.ApplicationSettings>().Theme, "dark", StringComparison.InvariantCultureIgnoreCase) ? image.DarkUrl : image.LightUrl;
    #endregion

    public IrisNotificationTemplateViewModel(ICustomTrayNotificationService customTrayNotificationService, ICymeTro cymeTro, IEventAggregator eventAggregator, IIrisCommandService irisCommandService, ILoggerFactory loggerFactory, IIrisTargetService irisTargetService, IIrisAssetsService irisAssetsService)
    {
        _customTrayNotificationService = customTrayNotificationService;
        _cymeTro = cymeTro;
        _eventAggregator = eventAggregator;
        _irisCommandService = irisCommandService;
        _logger = loggerFactory.CreateLogger<IrisNotificationTemplateViewModel>();
        LoggerFactory = loggerFactory;
        _irisTargetService = irisTargetService;
        IrisAssetsService = irisAssetsService;

        // Theme changes only affect ImageUrl, which OnThemeChanged re-raises.
        _eventAggregator.GetEvent<ThemeChanged>().Subscribe(OnThemeChanged);
    }

    public void OnNotify(NavigationParameters parameters)
    {
        // Missing parameters are logged before the throw; the other failures below throw without
        // logging.
        if (parameters is null)
        {
            _logger.LogError("No navigation parameters have been provided");
            throw new NullReferenceException("No navigation parameters have been provided");
        }
        // The message is written straight into the field, and a missing message stops the method
        // before the template is read.
        if (!parameters.TryGetValue("message", out _message))
            throw new InvalidOperationException("No Iris message has been provided");

        if (!parameters.TryGetValue("template", out Template localTemplate))
            throw new InvalidOperationException("No template has been provided");
        // A template key that is present but null still throws. Assigning Template fires all the
        // dependent property notifications.
        Template = localTemplate ?? throw new NullReferenceException("Provided template is null");
    }

    private void AutoDismissed()
    {
        // Auto-dismissal does not call the tray service to close the window and does not mark user
        // interaction. It only reports the message as closed.
        _logger.LogInformation($"Iris Toast Notification auto dismissed. Details MessageId: {_message.Id}");
        _irisTargetService.ToasterMessageClosed(_message.Id);
    }

    private void CloseClicked()
    {
        ClosedByUserInteraction = true;
        // The reason string records which control closed the window. The call-to-action handlers
        // pass "cta1_clicked" to "cta3_clicked".
        _customTrayNotificationService.CloseCurrentNotification("close_clicked", string.Empty);
        _irisTargetService.ToasterMessageClosed(_message.Id);
    }

    private void PrimaryButtonClicked()
    {
        // The call to action runs before the window closes and the close is reported.
        ExecuteIrisCommandServiceCTA(1);
        _customTrayNotificationService.CloseCurrentNotification("cta1_clicked", string.Empty);
        _irisTargetService.ToasterMessageClosed(_message.Id);
    }

    private void SecondaryButtonClicked()
    {
        ExecuteIrisCommandServiceCTA(2);
        _customTrayNotificationService.CloseCurrentNotification("cta2_clicked", string.Empty);
        _irisTargetService.ToasterMessageClosed(_message.Id);
    }

    private void TertiaryButtonClicked()
    {
        ExecuteIrisCommandServiceCTA(3);
        _customTrayNotificationService.CloseCurrentNotification("cta3_clicked", string.Empty);
        _irisTargetService.ToasterMessageClosed(_message.Id);
    }

    private void OnThemeChanged(Theme theme)
    {
        // Re-raising ImageUrl makes the view re-read it, so the image switches between its dark
        // and light variants.
        RaisePropertyChanged(nameof(ImageUrl));
    }

    private void ExecuteIrisCommandServiceCTA(int position)
    {
        ClosedByUserInteraction = true;
        // Uses the same position lookup as FirstCta to ThirdCta. When no call to action has the
        // position, cta is null and null is passed to Execute.
        var cta = _template.CallsToAction?.FirstOrDefault(x => x.Position == position);
        _irisCommandService.Execute(_message, cta, "mb5-iris-campaign");
    }
}
