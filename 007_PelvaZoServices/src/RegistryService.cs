/*
 * Reads and writes Windows registry values. Small private helpers open the application subkey,
 * catch exceptions, log a warning and return a default. Full key paths from callers are split by
 * ParseKeyPath into a hive root and a relative path; GetValue and RegistrySubKeyExists first
 * expand the HKCU and HKLM abbreviations so the parse matches. Toggles are read from the
 * current-user subkey, and any nonzero number counts as enabled. Machine settings are read as text
 * from the local-machine subkey.
 */
using Microsoft.Win32;
using System.Globalization;
using PelvaZo.Core.Utils;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services;

/// <summary>
/// User toggles live under HKCU\Software\Draberia\ and machine values under the same HKLM subkey.
/// Most failures are logged and turned into defaults rather than thrown.
/// </summary>
public class RegistryService : IRegistryService
{
    /// <summary>
    /// Relative to a hive root; every helper below opens this path under either CurrentUser or
    /// LocalMachine.
    /// </summary>
    private const string DRABERIA_SUBKEY = @"Software\Draberia\";
    private const string NOTIFICATIONS_OVERRIDE_CATEGORY_KEY = "EnableNotificationsOverrideCategory";
    private const string DEEP_SCAN_THRESHOLD_KEY = "DeepScanThreshold";
    private const string MAX_WORKING_SET_KEY = "UIMWS";
    private const string MOST_RECENT_SOURCE_KEY = "C";
    private const string THEME_KEY = "Theme";
    private const string INSTALL_TIME_KEY = "InstallTime";

    private readonly ILogger _logger;

    public RegistryService(ILoggerFactory loggerFactory) => _logger = loggerFactory.CreateLogger<RegistryService>();

    /// <summary>
    /// Gets all of the key/value pairs in a registry path.
    /// </summary>
    /// <param name="keyPath">The registry key to get the values of.</param>
    /// <returns>IEnumerable of KeyValuePair where Key is value name, Value is the value. </returns>
    public IEnumerable<KeyValuePair<string, object>> GetRegistryKeyValues(string keyPath)
    {
        // No HKCU or HKLM expansion happens here, so a short-form path parses to a null hive and
        // yields nothing.
        var (subkey, path) = ParseKeyPath(keyPath);
        if (subkey is null)
        {
            _logger.Warning($"Unsupported registry hive in KeyPath: {keyPath}");
            // Because the method is an iterator, neither this check nor its warning runs until the
            // caller starts enumerating. The opened key is disposed when enumeration ends or the
            // enumerator is disposed.
            yield break;
        }

        using var key = subkey.OpenSubKey(path, false);
        if (key == null)
        {
            _logger.Warning($"Could not open KeyPath: {keyPath}");
            yield break;
        }

        var valueNames = key.GetValueNames();
        foreach (var valueName in valueNames)
        {
            object? value = null;
            try
            {
                // A value that throws or reads as null is skipped rather than ending the
                // enumeration, so later values are still returned.
                value = key.GetValue(valueName);
            }
            catch (Exception e)
            {
                _logger.Warning(e, $"Error reading registry value for ValueName: {valueName} --- Path: {keyPath}");
            }

            if (value != null)
            {
                yield return new KeyValuePair<string, object>(valueName, value);
            }
        }
    }

    public int GetDeepScanThreshold()
    {
        var data = GetLocalMachineDWORD(DEEP_SCAN_THRESHOLD_KEY);
        // Missing, blank or non-numeric data gives 20. For example, "35" returns 35 and "abc"
        // returns 20.
        return string.IsNullOrWhiteSpace(data) || !int.TryParse(data, out var value) ? 20 : value;
    }

    /// <summary>
    /// Defaults to 1, so this toggle counts as enabled when the value is absent; the two toggles
    /// below default to 0 and count as disabled.
    /// </summary>
    public bool GetNotificationsOverrideCategoryEnabled() =>
       Convert.ToInt32(GetValueOrDefault(NOTIFICATIONS_OVERRIDE_CATEGORY_KEY, 1)) != 0;

    public bool GetMaxWorkingSetEnabled() =>
        Convert.ToInt32(GetValueOrDefault(MAX_WORKING_SET_KEY, 0)) != 0;

    public bool GetWriteStartupReportEnabled() =>
        Convert.ToInt32(GetValueOrDefault("WriteStartupReport", 0)) != 0;

    /// <summary>
    /// Stored as a DWord of 1 or 0, which GetMaxWorkingSetEnabled reads back through the same
    /// nonzero test.
    /// </summary>
    public void SetMaxWorkingSet(bool value) => SetValue(MAX_WORKING_SET_KEY, value ? 1 : 0, RegistryValueKind.DWord);

    public void SetTheme(string value) => SetValue(THEME_KEY, value, RegistryValueKind.String);

    /// <summary>
    /// Returns the raw text form of the value, or an empty string when the key or value is missing
    /// or unreadable.
    /// </summary>
    public string GetMostRecentSourceParameter() => GetLocalMachineDWORD(MOST_RECENT_SOURCE_KEY);

    public object? GetValue(string keyName, string valueName)
    {
        // Replace short registry hive names before parsing. This way we keep using HKLM/CU strings in client code but the parse works.
        keyName = keyName.Replace("HKCU", "HKEY_CURRENT_USER").Replace("HKLM", "HKEY_LOCAL_MACHINE");
        try
        {
            // Returns null both for a missing value and for any exception, so callers cannot tell
            // absence from failure.
            return Microsoft.Win32.Registry.GetValue(keyName, valueName, null);
        }
        catch (Exception e)
        {
            _logger.Warning(e, $"Error getting registry value {valueName}");
            return null;
        }
    }

    public bool WriteValue(string registryKey, string valueName, object value, RegistryValueKind valueKind)
    {
        // Delegates entirely to RegistryHelpers; no logging or exception handling happens in this
        // method.
        return RegistryHelpers.WriteRegistryValue(registryKey, valueName, value, valueKind);
    }

    public bool WriteCurrentUserValue(string registryKey, string valueName, object value, RegistryValueKind valueKind)
    {
        // Precondition: registryKey must contain HKEY_CURRENT_USER\ in full, because only then
        // does index 1 of the split exist, and this line runs outside the try.
        var cuRelativePath = registryKey.Split(@"HKEY_CURRENT_USER\")[1];

        try
        {
            // Opened writable but never created here, so a missing key returns false instead of
            // being added.
            using var masterKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(cuRelativePath, true);
            if (masterKey is null) return false;
            masterKey.SetValue(valueName, value, valueKind);
            return true;
        }
        catch (Exception e)
        {
            _logger.Warning(e, $"Error setting registry key {valueName}");
            return false;
        }
    }

    public DateTime? GetInstallTime()
    {
        try
        {
            using var localMachineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(DRABERIA_SUBKEY, false);
            var value = localMachineKey?.GetValue(INSTALL_TIME_KEY)?.ToString();
            // Text without an offset is taken as UTC, and text with one is converted to UTC. A
            // missing key or value, or unparsable text, falls through to null.
            if (value is not null && DateTime.TryParse(value, CultureInfo.InvariantCulture,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var result))
            {
                return result;
            }
        }
        catch (Exception e)
        {
            _logger.Warning(e, "Error reading install time from registry");
        }

        return null;
    }

    public bool RegistrySubKeyExists(string keyName)
    {
        // Replace short registry hive names before parsing. This way we keep using HKLM/CU strings in client code but the parse works.
        keyName = keyName.Replace("HKCU", "HKEY_CURRENT_USER").Replace("HKLM", "HKEY_LOCAL_MACHINE");

        var (subkey, path) = ParseKeyPath(keyName);
        if (subkey is null)
        {
            _logger.Warning($"Unsupported registry hive in KeyPath: {keyName}");
            return false;
        }

        try
        {
            using (var rkey = subkey.OpenSubKey(path, false))
            {
                // Tests existence only; the key is opened read-only and disposed at once.
                return rkey != null;
            }
        }
        catch (Exception e)
        {
            _logger.Warning(e, $"Error getting registry key {keyName}");
            return false;
        }
    }

    private static (RegistryKey? subkey, string? path) ParseKeyPath(string keyPath)
    {
        // Uses Contains rather than StartsWith and checks hives in this order. The split is capped
        // at two parts, so everything after the first match is the path:
        // HKEY_CURRENT_USER\Software\Draberia gives (CurrentUser, "Software\Draberia"). A bare
        // hive name with no trailing backslash gives (null, null).
        if (keyPath.Contains("HKEY_LOCAL_MACHINE\\"))
            return (Microsoft.Win32.Registry.LocalMachine, keyPath.Split(@"HKEY_LOCAL_MACHINE\", 2)[1]);
        if (keyPath.Contains("HKEY_CURRENT_USER\\"))
            return (Microsoft.Win32.Registry.CurrentUser, keyPath.Split(@"HKEY_CURRENT_USER\", 2)[1]);
        if (keyPath.Contains("HKEY_CLASSES_ROOT\\"))
            return (Microsoft.Win32.Registry.ClassesRoot, keyPath.Split(@"HKEY_CLASSES_ROOT\", 2)[1]);
        if (keyPath.Contains("HKEY_USERS\\"))
            return (Microsoft.Win32.Registry.Users, keyPath.Split(@"HKEY_USERS\", 2)[1]);
        if (keyPath.Contains("HKEY_CURRENT_CONFIG\\"))
            return (Microsoft.Win32.Registry.CurrentConfig, keyPath.Split(@"HKEY_CURRENT_CONFIG\", 2)[1]);
        return (null, null);
    }

    private object GetValueOrDefault(string propertyName, object defaultValue)
    {
        try
        {
            using RegistryKey? key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(DRABERIA_SUBKEY, true);
            // CreateSubKey makes the subkey if it is missing, so even a read can create it. The
            // default covers an absent value.
            return key?.GetValue(propertyName, defaultValue) ?? defaultValue;
        }
        catch (Exception e)
        {
            _logger.Warning(e, $"Error getting registry value {propertyName}");
            return defaultValue;
        }
    }

    private void SetValue(string propertyName, object value, RegistryValueKind valueKind)
    {
        try
        {
            using RegistryKey? key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(DRABERIA_SUBKEY, true);
            // If CreateSubKey returns null, the write is skipped silently with nothing logged.
            key?.SetValue(propertyName, value, valueKind);
        }
        catch (Exception e)
        {
            _logger.Warning(e, $"Error setting registry value {propertyName} : {value}");
        }
    }

    private string GetLocalMachineDWORD(string propertyName)
    {
        try
        {
            using RegistryKey? key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(DRABERIA_SUBKEY, false);
            // Despite the helper's name, any value kind is turned into text with ToString. A DWORD
            // of 35 becomes "35".
            return key?.GetValue(propertyName, string.Empty)?.ToString() ?? string.Empty;
        }
        catch (Exception e)
        {
            _logger.Warning(e, $"Error getting registry value {propertyName}");
            return string.Empty;
        }
    }
}
