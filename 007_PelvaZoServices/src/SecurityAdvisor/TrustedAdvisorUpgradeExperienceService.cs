/*
 * Watches license-state and security-score changes to decide when to show upgrade-experience
 * recommendations after a downgrade. The constructor subscribes to both events and seeds a
 * per-state score table. StartMonitoringProtectionLayers subscribes to four protection layers and
 * marks the status as changing. Once no layer is enabling, disabling or updating, those
 * subscriptions are dropped and the previous license state's last score is compared with the
 * current state's score. A drop turns the recommendation setting on and records an analytics
 * event, and losing premium features turns the setting off.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using System.Collections.Concurrent;

namespace PelvaZo.Services.SecurityAdvisor
{
    public partial class TrustedAdvisorUpgradeExperienceService : ITrustedAdvisorUpgradeExperienceService
    {
        private readonly ILicenseService _licenseService;
        private readonly IMWACService _mwacService;
        private readonly IRTPService _rtpService;
        private readonly IARWService _arwService;
        private readonly IAEService _aeService;
        private readonly ITrustedAdvisorScoreService _scoreService;
        private readonly ICymeTro _cymeTro;
        private readonly IAmplitudeService _amplitudeService;
        private ProtectionLayersStatus _protectionLayerStatus;
        /// <summary>
        /// Holds the latest score seen for each license state, so a score from before a license
        /// change is still there for the later comparison.
        /// </summary>
        private readonly ConcurrentDictionary<_LicenseStateEnum, int> _scoreTracker = new ConcurrentDictionary<_LicenseStateEnum, int>();
        /// <summary>
        /// Previous and current states both start as the initial state, so no drop can be found
        /// until a license change moves them apart.
        /// </summary>
        private _LicenseStateEnum _previousState;
        private _LicenseStateEnum _currentState;

        public TrustedAdvisorUpgradeExperienceService(ILicenseService licenseService, IMWACService mwacService, IRTPService rtpService,
            IARWService arwService, IAEService aeService, ITrustedAdvisorScoreService scoreService, ICymeTro cymeTro, IAmplitudeService amplitudeService)
        {
            _licenseService = licenseService;
            _mwacService = mwacService;
            _rtpService = rtpService;
            _arwService = arwService;
            _aeService = aeService;
            _scoreService = scoreService;
            _cymeTro = cymeTro;
            _amplitudeService = amplitudeService;

            _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
            _scoreService.ScoreUpdated += OnScoreUpdated;
            _scoreTracker.TryAdd(_licenseService.LicenseStatePremium, _scoreService.Score);
            _previousState = _licenseService.LicenseStatePremium;
            _currentState = _licenseService.LicenseStatePremium;
        }

        public event Action<ProtectionLayersStatus> ProtectionLayersStatusChanging;

        public ProtectionLayersStatus ProtectionLayersStatus
        {
            get => _protectionLayerStatus;
            private set
            {
                _protectionLayerStatus = value;
                // Raised on every assignment, even when the value is the same as before.
                ProtectionLayersStatusChanging?.Invoke(value);
            }
        }

        public void StartMonitoringProtectionLayers()
        {
            // Set to Changing before subscribing, so listeners see a changing status right away.
            ProtectionLayersStatus = ProtectionLayersStatus.Changing;
            _mwacService.ProtectionStatusChanged += OnProtectionStatusChanged<_MwacStatus>;
            _rtpService.ProtectionStatusChanged += OnProtectionStatusChanged<_RTPStatus>;
            _arwService.ProtectionStatusChanged += OnProtectionStatusChanged<_ArwStatus>;
            _aeService.ProtectionStatusChanged += OnProtectionStatusChanged<_AeStatus>;
        }

        private void OnScoreUpdated(int newScore)
        {
            // We always update the score tracker with the new score for the current licensing state.
            // This is because we need to explicitly have the latest score for downgrade/upgrade.
            _scoreTracker.AddOrUpdate(_licenseService.LicenseStatePremium, _ => newScore, (_, _) => newScore);
        }

        private void OnLicenseStatePremiumChanged(_LicenseStateEnum newState)
        {
            // Order matters: the old current state must be copied into previous before it is
            // overwritten, or both would hold the new state and the downgrade check could never
            // fire.
            _previousState = _currentState;
            _currentState = newState;
            // Stores the score present at the moment of the change under the new state; later
            // ScoreUpdated events replace it.
            _scoreTracker.AddOrUpdate(newState, _ => _scoreService.Score, (_, _) => _scoreService.Score);
            if (!_licenseService.HasPremiumFeatures)
            {
                // We should hide this options for users that lost their license
                _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(x => x.ShowRecommendationsForUpgradeExperience = false);
            }
        }

        private void OnProtectionLayersStatusChanging(_MwacStatus mwacStatus, _RTPStatus rtpStatus, _ArwStatus arwStatus, _AeStatus aeStatus)
        {
            // A layer counts as in transition only in its enabling, disabling or updating states;
            // any other status counts as settled.
            var mwacIsChanging   = mwacStatus is _MwacStatus.MWAC_EnablingInProgress or _MwacStatus.MWAC_Disabling or _MwacStatus.MWAC_Updating;
            var rtpIsChanging    = rtpStatus is _RTPStatus.RTP_EnablingInProgress or _RTPStatus.RTP_Disabling or _RTPStatus.RTP_Updating;
            var arwIsChanging    = arwStatus is _ArwStatus.Arw_EnablingInProgress or _ArwStatus.Arw_Disabling or _ArwStatus.Arw_Updating;
            var aeIsChanging     = aeStatus  is _AeStatus  .Ae_EnablingInProgress or _AeStatus  .Ae_Disabling or _AeStatus  .Ae_Updating;

            if (mwacIsChanging || rtpIsChanging || arwIsChanging || aeIsChanging)
            {
                ProtectionLayersStatus = ProtectionLayersStatus.Changing;
            }
            else
            {
                // These removals match the subscriptions made in StartMonitoringProtectionLayers,
                // so monitoring ends after the first report in which every layer has settled.
                _mwacService.ProtectionStatusChanged -= OnProtectionStatusChanged<_MwacStatus>;
                _rtpService.ProtectionStatusChanged -= OnProtectionStatusChanged<_RTPStatus>;
                _arwService.ProtectionStatusChanged -= OnProtectionStatusChanged<_ArwStatus>;
                _aeService.ProtectionStatusChanged -= OnProtectionStatusChanged<_AeStatus>;

                // Downgrade experience
                if (_scoreTracker.TryGetValue(_previousState, out var previousScore) &&
                    _scoreTracker.TryGetValue(_currentState, out var currentScore) &&
                    previousScore > currentScore)
                {
                    _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(x => x.ShowRecommendationsForUpgradeExperience = true);
                    _amplitudeService.AddEvent("Start NewRecommendations");
                }
                // Changed is published last, so listeners react after the downgrade decision has
                // been stored.
                ProtectionLayersStatus = ProtectionLayersStatus.Changed;
            }
        } 
    }
}
