/*
 * Puts Windows registry access behind one service, with general GetValue and WriteValue calls plus
 * typed getters and setters for specific settings. Both write methods take a RegistryValueKind, so
 * the caller chooses the stored type, and both return bool; WriteCurrentUserValue is the
 * current-user variant.
 */
using Microsoft.Win32;

namespace PelvaZo.Services.Interfaces;

public interface IRegistryService
{
    IEnumerable<KeyValuePair<string, object>> GetRegistryKeyValues(string keyPath);
    bool GetMaxWorkingSetEnabled();
    void SetMaxWorkingSet(bool value);
    void SetTheme(string theme);
    string GetMostRecentSourceParameter();
    bool GetNotificationsOverrideCategoryEnabled();
    bool GetWriteStartupReportEnabled();
    object GetValue(string registryKey, string valueName);
    bool WriteValue(string registryKey, string valueName, object value, RegistryValueKind valueKind);
    bool WriteCurrentUserValue(string registryKey, string valueName, object value, RegistryValueKind valueKind);
    bool RegistrySubKeyExists(string keyName);
    int GetDeepScanThreshold();
    DateTime? GetInstallTime();
}
