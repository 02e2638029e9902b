/*
 * Describes where the main content region should navigate. A base class holds the target page, and
 * a settings subclass presets the Settings page and adds a sub-page.
 */
using PelvaZo.Core.Enums;

namespace PelvaZo.Core.Events;

public interface IMainContentRegionNavigationParams
{
    MainNavigationPage NavigationPage { get; init; }

    /// <summary>
    /// A single shared instance, created once by the property initializer.
    /// </summary>
    public static IMainContentRegionNavigationParams Dashboard { get; } = new MainContentRegionNavigationParams { NavigationPage = MainNavigationPage.Dashboard };
    
    /// <summary>
    /// Returns a new object on each call, and defaults to the General sub-page.
    /// </summary>
    public static IMainContentRegionNavigationParams Settings(SettingsPage page = SettingsPage.General) => new SettingsMainContentRegionNavigationParams
    {
        SettingsPage = page
    };
}

public class MainContentRegionNavigationParams : IMainContentRegionNavigationParams
{
    public MainNavigationPage NavigationPage { get; init; }
}

public class SettingsMainContentRegionNavigationParams : MainContentRegionNavigationParams
{
    public SettingsMainContentRegionNavigationParams()
    {
        NavigationPage = MainNavigationPage.Settings;
    }
    public SettingsPage SettingsPage { get; init; }
}
