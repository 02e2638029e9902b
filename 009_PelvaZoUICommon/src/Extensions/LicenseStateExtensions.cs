/*
 * Turns a license state into a localized label for display, with every label fetched from
 * TranslationService by key. One method takes a VPN flag and the other, for the Teams variant,
 * does not. Any state not listed falls back to the "Unknown" key.
 */
using PelvaZo.Services;
using Draberia.Protection.Interop;

namespace PelvaZo.UICommon.Extensions
{
    /// <summary>
    /// License string converter extension for License state
    /// </summary>
    public static class LicenseStateExtensions
    {
        /// <summary>
        /// With hasVpn true, PREMIUM gives "PremiumPlus", and both EXPIRED and EXPIRED_GRACE give
        /// "PremiumPlusExpired". FREE gives "VPN" instead of "Free". TRIAL and EXPIRED_TRIAL ignore
        /// hasVpn.
        /// </summary>
        public static string ToDisplayLicenseString(this _LicenseStateEnum state, bool hasVpn) =>
            state switch
            {
                _LicenseStateEnum.PREMIUM => hasVpn ? TranslationService.GetValue("PremiumPlus") : TranslationService.GetValue("Premium"),
                _LicenseStateEnum.EXPIRED => hasVpn ? TranslationService.GetValue("PremiumPlusExpired") : TranslationService.GetValue("PremiumExpired"),
                _LicenseStateEnum.EXPIRED_GRACE => hasVpn ? TranslationService.GetValue("PremiumPlusExpired") : TranslationService.GetValue("PremiumExpired"),
                _LicenseStateEnum.TRIAL => TranslationService.GetValue("PremiumTrial"),
                _LicenseStateEnum.EXPIRED_TRIAL => TranslationService.GetValue("TrialExpired"),
                _LicenseStateEnum.FREE => hasVpn ? TranslationService.GetValue("VPN") : TranslationService.GetValue("Free"),
                _ => TranslationService.GetValue("Unknown")
            };

        /// <summary>
        /// EXPIRED and EXPIRED_GRACE share one key here as well, and FREE reuses the plain "Free"
        /// key from the method above.
        /// </summary>
        public static string ToTeamsDisplayLicenseString(this _LicenseStateEnum state) =>
            state switch
            {
                _LicenseStateEnum.PREMIUM => TranslationService.GetValue("DraberiaForTeamsPremium"),
                _LicenseStateEnum.TRIAL => TranslationService.GetValue("DraberiaForTeamsPremiumTrial"),
                _LicenseStateEnum.EXPIRED => TranslationService.GetValue("DraberiaForTeamsPremiumExpired"),
                _LicenseStateEnum.EXPIRED_GRACE => TranslationService.GetValue("DraberiaForTeamsPremiumExpired"),
                _LicenseStateEnum.EXPIRED_TRIAL => TranslationService.GetValue("DraberiaForTeamsPremiumTrialExpired"),
                _LicenseStateEnum.FREE => TranslationService.GetValue("Free"),
                _ => TranslationService.GetValue("Unknown")
            };
    }
}
