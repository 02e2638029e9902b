/*
 * Backs an onboarding dialog that offers premium with three choices: buy, activate a subscription,
 * or defer. Buying builds a cart URL, opens it, and logs a "Launch Cart" telemetry event.
 * Activating and deferring take no direct action; they publish a secondary-modal event so another
 * dialog takes over. Deferring picks between a trial-extension dialog and a cybersecurity-news
 * dialog depending on whether a premium trial is still available. The title switches wording based
 * on customizations.
 */
using System;
using System.Linq;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

public class DraberiaPremiumViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly ILicenseService _licenseService;
    private readonly IOSFacilities _osFacilities;
    private readonly ICartUrlService _cartUrlService;
    private readonly IAmplitudeService _amplitudeService;
    private readonly ICustomizationService _customizationService;
    private DelegateCommand<string> _buyNowCommand;
    private DelegateCommand<string> _activateSubscriptionCommand;
    private DelegateCommand<string> _maybeLaterCommand;
    /// <summary>
    /// Middle segment of the telemetry source string assembled in OnBuyNowCommand.
    /// </summary>
    private readonly string _rootTelemetry = "dialogDraberiaPremium";

    public DraberiaPremiumViewModel(IEventAggregator eventAggregator,ILicenseService licenseService,
        IOSFacilities osFacilities, ICartUrlService cartUrlService, IAmplitudeService amplitudeService, ICustomizationService customizationService)
    {
        _eventAggregator = eventAggregator;
        _licenseService = licenseService;
        _osFacilities = osFacilities;
        _cartUrlService = cartUrlService;
        _amplitudeService = amplitudeService;
        _customizationService = customizationService;
    }
    
    /// <summary>
    /// Each command is created lazily on first access and then cached by ??=.
    /// </summary>
    public DelegateCommand<string> BuyNowCommand => _buyNowCommand ??= new DelegateCommand<string>(OnBuyNowCommand);

    public DelegateCommand<string> ActivateSubscriptionCommand =>
        _activateSubscriptionCommand ??= new DelegateCommand<string>(OnActivateSubscriptionCommand);

    public DelegateCommand<string> MaybeLaterCommand => _maybeLaterCommand ??= new DelegateCommand<string>(OnMaybeLaterCommand);

    /// <summary>
    /// False lets the region discard this instance when it is deactivated, so a fresh one is built
    /// on the next visit.
    /// </summary>
    public bool KeepAlive => false;
    public string Title
    {
        get
        {
            // Evaluated on every read with no change notification, so the title reflects
            // customizations only as of when a binding reads it.
            var customizations = _customizationService.GetCustomizations(CustomizableModule.OptionsUI);
            
            // With branding hidden, the "DraberiaTeams" translation key replaces the default
            // "DraberiaPremium" one.
            if (customizations.Contains(CustomizationType.HideDraberiaBranding))
            {
                return TranslationService.GetValue("DraberiaTeams");
            }
            
            return TranslationService.GetValue("DraberiaPremium");
        }
    }

    public void OnNavigatedTo(NavigationContext navigationContext) { }
    public bool IsNavigationTarget(NavigationContext navigationContext) => true;
    public void OnNavigatedFrom(NavigationContext navigationContext) { }

    private void OnBuyNowCommand(string automationId)
    {
        // If the built string is not a valid absolute URI, the Uri constructor throws before the
        // browser opens or any telemetry is logged.
        var cartUrl = _cartUrlService.BuildBuyAppUrl("mb5-onboarding");
        _osFacilities.OpenUrl(new Uri(cartUrl));
        // automationId only shapes the telemetry source, e.g.
        // "OnboardingWizard.dialogDraberiaPremium.<automationId>".
        var eventProperties = new AmplitudeEventProperties()
        {
            Source = $"OnboardingWizard.{_rootTelemetry}.{automationId}",
            Url = cartUrl
        };
        
        // Telemetry is sent after the URL is opened, with the same URL recorded in the event.
        _amplitudeService.AddEvent("Launch Cart", eventProperties);
    }

    private void OnActivateSubscriptionCommand(string automationId)
    {
        // Publishes only the modal type, with no navigation parameters.
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ActivateSubscription);
    }

    private void OnMaybeLaterCommand(string automationId)
    {
        // The trial-extension dialog is offered only while a premium trial is still available.
        if (_licenseService.PremiumTrialAvailable)
        {
            // Tells the trial-extension dialog that it was reached from the onboarding wizard.
            var navParams = new NavigationParameters { { "navigationSource", "OnboardingWizard" } };
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.TrialExtension, navParams);
        }
        else
        {
            // With no trial left, deferring leads to the cybersecurity-news dialog instead.
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.HearLatestCybersecurity);
        }
    }
}
