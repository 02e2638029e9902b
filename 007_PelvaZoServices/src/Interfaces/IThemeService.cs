/*
 * Reports the system Theme and a settable SettingsDisplayTheme, and each has its own change event.
 */
using PelvaZo.Core.Enums;

namespace PelvaZo.Services.Interfaces;

public interface IThemeService
{
    event Action<Theme> SystemThemeChanged;
    event Action<SettingsDisplayTheme> SettingsDisplayThemeChanged;

    SettingsDisplayTheme SettingsDisplayTheme { get; set; }
    Theme Theme { get; }
}
