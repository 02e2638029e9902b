/*
 * Checks the Windows privacy settings page over an in-memory registry. The page lists seven
 * settings, and toggling one writes its registry value and updates the settings that depend on it.
 * When the registry refuses writes, the toggled setting keeps the state it had.
 */
using PelvaZo.Services;
using PelvaZo.Services.Enums;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Regions;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

public class WindowsPrivacySettingsPageTests
{
    [Fact]
    public void SwitchingASetting_WritesItToWindows_AndARefusedChangeShowsTheSettingAsItStays()
    {
        var registry = new InMemoryRegistry();
        var page = new WindowsPrivacySettingsViewModel(new WindowsPrivacySettingsService(registry));
        page.OnNavigatedTo(new NavigationContext(null, null));
        WindowsPrivacySetting Setting(SupportedPrivacySetting type) => page.PrivacySettings.Single(s => s.SettingType == type);

        Assert.Equal(7, page.PrivacySettings.Count);
        Assert.True(Setting(SupportedPrivacySetting.AllowWebSearchAppsToShowResults).IsEnabled);

        // One toggle changes two settings: the value it writes also shows WebSearchInStartMenu as
        // off.
        page.ToggleSettingCommand.Execute(Setting(SupportedPrivacySetting.AllowWebSearchAppsToShowResults));
        Assert.Equal(0, registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Search", "BingSearchEnabled"));
        Assert.False(Setting(SupportedPrivacySetting.WebSearchInStartMenu).IsEnabled);

        // From here on writes are refused, so toggling WebSearchInStartMenu back on must leave it
        // shown as off.
        registry.ReadOnly = true;
        page.ToggleSettingCommand.Execute(Setting(SupportedPrivacySetting.WebSearchInStartMenu));
        Assert.False(Setting(SupportedPrivacySetting.WebSearchInStartMenu).IsEnabled);
    }
}
