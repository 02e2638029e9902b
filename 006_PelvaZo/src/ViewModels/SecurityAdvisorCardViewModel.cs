/*
 * Drives the Security Advisor status card by picking a card state and exposing the current and
 * previous score for binding. The state comes from scan history, a trial-ended flag, whether the
 * advisor was opened, the score service's state, the protection layer status and a premium
 * recommendation setting. OnNavigatedTo subscribes to aggregator events and service events, then
 * computes the state and loads the score. OnNavigatedFrom detaches the same handlers and disposes
 * the subscription tokens, so the two methods must be changed in pairs. Score writes go through
 * the synchronization context captured at construction, and the commands publish modal events
 * instead of navigating themselves.
 */
namespace PelvaZo.ViewModels
{
    using PelvaZo.Core;
    using PelvaZo.Core.Interfaces;
    using PelvaZo.Core.SecurityAdvisorEnums;
    using PelvaZo.Enums;
    using PelvaZo.Events;
    using PelvaZo.Extensions;
    using PelvaZo.Services;
    using PelvaZo.Services.Dto;
    using PelvaZo.Services.Enums;
    using PelvaZo.Services.Interfaces;
    using PelvaZo.Services.SecurityAdvisor;
    using Draberia.Protection.Interop;
    using Microsoft.Extensions.Logging;
    using Prism.Commands;
    using Prism.Events;
    using Prism.Mvvm;
    using Prism.Regions;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using static PelvaZo.Enums.Enums;

    /// <summary>
    /// View model for the main (status) card in Security Advisor.
    /// This view model is responsible for card's navigation (view details button)
    /// </summary>
    public class SecurityAdvisorCardViewModel(
        IEventAggregator eventAggregator,
        ILicenseService licenseService,
        ISecurityAdvisorService securityAdvisorService,
        ITrustedAdvisorScoreService trustedAdvisorScoreService,
        IRegionManager regionManager,
        IPoliciesService policiesService,
        IScannerController scannerController,
        IOSFacilities osFacilities,
        ICymeTro cymeTro,
        ITrustedAdvisorUpgradeExperienceService trustedAdvisorUpgradeExperienceService) : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator = eventAggregator;
        private readonly ILicenseService _licenseService = licenseService;
        private readonly ISecurityAdvisorService _securityAdvisorService = securityAdvisorService;
        private readonly ITrustedAdvisorScoreService _trustedAdvisorScoreService = trustedAdvisorScoreService;
        private readonly IRegionManager _regionManager = regionManager;
        private readonly IScannerController _scannerController = scannerController;
        private readonly ICymeTro _cymeTro = cymeTro;
        private readonly ITrustedAdvisorUpgradeExperienceService _trustedAdvisorUpgradeExperienceService = trustedAdvisorUpgradeExperienceService;
        /// <summary>
        /// Captured once, when the view model is constructed; UpdateScore runs every score property
        /// write through this context.
        /// </summary>
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;
        private DelegateCommand<string> _viewDetailsCommand;
        private DelegateCommand<string> _checkItOutCommand;
        /// <summary>
        /// Subscription tokens from the event aggregator; null until the first OnNavigatedTo, which
        /// replaces it with a new list each time.
        /// </summary>
        private List<IDisposable>? _disposables;
        private int _score;
        private int _previousScore;
        private TrustedAdvisorCardState _cardState;

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation request to the card.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The tokens are kept so OnNavigatedFrom can dispose them; a scan state or phase
            // change ignores its payload and just recomputes the card state.
            _disposables =
            [
                _eventAggregator.GetEvent<MainWindowActivated>().Subscribe(OnMainWindowActivated),
                _eventAggregator.GetEvent<ScanStateOrPhaseChangedEvent>().Subscribe(_ => UpdateCardState())
            ];
            _trustedAdvisorUpgradeExperienceService.ProtectionLayersStatusChanging += OnProtectionLayerStatusChanging;
            _trustedAdvisorScoreService.ScoreUpdated += OnScoreUpdated;
            _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
            _cymeTro.SettingsChanged += OnCymeTroChanged;
            // Computing the state now lets the card show current conditions without waiting for
            // the first event.
            UpdateCardState();
            // Load the score in this moment
            UpdateScore(_trustedAdvisorScoreService.Score);
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _trustedAdvisorScoreService.ScoreUpdated -= OnScoreUpdated;
            _licenseService.LicenseStatePremiumChanged -= OnLicenseStatePremiumChanged;
            _cymeTro.SettingsChanged -= OnCymeTroChanged;
            _trustedAdvisorUpgradeExperienceService.ProtectionLayersStatusChanging -= OnProtectionLayerStatusChanging;
            // Each token is disposed and the list emptied, so no aggregator callback reaches this
            // instance after leaving.
            _disposables!.ForEach(x => x?.Dispose());
            _disposables!.Clear();
        }

        /// <summary>
        /// Created lazily on first access by the binding and reused after that.
        /// </summary>
        public DelegateCommand<string> ViewDetailsCommand =>
            _viewDetailsCommand ?? (_viewDetailsCommand = new DelegateCommand<string>(ExecuteViewDetailsCommand));

        public DelegateCommand<string> CheckItOutCommand =>
            _checkItOutCommand ?? (_checkItOutCommand = new DelegateCommand<string>(OpenThisPcTab));

        /// <summary>
        /// True once the scanner reports any last scan time; until then UpdateCardState keeps the
        /// card in the None state.
        /// </summary>
        public bool HasFirstScan => _scannerController.GetLastScanTime() != null;

        /// <summary>
        /// Evaluated once at construction, so animation stays off for the lifetime of the view
        /// model when the system runs in safe mode.
        /// </summary>
        public bool RunAnimation { get; } = !osFacilities.IsSafeMode();

        public bool IsLicensed => _licenseService.HasPremiumFeatures;

        public int Score
        {
            get => _score;
            set
            {
                // UpdateLastSeenScore runs even when SetProperty finds the value unchanged, and
                // the next UpdateScore reads it back as PreviousScore.
                SetProperty(ref _score, value);
                _trustedAdvisorScoreService.UpdateLastSeenScore(value);
            }
        }

        public int PreviousScore
        {
            get => _previousScore;
            set => SetProperty(ref _previousScore, value);
        }

        public IPoliciesService PoliciesService { get; } = policiesService;

        public TrustedAdvisorCardState CardState
        {
            get => _cardState;
            set => SetProperty(ref _cardState, value);
        }

        /// <summary>
        /// True whenever TrustedAdvisorTrialEndedConfirmed is false in the settings model, which is
        /// read again on every access.
        /// </summary>
        private bool TrialEnded => !_cymeTro.GetModel<SecurityAdvisorSettings>().TrustedAdvisorTrialEndedConfirmed;

        private bool TrustedAdvisorOpened => _cymeTro.GetModel<SecurityAdvisorSettings>().TrustedAdvisorOpened;

        /// <summary>
        /// Does nothing while no scan has happened (None state). If TrialEnded is true, the
        /// trial-ended modal opens with the automation id as source. Otherwise the advisor opens
        /// with no id, so its source is plain "cardTrustedAdvisor".
        /// </summary>
        private void ExecuteViewDetailsCommand(string automationId)
        {
            if (CardState == TrustedAdvisorCardState.None)
            {
                return;
            }

            if (TrialEnded)
            {
                OpenTrialEndedModal($"cardTrustedAdvisor.{automationId}");
                return;
            }

            OpenThisPcTab();
        }

        private void OpenThisPcTab(string automationId = "")
        {
            // For example, an empty or null id gives "cardTrustedAdvisor", and "btn" gives
            // "cardTrustedAdvisor.btn".
            string amplitudeSource =
                string.IsNullOrEmpty(automationId)
                    ? "cardTrustedAdvisor"
                    : $"cardTrustedAdvisor.{automationId}";

            _eventAggregator
                .GetEvent<DisplayPrimaryModalEvent>()
                .Publish(PrimaryModalType.SecurityAdvisor, new NavigationParameters
                {
                    { "navigationSource", amplitudeSource }
                });
        }

        /// <summary>
        /// Handles main window activation event.
        /// </summary>
        private void OnMainWindowActivated()
        {
            // On-demand states are refreshed only while the details region is registered with the
            // region manager.
            if (_regionManager.Regions.ContainsRegionWithName("SecurityAdvisorDetailsRegion"))
            {
                _securityAdvisorService.UpdateOnDemandStates();
            }
        }

        /// <summary>
        /// Updates the previous and current score on the captured synchronization context
        /// </summary>
        /// <param name="score">Current score</param>
        private void UpdateScore(int score)
        {
            // Send runs the delegate synchronously, so the caller waits until both properties are
            // set. PreviousScore must be read before Score is assigned, because the Score setter
            // overwrites the last seen score. For example, last seen 70 and new 85 give
            // PreviousScore 70, Score 85, and a last seen score of 85.
            _synchronizationContext.Send(_ =>
            {
                PreviousScore = _trustedAdvisorScoreService.LastSeenScore;
                Score = score;
            }, null);
        }

        private void OnScoreUpdated(int score)
        {
            UpdateScore(score);
            // A new score can come with a new service state, so the card state is recomputed too.
            UpdateCardState();
        }

        /// <summary>
        /// Only raises notification; IsLicensed reads the license service on each get.
        /// </summary>
        private void OnLicenseStatePremiumChanged(_LicenseStateEnum _) => RaisePropertyChanged(nameof(IsLicensed));

        /// <summary>
        /// Handles the MB Settings change.
        /// </summary>
        private void OnCymeTroChanged(ICymeTroModel _, SettingId id)
        {
            // Only a change to SecurityAdvisorLocalSettings recomputes the state; every other
            // setting id is ignored.
            switch (id)
            {
                case SettingId.SecurityAdvisorLocalSettings:
                    UpdateCardState();
                    break;
            }
        }

        private void OpenTrialEndedModal(string amplitudeSource = "")
        {
            _eventAggregator
                .GetEvent<DisplaySecondaryModalEvent>()
                .Publish(SecondaryModalType.PlusTrialEnded, new NavigationParameters
                {
                    { "navigationSource", amplitudeSource }
                });
        }

        /// <summary>
        /// Checks run in order of precedence: None without a scan, then TrialEnded, then the opened
        /// or not-opened mapping, and then two overrides where the last one that matches wins. For
        /// example, a premium license with the recommendations flag and disabled layers ends as
        /// Mb5UpdateRecommendations. CardState can be assigned more than once in a single call.
        /// </summary>
        private void UpdateCardState()
        {
            if (!HasFirstScan)
            {
                CardState = TrustedAdvisorCardState.None;
                return;
            }

            if (TrialEnded)
            {
                CardState = TrustedAdvisorCardState.TrialEnded;
                return;
            }

            // After the advisor has been opened, finished results map to Opened and every other
            // state maps to OpenedAndScanning. Before it has been opened, only NoIssuesFound maps
            // to Clean, and everything else maps to NotOpened.
            CardState = TrustedAdvisorOpened
                ? _trustedAdvisorScoreService.State switch
                {
                    TrustedAdvisorState.NotAvailable or TrustedAdvisorState.NoIssuesFound or TrustedAdvisorState.IssuesFound => TrustedAdvisorCardState.Opened,
                    TrustedAdvisorState.Scanning or TrustedAdvisorState.Loading or TrustedAdvisorState.Waiting => TrustedAdvisorCardState.OpenedAndScanning,
                    _ => TrustedAdvisorCardState.OpenedAndScanning
                }
                : _trustedAdvisorScoreService.State switch
                {
                    TrustedAdvisorState.NoIssuesFound => TrustedAdvisorCardState.Clean,
                    TrustedAdvisorState.NotAvailable or TrustedAdvisorState.IssuesFound => TrustedAdvisorCardState.NotOpened,
                    _ => TrustedAdvisorCardState.NotOpened
                };

            if (_trustedAdvisorUpgradeExperienceService.ProtectionLayersStatus == ProtectionLayersStatus.Disabled) CardState = TrustedAdvisorCardState.ProtectionLayersDisabled;

            if (_licenseService.HasPremiumFeatures && _cymeTro.GetModel<SecurityAdvisorSettings>().ShowRecommendationsForUpgradeExperience)
                CardState = TrustedAdvisorCardState.Mb5UpdateRecommendations;
        }

        /// <summary>
        /// Ignores the passed status and recomputes from the service's ProtectionLayersStatus.
        /// </summary>
        private void OnProtectionLayerStatusChanging(ProtectionLayersStatus status) => UpdateCardState();
    }
}
