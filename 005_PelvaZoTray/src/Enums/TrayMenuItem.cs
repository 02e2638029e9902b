using System.Linq;

namespace PelvaZo.Tray.Enums;

/// <summary>
/// Represents a menu item available in the tray menu for controlling specific protection features.
/// </summary>
/// <remarks>Use this enumeration to reference or manage protection options accessible from the system tray
/// menu. Each value corresponds to a distinct protection module, allowing targeted actions or visibility changes for
/// individual features.</remarks>
public enum TrayMenuItem
{
    /// <summary>
    /// Represents the option to enable or manage web protection features.
    /// </summary>
    WebProtection,

    /// <summary>
    /// Represents the option to enable or access malware protection features.
    /// </summary>
    MalwareProtection,

    /// <summary>
    /// Represents the option to enable or manage ransomware protection features.
    /// </summary>
    RansomwareProtection,

    /// <summary>
    /// Represents the option to enable or manage exploit protection features.
    /// </summary>
    ExploitProtection,
}
