using System.Linq;
using PelvaZo.Services;
using PelvaZo.Services.Enums;
using Xunit;

namespace PelvaZo.Tests.Services
{
    public class WindowsPrivacySettingsServiceTests
    {
        private const string AdvertisingInfo = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\AdvertisingInfo";

        [Fact]
        public void Settings_read_as_windows_has_them_and_a_change_is_written_and_listed()
        {
            var registry = new InMemoryRegistry();
            registry.Set(AdvertisingInfo, "Enabled", 0);
            var service = new WindowsPrivacySettingsService(registry);

            service.Configure();

            Assert.Equal(System.Enum.GetValues<SupportedPrivacySetting>().Distinct().Count(), service.PrivacySettings.Count());
            Assert.False(service.IsSettingEnabled(SupportedPrivacySetting.WindowsAdvertisingID));
            Assert.True(service.IsSettingEnabled(SupportedPrivacySetting.WebSearchInStartMenu));

            Assert.True(service.SetPrivacySetting(SupportedPrivacySetting.WebSearchInStartMenu, false));
            Assert.False(service.IsSettingEnabled(SupportedPrivacySetting.WebSearchInStartMenu));
            Assert.False(service.PrivacySettings.Single(s => s.SettingType == SupportedPrivacySetting.WebSearchInStartMenu).IsEnabled);

            registry.ReadOnly = true;
            Assert.False(service.SetPrivacySetting(SupportedPrivacySetting.WindowsAdvertisingID, true));
            Assert.False(service.PrivacySettings.Single(s => s.SettingType == SupportedPrivacySetting.WindowsAdvertisingID).IsEnabled);
        }
    }
}
