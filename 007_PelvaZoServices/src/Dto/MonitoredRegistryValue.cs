using System;
using Microsoft.Win32;

namespace PelvaZo.Services.Dto;

public class MonitoredRegistryValue
{
    /// <summary>
    /// Should hold the full root name. RequiresUAC matches the HKEY_LOCAL_MACHINE prefix ignoring
    /// case, and it throws when ParentKey is null.
    /// </summary>
    public string ParentKey { get; set; }

    public string ValueName { get; set; }

    public RegistryValueKind ValueKind { get; set; }

    public object EnabledValue { get; set; }

    public object DisabledValue { get; set; }

    /// <summary>
    /// Does reading or writing this registry value require UAC elevation?
    /// </summary>
    public bool RequiresUAC => ParentKey.StartsWith("HKEY_LOCAL_MACHINE", StringComparison.OrdinalIgnoreCase);
}
