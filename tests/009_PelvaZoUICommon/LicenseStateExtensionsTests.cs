/*
 * Checks which translation key the license-state extension methods choose for each state. The
 * consumer wording also depends on whether VPN is present, and the Teams wording does not.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services;
using PelvaZo.UICommon.Extensions;
using Xunit;

namespace PelvaZo.Tests.UICommon
{
    // TranslationService is static; the classes that read it run one at a time.
    [Collection("TranslationService")]
    public class LicenseStateExtensionsTests
    {
        // The texts are read in the language the program starts with.
        public LicenseStateExtensionsTests()
        {
            if (TranslationService.LanguageCode != "en-US")
            {
                TranslationService.LanguageCode = "en-US";
            }
        }

        /// <summary>
        /// With VPN, PREMIUM reads as PremiumPlus and FREE as VPN. Without VPN they read Premium
        /// and Free, and LicenseStateUnknown gives Unknown even when VPN is present.
        /// </summary>
        [Theory]
        [InlineData(_LicenseStateEnum.PREMIUM, true, "PremiumPlus")]
        [InlineData(_LicenseStateEnum.PREMIUM, false, "Premium")]
        [InlineData(_LicenseStateEnum.EXPIRED_GRACE, true, "PremiumPlusExpired")]
        [InlineData(_LicenseStateEnum.EXPIRED, false, "PremiumExpired")]
        [InlineData(_LicenseStateEnum.TRIAL, true, "PremiumTrial")]
        [InlineData(_LicenseStateEnum.EXPIRED_TRIAL, false, "TrialExpired")]
        [InlineData(_LicenseStateEnum.FREE, true, "VPN")]
        [InlineData(_LicenseStateEnum.FREE, false, "Free")]
        [InlineData(_LicenseStateEnum.LicenseStateUnknown, true, "Unknown")]
        public void Consumer_wording_depends_on_state_and_vpn(_LicenseStateEnum state, bool hasVpn, string key)
        {
            // The expected text comes from the same translation service, so the test fixes which
            // key is chosen, not the English wording.
            Assert.Equal(TranslationService.GetValue(key), state.ToDisplayLicenseString(hasVpn));
        }

        /// <summary>
        /// FREE shares the consumer key Free, and LicenseStateLicenseDisabled falls back to
        /// Unknown.
        /// </summary>
        [Theory]
        [InlineData(_LicenseStateEnum.PREMIUM, "DraberiaForTeamsPremium")]
        [InlineData(_LicenseStateEnum.EXPIRED_GRACE, "DraberiaForTeamsPremiumExpired")]
        [InlineData(_LicenseStateEnum.EXPIRED_TRIAL, "DraberiaForTeamsPremiumTrialExpired")]
        [InlineData(_LicenseStateEnum.FREE, "Free")]
        [InlineData(_LicenseStateEnum.LicenseStateLicenseDisabled, "Unknown")]
        public void Teams_wording_depends_on_state_only(_LicenseStateEnum state, string key)
        {
            Assert.Equal(TranslationService.GetValue(key), state.ToTeamsDisplayLicenseString());
        }
    }
}
