/*
 * Reports changes in license seat usage to the analytics service. Configure subscribes to the
 * license service's module state event and then runs one check at once, and each later event
 * reruns the same check. The check compares the premium and privacy volumes cached in settings
 * with the live ones and saves any difference. It sends an event only when at least one of the two
 * licenses is valid or in grace and a used count changed.
 */
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services
{
    public class LicenseTelemetryService : ILicenseTelemetryService
    {
        private readonly ILicenseService _licenseService;
        private readonly ICymeTro _settings;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ILogger<LicenseTelemetryService> _logger;

        public LicenseTelemetryService(
            ILicenseService licenseService,
            ICymeTro settings,
            IAmplitudeService amplitudeService,
            ILoggerFactory loggerFactory)
        {
            _licenseService = licenseService;
            _settings = settings;
            _amplitudeService = amplitudeService;
            _logger = loggerFactory.CreateLogger<LicenseTelemetryService>();
        }

        /// <summary>
        /// Each call attaches another handler to ModuleStateChanged, so calling it twice makes
        /// every state change run the check twice.
        /// </summary>
        public void Configure()
        {
            Subscribe();
            SendModuleVolumesAmplitudeTelemetry();
            _logger.Info("LicenseTelemetryService configured.");
        }

        private void OnModuleStateChanged()
        {
            SendModuleVolumesAmplitudeTelemetry();
        }

        private void Subscribe()
        {
            _licenseService.ModuleStateChanged += OnModuleStateChanged;
        }

        private void SendModuleVolumesAmplitudeTelemetry()
        {
            // The cached model holds the volumes from the last saved check, which is the baseline
            // every comparison below uses.
            var cachedModel = _settings.GetModel<LicenseTelemetrySettings>();
            var cachedPremiumModuleVolume = cachedModel.PremiumModule.Volume;
            var cachedPrivacyModuleVolume = cachedModel.PrivacyModule.Volume;

            var newPremiumModuleVolume = _licenseService.PremiumModule.Properties.GetVolume();
            var newPrivacyModuleVolume = _licenseService.PrivacyModule.Properties.GetVolume();

            // Update only if there’s a change in either module
            if (cachedPremiumModuleVolume.IsEqualVolume(newPremiumModuleVolume) &&
                cachedPrivacyModuleVolume.IsEqualVolume(newPrivacyModuleVolume))
            {
                return;
            }

            // The cache is written before the license-state and used-count checks, so a change
            // that those checks reject is still stored and will not be reported on a later call
            // either.
            _settings.AddOrUpdate<LicenseTelemetrySettings>(lts =>
            {
                lts.PremiumModule.Volume = newPremiumModuleVolume;
                lts.PrivacyModule.Volume = newPrivacyModuleVolume;
            });

            var isPremiumState = _licenseService.LicenseStatePremium is
                _LicenseStateEnum.LicenseState_Grace
                or _LicenseStateEnum.LicenseState_Valid;

            var isPrivacyState = _licenseService.LicenseStatePrivacy is
                _LicenseStateEnum.LicenseState_Grace
                or _LicenseStateEnum.LicenseState_Valid;

            // Nothing is sent unless at least one of the two licenses is Valid or in Grace.
            if (!(isPremiumState || isPrivacyState))
            {
                return;
            }

            // Only send event if used volume actually changed
            if (!(cachedPremiumModuleVolume.Used != newPremiumModuleVolume.Used ||
                 cachedPrivacyModuleVolume.Used != newPrivacyModuleVolume.Used))
            {
                return;
            }

            // Premium takes precedence for the UI fields: if premium is valid or in grace its
            // volumes are used, otherwise privacy's. For example, with premium expired and privacy
            // valid going from 2 to 3 used, the event carries UIVolumeUsedPrev 2 and
            // UIVolumeUsedNew 3.
            var prevModule = isPremiumState ? cachedPremiumModuleVolume : cachedPrivacyModuleVolume;
            var newModule = isPremiumState ? newPremiumModuleVolume : newPrivacyModuleVolume;

            // An empty cached volume for the chosen module makes all three Prev fields null
            // instead of reporting a change from an empty value.
            bool hasValidPrevModule = !prevModule.IsEmpty();

            // No event is sent when the chosen module's new volume is empty.
            if (!newModule.IsEmpty())
            {
                _amplitudeService.AddEvent("SeatsVolume Changed", new AmplitudeEventProperties
                {
                    PremiumVolumeUsedPrev = hasValidPrevModule ? cachedPremiumModuleVolume.Used : null,
                    PremiumVolumeUsedNew = newPremiumModuleVolume.Used,
                    PrivacyVolumeUsedPrev = hasValidPrevModule ? cachedPrivacyModuleVolume.Used : null,
                    PrivacyVolumeUsedNew = newPrivacyModuleVolume.Used,
                    UIVolumeUsedPrev = hasValidPrevModule ? prevModule.Used : null,
                    UIVolumeUsedNew = newModule.Used,
                });
            }
        }
    }
}
