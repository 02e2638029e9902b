/*
 * Fills an AmplitudeUserProperties object with device, license, partner, antivirus, advisor-score
 * and monthly-scan values read from injected services, and returns the same instance it was given.
 * Architecture and install date are read once in the constructor and cached, so every call reuses
 * them; all other values are read again on each call. Missing strings are normalized in three
 * ways: affiliate and partner fields become "none", license states become "unknown", and the
 * remaining optional fields become null rather than empty.
 */
using System.Globalization;
using System.Linq;
using PelvaZo.Core;
using PelvaZo.Core.Extensions;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Extensions;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Services
{
    public class AmplitudeUserPropertiesService : IAmplitudeUserPropertiesService
    {
        /// <summary>
        /// Placeholder written for affiliate and partner fields when the source value is null or
        /// empty.
        /// </summary>
        private const string NONE = "none";
        private const string ENABLED = "enabled";
        private const string DISABLED = "disabled";

        private readonly ILicenseService _licenseService;
        private readonly IValreTec _valreTec;
        private readonly IAntiVirusInformationProvider _antiVirusInformationProvider;
        private readonly ITrustedAdvisorScoreService _trustedAdvisorScoreService;
        private readonly IMonthlyScanService _monthlyScanService;
        private readonly string _architecture;
        private readonly string _lastInstallDate;

        public AmplitudeUserPropertiesService(
            ILicenseService licenseService,
            IValreTec valreTec,
            IAntiVirusInformationProvider antiVirusInformationProvider,
            ITrustedAdvisorScoreService trustedAdvisorScoreService,
            IMonthlyScanService monthlyScanService,
            IArchitectureProvider architectureProvider,
            IRegistryService registryService)
        {
            _licenseService = licenseService;
            _valreTec = valreTec;
            _antiVirusInformationProvider = antiVirusInformationProvider;
            _trustedAdvisorScoreService = trustedAdvisorScoreService;
            _monthlyScanService = monthlyScanService;
            // Captured once at construction, so a later change in the provider's answer is not
            // seen by this instance.
            _architecture = architectureProvider.GetProcessArchitecture().ToString();
            // Formatted as year-month-day with zero-padded month and day under the invariant
            // culture, so the text does not depend on the machine's locale; a null install time
            // leaves the field null.
            _lastInstallDate = registryService.GetInstallTime()?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Mutates the passed object in place and returns it; each property set below is
        /// overwritten on every call, whatever the caller put there.
        /// </summary>
        public AmplitudeUserProperties PopulateDefaultProperties(AmplitudeUserProperties userProperties)
        {
            // Either module may be null, and so may its Properties; the later null-conditional
            // reads turn that into the fallback values.
            var premiumModuleProperties = _licenseService.PremiumModule?.Properties;
            var privacyModuleProperties = _licenseService.PrivacyModule?.Properties;

            userProperties.DeviceName = _licenseService.ComputerName;
            userProperties.InstallationToken = _licenseService.InstallationToken;
            userProperties.Architecture = _architecture;
            userProperties.AffiliateId = string.IsNullOrEmpty(_valreTec.AffiliateId) ? NONE : _valreTec.AffiliateId;
            // The non-null branch is only reached when PartnerProperties is non-null, because
            // IsNullOrEmpty on a null-conditional result is true when PartnerProperties is null.
            userProperties.PartnerName = string.IsNullOrEmpty(_licenseService.PartnerProperties?.PartnerName) ? NONE : _licenseService.PartnerProperties.PartnerName;
            userProperties.PartnerId = string.IsNullOrEmpty(_licenseService.PartnerProperties?.PartnerId) ? NONE : _licenseService.PartnerProperties.PartnerId;
            // A null module, properties object or license state all give "unknown"; otherwise the
            // state is converted with the ToSnakeCase extension.
            userProperties.LicenseStatePremium = premiumModuleProperties?.LicenseState?.ToSnakeCase() ?? "unknown";
            userProperties.LicenseStatePrivacy = privacyModuleProperties?.LicenseState?.ToSnakeCase() ?? "unknown";
            // Display names are joined into a bracketed list, so programs A and B give "[A, B]"
            // and no programs give "[]"; this queries the provider afresh on every call.
            userProperties.AntiVirus = "[" + string.Join(", ", _antiVirusInformationProvider.GetInstalledAntiVirusPrograms().Select(x => x.DisplayName)) + "]";
            userProperties.AdvisorScore = _trustedAdvisorScoreService.Score.ToString();
            userProperties.AdvisorStatus = _trustedAdvisorScoreService.State.ToString();
            userProperties.FreeMonthlyScan = _monthlyScanService.ScanEnabled ? ENABLED : DISABLED;
            // Unlike the partner fields, an empty value here becomes null rather than "none".
            userProperties.IdentityState = string.IsNullOrEmpty(_licenseService.IdentityStatusCode) ? null : _licenseService.IdentityStatusCode;
            userProperties.IsAuthorized = _licenseService.IsAuthorized;
            userProperties.IsEligibleToActivateOtherDevices = _licenseService.IsEligibleToActivateOtherDevices();
            userProperties.IsEligibleToBuyAdditionalSeats = _licenseService.IsEligibleToBuyAdditionalSeats();
            userProperties.PremiumOwnership = string.IsNullOrEmpty(premiumModuleProperties?.Ownership) ? null : premiumModuleProperties.Ownership;
            userProperties.PrivacyOwnership = string.IsNullOrEmpty(privacyModuleProperties?.Ownership) ? null : privacyModuleProperties.Ownership;
            userProperties.AuthorizationTokenStatus = string.IsNullOrEmpty(_licenseService.SessionTokenStatus) ? null : _licenseService.SessionTokenStatus;
            userProperties.LastInstallDate = _lastInstallDate;
            userProperties.EntitlementProductsCode = string.IsNullOrEmpty(_licenseService.EntitlementProductsCode) ? null : _licenseService.EntitlementProductsCode;

            return userProperties;
        }
    }
}
