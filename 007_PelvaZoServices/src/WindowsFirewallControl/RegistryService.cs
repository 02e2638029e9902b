using Microsoft.Win32;

namespace WindowsFirewallControl;

/// <summary>
/// The firewall control's own settings, one registry value per <see cref="RegValue"/> under the
/// current user's key of the firewall control.
/// </summary>
public static class RegistryService
{
    private const string SettingsKey = @"Software\Draberia\Windows Firewall Control";

    public static string GetValue(RegValue value, string defaultValue)
    {
        using var key = Registry.CurrentUser.OpenSubKey(SettingsKey);
        return key?.GetValue(value.ToString())?.ToString() ?? defaultValue;
    }

    public static void SetValue(RegValue value, string data)
    {
        using var key = Registry.CurrentUser.CreateSubKey(SettingsKey);
        key.SetValue(value.ToString(), data ?? string.Empty);
    }

    public static void DeleteValue(RegValue value)
    {
        using var key = Registry.CurrentUser.OpenSubKey(SettingsKey, writable: true);
        key?.DeleteValue(value.ToString(), throwOnMissingValue: false);
    }
}
