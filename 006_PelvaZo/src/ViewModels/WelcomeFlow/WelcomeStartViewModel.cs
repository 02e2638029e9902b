/*
 * View model for the first page of the welcome flow, which chooses between a plain welcome and an
 * activation variant and routes the user onward. OnNavigatedTo reads the PopUpActivationStart
 * customizations, sets the two bound visibility flags and logs a show event to the analytics
 * service. Get started logs a close event. It then either opens the affiliate modal and closes the
 * welcome region, or moves to the email collection page. Activate now opens the license activation
 * modal. Navigation sources passed onward are built as the telemetry root plus the automation id
 * supplied by the view.
 */
using System.Windows;
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Navigation;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels.WelcomeFlow;

public class WelcomeStartViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IAmplitudeService _amplitudeService;
    private readonly ICustomizationService _customizationService;
    private readonly IWelcomeNavigator _welcomeNavigator;
    private bool _showActivationWelcome;
    private bool _hideActivateSubscription;
    private DelegateCommand<string>? _getStartedCommand;
    private DelegateCommand<string>? _activateNowCommand;

    /// <summary>
    /// Prefix for navigation sources; an automation id "BtnStart" yields
    /// "flowWelcome.pageWelcome.BtnStart".
    /// </summary>
    private readonly string _rootTelemetry = "flowWelcome.pageWelcome";

    public WelcomeStartViewModel(
        IEventAggregator eventAggregator, 
        IAmplitudeService amplitudeService,
        ICustomizationService customizationService,
        IWelcomeNavigator welcomeNavigator)
    {
        _eventAggregator = eventAggregator;
        _amplitudeService = amplitudeService;
        _customizationService = customizationService;
        _welcomeNavigator = welcomeNavigator;
    }

    /// <summary>
    /// Each command is built on first read and cached through ??=, so bindings always see the same
    /// instance; its string parameter is the automation id of the clicked control.
    /// </summary>
    public DelegateCommand<string> ActivateNowCommand => _activateNowCommand
        ??= new DelegateCommand<string>(OnActivateNowCommand);

    public DelegateCommand<string> GetStartedCommand => _getStartedCommand
        ??= new DelegateCommand<string>(OnGetStartedCommand);

    /// <summary>
    /// False tells the Prism region to drop this view when it is deactivated, so a later visit gets
    /// a new instance and a fresh OnNavigatedTo.
    /// </summary>
    public bool KeepAlive => false;

    public void OnNavigatedTo(NavigationContext navigationContext) 
    {
        var customizations = _customizationService.GetCustomizations(CustomizableModule.PopUpActivationStart);
        // Hide wins: when both hide and show customizations are present, ShowActivationWelcome
        // ends up false.
        HideActivateSubscription = customizations.Contains(CustomizationType.HidePopUpActivationStart);
        ShowActivationWelcome = !HideActivateSubscription &&
                                customizations.Contains(CustomizationType.ShowPopUpActivationStart);

        // The event name is the same in both branches; only the activation variant adds content
        // properties.
        if (ShowActivationWelcome)
        {
            _amplitudeService.AddEvent("Show WelcomePage",
                new AmplitudeEventProperties { Content = "activationWelcome" });
        }
        else
        {
            _amplitudeService.AddEvent("Show WelcomePage", null);
        }
    }

    /// <summary>
    /// Returning true lets Prism reuse an existing instance for any navigation request to this
    /// view.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }


    public bool ShowActivationWelcome
    {
        get => _showActivationWelcome;
        set => SetProperty(ref _showActivationWelcome, value);
    }

    public bool HideActivateSubscription
    {
        get => _hideActivateSubscription;
        set => SetProperty(ref _hideActivateSubscription, value);
    }

    private void OnGetStartedCommand(string automationId)
    {
        _amplitudeService.AddEvent("Close WelcomePage",
            new AmplitudeEventProperties { Source = automationId });

        // Affiliate customization
        if (_customizationService.GetCustomizations(CustomizableModule.WelcomeFlowOfferAffiliate)
            .Contains(CustomizationType.WelcomeFlowOfferAffiliate))
        {
            // The modal is published before the welcome region is closed, and the return skips the
            // email collection step for affiliates.
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.Affiliate,
                new NavigationParameters { { "isAffiliate", true } });
            _eventAggregator.GetEvent<CloseWelcomeRegionEvent>().Publish(CloseWelcomeNavigationType.Dashboard);
            return;
        }

        // The email collection page receives where it was opened from as its navigationSource
        // parameter.
        _welcomeNavigator.NavigateWelcomePage(WelcomePage.EmailCollection,
            new NavigationParameters { { "navigationSource", $"{_rootTelemetry}.{automationId}" } });
    }

    private void OnActivateNowCommand(string automationId)
    {
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.LicenseActivation,
            new NavigationParameters { { "navigationSource", $"{_rootTelemetry}.{automationId}" } });
    }
}
