/*
 * Backs the notification area on the classic dashboard and, when details are requested, opens the
 * security advisor modal on its "This PC" tab. The constructor subscribes to score updates and
 * premium-license changes. It then runs the score path once with the current score, so later
 * updates follow the same route. IsLicensed is read live from the license service, and the license
 * event only raises its change notification. The details command does not navigate itself; it
 * publishes a primary-modal event that carries navigation parameters.
 */
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

public class ClassicDashboardNotificationAreaViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly ILicenseService _licenseService;
    private readonly ISecurityAdvisorService _securityAdvisorService;
    private readonly ITrustedAdvisorScoreService _trustedAdvisorScoreService;
    private DelegateCommand<string> _viewDetailsCommand;
    private ProtectionState _state;

    public ClassicDashboardNotificationAreaViewModel(
        IEventAggregator eventAggregator,
        ILicenseService licenseService,
        ISecurityAdvisorService securityAdvisorService,
        ITrustedAdvisorScoreService trustedAdvisorScoreService)
    {
        _eventAggregator = eventAggregator;
        _licenseService = licenseService;
        _securityAdvisorService = securityAdvisorService;
        _trustedAdvisorScoreService = trustedAdvisorScoreService;
        _trustedAdvisorScoreService.ScoreUpdated += Init;
        // The event argument is discarded because IsLicensed re-reads the service on every access;
        // raising the notification is enough for bindings to refresh.
        _licenseService.LicenseStatePremiumChanged += _ => RaisePropertyChanged(nameof(IsLicensed));
        // Seeds the state from the score already held by the service instead of waiting for the
        // first ScoreUpdated.
        Init(_trustedAdvisorScoreService.Score);
    }

    /// <summary>
    /// True keeps this instance in the region when it is deactivated, so the subscriptions made in
    /// the constructor stay with one long-lived object.
    /// </summary>
    public bool KeepAlive => true;
    public bool IsNavigationTarget(NavigationContext navigationContext) => true;
    public void OnNavigatedTo(NavigationContext navigationContext) { }
    public void OnNavigatedFrom(NavigationContext navigationContext) { }
    public bool IsLicensed => _licenseService.HasPremiumFeatures;
    
    public ProtectionState State
    {
        get => _state;
        // SetProperty raises PropertyChanged only when the new value differs from the stored one.
        set => SetProperty(ref _state, value);
    }

    /// <summary>
    /// Built on first access and cached by ??=, so every binding shares one command instance.
    /// </summary>
    public DelegateCommand<string> ViewDetailsCommand => _viewDetailsCommand ??= new DelegateCommand<string>(
        ExecuteViewDetailsCommand);

    private void Init(int score)
    {
        SetProperties(score);
    }

    private void SetProperties(int score)
    {
    }

    private void ExecuteViewDetailsCommand(string automationId)
    {
        OpenThisPcTab();
    }

    private void OpenThisPcTab()
    {
        // "tab" selects which advisor tab opens, and "source" tags the request as coming from this
        // card.
        var navParams = new NavigationParameters
        {
            { "tab", SecurityAdvisorTab.ThisPc },
            { "source", "TrustedAdvisorCard" }
        };

        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>()
            .Publish(PrimaryModalType.SecurityAdvisor, navParams);
    }
}
