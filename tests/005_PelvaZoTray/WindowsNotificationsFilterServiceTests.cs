/*
 * Checks that WindowsNotificationsFilterService lets each notification type through until its
 * matching switch in NotificationsSettings is turned off. It reads those switches from a CymeTro
 * store built on the base class's _valreTec connection. Every check builds a new filter over the
 * same store, so settings written through AddOrUpdate apply to the next check. Prompt types such
 * as RtpActionPrompted pass whichever switches are off.
 */
using System;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Services;
using PelvaZo.Tests.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray;
using Xunit;

namespace PelvaZo.Tests.Tray
{
    /// <summary>The filter reads the notification settings the program keeps through the protection service.</summary>
    [Collection(ProtectionServiceCollection.Name)]
    public class WindowsNotificationsFilterServiceTests : ProtectionServiceTest
    {
        private readonly CymeTro _store;

        public WindowsNotificationsFilterServiceTests()
        {
            _store = new CymeTro(_valreTec, new PoliciesService(_valreTec, _unsubscription, NullLoggerFactory.Instance), NullLoggerFactory.Instance);
            _valreTec.Connect();
        }

        /// <summary>
        /// Filter returns true when the notification is let through. Building a new filter each
        /// time means no filter instance carries over between checks.
        /// </summary>
        private static bool Passes(ICymeTro store, NotificationType type)
            => new WindowsNotificationsFilterService(store).Filter(new RawNotification(type, "test"));

        [Theory]
        [InlineData(NotificationType.WebsiteBlocked)]
        [InlineData(NotificationType.RtpBlockedPupNoQuarantine)]
        [InlineData(NotificationType.RansomwareBlockedAndQuarantined)]
        [InlineData(NotificationType.ExploitBlocked)]
        [InlineData(NotificationType.VpnConnection)]
        [InlineData(NotificationType.OutgoingConnectionBlocked)]
        [InlineData(NotificationType.WebcamAccess)]
        [InlineData(NotificationType.WhatsNew)]
        public void A_kind_turned_off_in_settings_is_held_back(NotificationType type)
        {
            // With default settings every listed type passes, which gives the later false result
            // its meaning.
            Assert.True(Passes(_store, type));

            // All eight switches are turned off together, so each case in the theory is held back
            // whichever switch governs its type.
            _store.AddOrUpdate<NotificationsSettings>(s =>
            {
                s.ShowMaliciousWebsiteNotification = false;
                s.ShowMalwareBlockedNotification = false;
                s.ShowRansomwareBlockedNotification = false;
                s.ShowExploitBlockedNotification = false;
                s.ShowVpnConnectedAndDisconnectedNotification = false;
                s.ShowOutgoingConnectionBlockedNotification = false;
                s.ShowWebcamAccessDetectedNotification = false;
                s.ShowWhatsNewNotifications = false;
            });
            Assert.False(Passes(_store, type));
        }

        [Fact]
        public void Turning_off_one_kind_leaves_the_others_and_prompts_always_pass()
        {
            // Only the malware switch is off. RtpBlockedMalware is then held back, a website block
            // still passes, and the prompt passes regardless.
            _store.AddOrUpdate<NotificationsSettings>(s => s.ShowMalwareBlockedNotification = false);

            Assert.False(Passes(_store, NotificationType.RtpBlockedMalware));
            Assert.True(Passes(_store, NotificationType.WebsiteBlocked));
            Assert.True(Passes(_store, NotificationType.RtpActionPrompted));
        }
    }
}
