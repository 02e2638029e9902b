using System.Collections.Concurrent;
using System.Collections.Generic;
using PelvaZo.Core;
using PelvaZo.Core.Enums;

namespace PelvaZo.Services;

/// <summary>
/// Represents a Windows script with its command sequence, category, and UI behavior.
/// </summary>
/// <remarks>
/// This record defines a PowerShell script that can modify Windows settings, with support for:
/// - Enable/disable operations through different payload sequences
/// - Automatic Windows Explorer restart after script execution
/// - System restart requirements tracking
/// - UI terminal display control
/// - Various UI controls (toggle, dropdown, install)
/// </remarks>
public record WindowsScript
{
    /// <summary>The unique name of the script.</summary>
    public string Key { get; init; }

    /// <summary>The category of the script.</summary>
    public WindowsScriptCategory Category { get; init; }

    /// <summary>A string array of Powershell commands to run on script enable.</summary>
    public string[] PayloadEnable { get; init; }

    /// <summary>A string array of Powershell commands to run on script disable.</summary>
    public string[] PayloadDisable { get; init; }

    /// <summary>A bool that represents whether the windows explorer should restart.</summary>
    public bool RestartExplorer { get; init; }

    /// <summary>A bool that represents whether the image must be restarted after applying payloads.</summary>
    public bool RequiresRestart { get; init; }

    /// <summary>A bool that represents whether the terminal portion of the application should show the payloads.</summary>
    public bool ShowTerminal { get; init; }

    /// <summary>A UIActionControlType that represents the UI Window control prefabs.</summary>
    public UIActionControlType UIControl { get; init; }

    /// <summary>A registry key KeyValuePair used for checking if already applied.</summary>
    public Dictionary<string, string> ApplicableRegistryChecks { get; init; }

    /// <summary>The dropdown payloads available for the script, by key.</summary>
    public Dictionary<string, DropdownPayload> DropdownPayloads { get; init; }
}

/// <summary>
/// Represents a dropdown payload with its ordinal, display string, and payload command.
/// </summary>
public record DropdownPayload
{
    /// <summary>An integer that represents the ordinal position of the payload.</summary>
    public int Ordinal { get; init; }

    /// <summary>The display string of the dropdown selection.</summary>
    public string DisplayString { get; init; }

    /// <summary>A registry key KeyValuePair used for checking if already applied.</summary>
    public Dictionary<string, string> ApplicableRegistryChecks { get; init; }

    /// <summary>A string array for the payload command.</summary>
    public string[] Payload { get; init; }
}
