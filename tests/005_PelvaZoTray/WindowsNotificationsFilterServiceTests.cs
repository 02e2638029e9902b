using System;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray;
using Xunit;

namespace PelvaZo.Tests.Tray
{
    public class WindowsNotificationsFilterServiceTests
    {
        /// <summary>
        /// Settings store holding one NotificationsSettings model.
        /// </summary>
        private sealed class SettingsStore : ICymeTro
        {
            public NotificationsSettings Notifications { get; } = new();
            public event Action<ICymeTroModel, SettingId> SettingsChanged;
            public void AddOrUpdate<TModel>(Action<TModel> function) where TModel : ICymeTroModel, new() => function((TModel)(object)Notifications);
            public TModel GetModel<TModel>() where TModel : ICymeTroModel => (TModel)(object)Notifications;
        }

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
            var store = new SettingsStore();
            Assert.True(Passes(store, type));

            store.AddOrUpdate<NotificationsSettings>(s =>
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
            Assert.False(Passes(store, type));
        }

        [Fact]
        public void Turning_off_one_kind_leaves_the_others_and_prompts_always_pass()
        {
            var store = new SettingsStore();
            store.AddOrUpdate<NotificationsSettings>(s => s.ShowMalwareBlockedNotification = false);

            Assert.False(Passes(store, NotificationType.RtpBlockedMalware));
            Assert.True(Passes(store, NotificationType.WebsiteBlocked));
            Assert.True(Passes(store, NotificationType.RtpActionPrompted));
        }
    }
}
