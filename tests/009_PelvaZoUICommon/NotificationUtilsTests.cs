/*
 * Checks that NotificationUtils turns each notification type or website threat category into its
 * translated title, description or threat-type text. Every expected value comes from
 * TranslationService.GetValue, so each case fixes the key it maps to rather than the wording.
 */
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.UICommon;
using Xunit;

namespace PelvaZo.Tests.UICommon
{
    // TranslationService is static; the classes that read it run one at a time.
    [Collection("TranslationService")]
    public class NotificationUtilsTests
    {
        // The texts are read in the language the program starts with.
        public NotificationUtilsTests()
        {
            // The language is only assigned when it differs, so the shared static setting is left
            // untouched when it already matches.
            if (TranslationService.LanguageCode != "en-US")
            {
                TranslationService.LanguageCode = "en-US";
            }
        }

        /// <summary>
        /// Several types share a key: both ransomware types give RansomwareBlocked, and a type
        /// outside the mapped ones, such as ScanReminder, gives Unknown.
        /// </summary>
        [Theory]
        [InlineData(NotificationType.RtpBlockedMalware, "MalwareBlocked")]
        [InlineData(NotificationType.RtpBlockedPupNoQuarantine, "PUPBlockedFull")]
        [InlineData(NotificationType.RansomwareBlocked, "RansomwareBlocked")]
        [InlineData(NotificationType.RansomwareBlockedAndQuarantined, "RansomwareBlocked")]
        [InlineData(NotificationType.WebsiteBlocked, "WebsiteBlockedDueTo")]
        [InlineData(NotificationType.ExploitBlocked, "ExploitBlocked")]
        [InlineData(NotificationType.RdpBlocked, "RdpBlocked")]
        [InlineData(NotificationType.MassUnquarantineCompleted, "QuarantineItemRestored")]
        [InlineData(NotificationType.ScanReminder, "Unknown")]
        public void Title_is_the_text_of_each_notification_kind(NotificationType type, string key)
        {
            Assert.Equal(TranslationService.GetValue(key), NotificationUtils.GetTitle(type));
        }

        [Fact]
        public void Description_tells_apart_blocked_and_allowed_threats()
        {
            Assert.Equal(TranslationService.GetValue("PUMBlockedDescription"), NotificationUtils.GetDescription(NotificationType.RtpBlockPum));
            // The allowed-PUM text is built from two keys: the PUMType text, then one space, then
            // the RTPBlockNoLongerThreatDescription text.
            Assert.Equal(TranslationService.GetValue("PUMType") + " " + TranslationService.GetValue("RTPBlockNoLongerThreatDescription"),
                NotificationUtils.GetDescription(NotificationType.AllowedPum));
            // The two anti-ransomware types map to different texts: ArwFreemiumCtaAfterThreat
            // reads as stopped and quarantined, and RtpBlockAnyArw reads only as stopped.
            Assert.Equal(TranslationService.GetValue("ARWStoppedAndQuarantined"), NotificationUtils.GetDescription(NotificationType.ArwFreemiumCtaAfterThreat));
            Assert.Equal(TranslationService.GetValue("ARWStopped"), NotificationUtils.GetDescription(NotificationType.RtpBlockAnyArw));
        }

        [Theory]
        [InlineData(MWACThreatCategory.Adware, "adware")]
        [InlineData(MWACThreatCategory.PUP, "PUP")]
        [InlineData(MWACThreatCategory.BFP, "Bruteforceprotection")]
        public void Website_threat_category_has_its_own_text(MWACThreatCategory category, string key)
        {
            Assert.Equal(TranslationService.GetValue(key), NotificationUtils.GetMWACThreatCategory(category));
        }

        [Fact]
        public void Uncategorised_website_threat_has_no_text()
        {
            // Unlike the other lookups, an Unspecified category yields an empty string rather than
            // the Unknown text.
            Assert.Equal(string.Empty, NotificationUtils.GetMWACThreatCategory(MWACThreatCategory.Unspecified));
        }

        [Fact]
        public void Rtp_type_names_the_kind_of_threat()
        {
            Assert.Equal(TranslationService.GetValue("PUPType"), NotificationUtils.GetRtpTypeStr(NotificationType.AllowedPup));
            Assert.Equal(TranslationService.GetValue("Malware"), NotificationUtils.GetRtpTypeStr(NotificationType.RtpBlockMalware));
            // A type that is not an RTP threat, such as WebsiteBlocked, falls back to Unknown.
            Assert.Equal(TranslationService.GetValue("Unknown"), NotificationUtils.GetRtpTypeStr(NotificationType.WebsiteBlocked));
        }
    }
}
