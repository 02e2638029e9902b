using PelvaZo.NotificationFactories;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Notifications;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The factory picks the tray view, options and values for each raw notification.
/// </summary>
[Collection("TranslationService")]
public class CustomTrayNotificationsFactoryTests
{
    private readonly CustomTrayNotificationsFactory _factory = new();

    public CustomTrayNotificationsFactoryTests() => TranslationService.LanguageCode = "en-US";

    [Fact]
    public void WebsiteBlocked_replaces_its_category_and_hands_on_the_file_name()
    {
        var notification = new WebsiteBlockedNotification("WebsiteBlockedNotification", "1", false, "list",
            "bad.example", "192.0.2.7", 443, "C:/apps/browser.exe", true, true, 0);

        var result = _factory.Create(notification);

        Assert.Equal(CustomTrayNotificationsFactory.WEBSITE_BLOCKED_VIEW, result.ViewName);
        Assert.Equal(result.ViewName, result.TrayConfiguration.OverrideCategory);
        Assert.Equal("bad.example", result.NavigationParameters.GetValue<string>("domain"));
        Assert.Equal("browser.exe", result.NavigationParameters.GetValue<string>("fileName"));
        Assert.Equal("Website blocked", result.NavigationParameters.GetValue<string>("header"));
    }

    [Theory]
    [InlineData(-24, "buttonRenewAndKeepMyData")]
    [InlineData(-10, "buttonRenewNow")]
    public void Expired_license_takes_its_copy_by_day(int days, string automationId)
    {
        var notification = new LicenseExpiredNotification("license", TimeSpan.FromDays(days), false, false);

        var result = _factory.Create(notification);

        Assert.Equal(CustomTrayNotificationsFactory.SIMPLE_VIEW, result.ViewName);
        Assert.False(result.TrayConfiguration.AutoDismiss);
        Assert.Equal(automationId, result.NavigationParameters.GetValue<string>("buttonNamePrimary"));
        Assert.Equal(TranslationService.GetValue(automationId.Substring("button".Length)),
            result.NavigationParameters.GetValue<string>("buttonTextPrimary"));
    }

    [Fact]
    public void Notification_without_a_tray_view_gives_nothing()
    {
        Assert.Null(_factory.Create(new LicenseExpiredNotification("trial", TimeSpan.FromDays(2), true, false)));
        Assert.Null(_factory.Create(new RawNotification(default, "other")));
    }
}
