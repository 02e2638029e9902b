using System;
using Microsoft.Win32;

namespace PelvaZo.Core.Utils;

public static class RegistryHelpers
{
    /// <summary>
    /// Writes a value under a full key path (hive name included), creating the key if needed.
    /// Returns false when the write fails.
    /// </summary>
    public static bool WriteRegistryValue(string registryKey, string valueName, object value, RegistryValueKind valueKind)
    {
        try
        {
            Registry.SetValue(registryKey, valueName, value, valueKind);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
