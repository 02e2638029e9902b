/*
 * A Prism view model for an in-app dialog that promotes paid real-time protection. When the dialog
 * is navigated to, it logs a show event and builds the list of benefits it displays. Close and
 * continue-with-free behave the same: each logs a close event and publishes
 * CloseSecondaryModalEvent. Buy-now opens the cart URL in the browser and logs it, but leaves the
 * dialog open.
 */
using System.Collections.ObjectModel;
using System.Windows;

using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;

using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class RTPProtectionViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IAmplitudeService _amplitudeService;
    private readonly ICartUrlService _cartUrlService;
    private readonly IOSFacilities _osFacilities;
    private DelegateCommand<string>? _closeCommand;
    private DelegateCommand<string>? _continueWithFreeCommand;
    private DelegateCommand<string>? _buyNowCommand;

    /// <summary>
    /// Used as Content in the show and close events, and as the Source prefix for the cart event:
    /// an automationId of "x" gives the Source "dialogRTPProtection.x".
    /// </summary>
    private readonly string _rootTelemetry = "dialogRTPProtection";

    private ObservableCollection<TrialBenefits> _benefits = [];

    public RTPProtectionViewModel(
        IEventAggregator eventAggregator,
        IAmplitudeService amplitudeService,
        ICartUrlService cartUrlService,
        IOSFacilities osFacilities)
    {
        _eventAggregator = eventAggregator;
        _amplitudeService = amplitudeService;
        _cartUrlService = cartUrlService;
        _osFacilities = osFacilities;
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
        {
            Content = _rootTelemetry
        });
        // A new collection replaces the old one rather than being changed in place, so SetProperty
        // raises a change notification and the view rebinds.
        Benefits = new ObservableCollection<TrialBenefits>(GetBenefits());
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    /// <summary>
    /// False makes the region remove this view when it is navigated away from, so each showing gets
    /// a fresh instance and a new show event.
    /// </summary>
    public bool KeepAlive => false;

    /// <summary>
    /// Created once on first access and then reused; the string parameter is the automation id that
    /// the view passes in and that is logged as the source.
    /// </summary>
    public DelegateCommand<string> CloseCommand =>
        _closeCommand ?? (_closeCommand = new DelegateCommand<string>(ExecuteCloseCommand));

    public DelegateCommand<string> ContinueWithFreeCommand =>
        _continueWithFreeCommand ?? (_continueWithFreeCommand = new DelegateCommand<string>(ExecuteContinueWithFreeCommand));

    public DelegateCommand<string> BuyNowCommand =>
        _buyNowCommand ?? (_buyNowCommand = new DelegateCommand<string>(ExecuteBuyNowCommand));

    public ObservableCollection<TrialBenefits> Benefits
    {
        get => _benefits;
        set => SetProperty(ref _benefits, value);
    }

    private void ExecuteCloseCommand(string automationId)
    {
        CloseDialogAndNavigate(automationId);
    }

    private void ExecuteContinueWithFreeCommand(string automationId)
    {
        // Shares its whole path with close; the two differ only in the Source value logged.
        CloseDialogAndNavigate(automationId);
    }

    private void ExecuteBuyNowCommand(string automationId)
    {
        var cartUrl = _cartUrlService.BuildBuyAppUrl("mb5-dialog-rtp", null);
        // The Uri constructor throws if the built URL is not a valid absolute URI, and in that
        // case no cart event is logged.
        _osFacilities.OpenUrl(new Uri(cartUrl));
        _amplitudeService.AddEvent("Launch Cart", new AmplitudeEventProperties
        {
            Source = $"{_rootTelemetry}.{automationId}",
            Url = cartUrl
        });
    }

    private void CloseDialogAndNavigate(string automationId)
    {
        _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
        {
            Content = _rootTelemetry,
            Source = automationId
        });
        // Publishes with no payload; the subscribers handle the actual closing.
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }

    private IEnumerable<TrialBenefits> GetBenefits()
    {
        // Only the first benefit is flagged as available in the free tier.
        List<TrialBenefits> lBenefits =
        [
            new TrialBenefits("CleansInfectedDevice", Application.Current.Resources["IconCleanLaptop"], true),
            new TrialBenefits("PreventsNewThreats", Application.Current.Resources["IconHeartbeatShield"]),
            new TrialBenefits("SecurePrivateDocuments", Application.Current.Resources["IconLock"]),
            new TrialBenefits("StopsFakeScamWebsites", Application.Current.Resources["IconGlobeShield"]),
            new TrialBenefits("BlockHackerAccess", Application.Current.Resources["IconDenied"]),
        ];

        return lBenefits;
    }

    public record TrialBenefits(string TranslationKey, object? IconStyle = null, bool AvailableInFree = false)
    {
        /// <summary>
        /// Both values are set once at construction; a with-expression copy that changes
        /// TranslationKey keeps the old Description and AutomationId. For example,
        /// "CleansInfectedDevice" gives "labelCleansInfectedDevice".
        /// </summary>
        public string Description { get; } = TranslationService.GetValue(TranslationKey);
        public string AutomationId { get; } = "label" + TranslationKey;
    }
}
