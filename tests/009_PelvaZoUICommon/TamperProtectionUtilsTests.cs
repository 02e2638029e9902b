/*
 * Checks the tamper-protection bit masks and the helpers that test them. These cover area
 * coverage, the thirty-minute lock after activation, and translated area names.
 */
using System;
using PelvaZo.Services;
using PelvaZo.UICommon;
using Xunit;
using static PelvaZo.UICommon.TamperProtectionUtils;

namespace PelvaZo.Tests.UICommon
{
    // TranslationService is static; the classes that read it run one at a time.
    [Collection("TranslationService")]
    public class TamperProtectionUtilsTests
    {
        // The texts are read in the language the program starts with.
        public TamperProtectionUtilsTests()
        {
            if (TranslationService.LanguageCode != "en-US")
            {
                TranslationService.LanguageCode = "en-US";
            }
        }

        [Fact]
        public void Group_masks_are_the_or_of_their_areas()
        {
            // Each group spans adjacent bits: bits 0–1, 2–6, 9–12 and 13–15. PROTECT_ALL is all
            // low 16 bits except the uninstall bit.
            Assert.Equal(0x3u, PROTECT_SCANNER);
            Assert.Equal(0x7Cu, PROTECT_SETTINGS);
            Assert.Equal(0x1E00u, PROTECT_RTP);
            Assert.Equal(0xE000u, PROTECT_DETECTIONS);
            Assert.Equal(0xFFFFu & ~PROTECT_UNINSTALL_MB, PROTECT_ALL);
        }

        [Theory]
        [InlineData(PROTECT_SCANNER, PROTECT_SCHEDULE, false)]
        [InlineData(PROTECT_SCANNER, PROTECT_SCANNER | PROTECT_HISTORY, true)]
        [InlineData(PROTECT_SETTINGS_VPN, PROTECT_SETTINGS, true)]
        [InlineData(PROTECT_ALLOW_LIST, PROTECT_RTP, false)]
        public void Area_is_locked_only_when_every_bit_of_its_mask_is_protected(uint mask, uint protectedAreas, bool expected)
        {
            // The mask must be a subset of the protected set. PROTECT_SETTINGS_VPN lies inside
            // PROTECT_SETTINGS, so it is locked, but PROTECT_ALLOW_LIST has no bit among
            // PROTECT_RTP.
            Assert.Equal(expected, IsTamperAreaLock(mask, protectedAreas));
        }

        [Fact]
        public void Lock_waits_thirty_minutes_after_activation()
        {
            // ProtectionActivationDateTime is static, so it is saved here and restored in finally
            // even if an assertion fails.
            var activation = ProtectionActivationDateTime;
            try
            {
                ProtectionActivationDateTime = DateTime.Now.AddMinutes(-29);
                Assert.False(TimeLock());
                Assert.False(IsTamperLock(PROTECT_SCANNER, PROTECT_ALL));

                ProtectionActivationDateTime = DateTime.Now.AddMinutes(-31);
                Assert.True(TimeLock());
                Assert.True(IsTamperLock(PROTECT_SCANNER, PROTECT_ALL));
                // The uninstall bit is outside PROTECT_ALL, so it stays unlocked once the time
                // lock has passed.
                Assert.False(IsTamperLock(PROTECT_UNINSTALL_MB, PROTECT_ALL));
            }
            finally
            {
                ProtectionActivationDateTime = activation;
            }
        }

        [Fact]
        public void Area_names_follow_the_mask_with_unknown_for_others()
        {
            Assert.Equal(TranslationService.GetValue("AllowList"), NameByMask(PROTECT_ALLOW_LIST));
            Assert.Equal(TranslationService.GetValue("Scanner"), NameByMask(PROTECT_SCANNER));
            // A mask combining two areas gives Unknown.
            Assert.Equal(TranslationService.GetValue("Unknown"), NameByMask(PROTECT_SCHEDULE | PROTECT_HISTORY));
        }
    }
}
