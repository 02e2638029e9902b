using System.Globalization;
using Microsoft.Win32;
using PelvaZo.Core.Enums;

namespace PelvaZo;

/// <summary>
/// What the loading window needs before any service is resolved: it reads the values that the
/// UI keeps in its own registry key (the theme is written there by RegistryService.SetTheme).
/// </summary>
public static class LoadingWindowHelpers
{
    private const string DRABERIA_SUBKEY = @"Software\Draberia\";
    private const string THEME_KEY = "Theme";
    private const string LANGUAGE_KEY = "Language";
    private const string LOADING_WINDOW_KEY = "LoadingWindow";

    /// <summary>
    /// Shown unless the value is set to 0.
    /// </summary>
    public static bool LoadingWindowEnabled() =>
        Convert.ToInt32(ReadValue(LOADING_WINDOW_KEY) ?? 1) != 0;

    /// <summary>
    /// Falls back to the light theme when nothing or an unknown name is stored.
    /// </summary>
    public static Theme GetThemeFromRegistry() =>
        Enum.TryParse(ReadValue(THEME_KEY)?.ToString(), true, out Theme theme) ? theme : Theme.Light;

    /// <summary>
    /// Falls back to the user's UI culture when no language is stored.
    /// </summary>
    public static string GetLanguageCodeFromRegistry() =>
        ReadValue(LANGUAGE_KEY)?.ToString() is { Length: > 0 } code ? code : CultureInfo.CurrentUICulture.Name;

    public static bool IsSafeMode() => new Core.OSFacilities().IsSafeMode();

    private static object? ReadValue(string name)
    {
        if (!OperatingSystem.IsWindows())
        {
            return null;
        }

        using var key = Registry.CurrentUser.OpenSubKey(DRABERIA_SUBKEY, false);
        return key?.GetValue(name);
    }
}
