namespace PelvaZo.Tray.Enums;

/// <summary>
/// Specifies the color indicator to be displayed on a tray icon.
/// </summary>
/// <remarks>Use this enumeration to visually represent system status or state in a tray icon. Each value
/// corresponds to a predefined status color that users can quickly recognize.</remarks>
public enum TrayIconIndicator
{
    /// <summary>
    /// Indicates the normal state with no special color overlay.
    /// </summary>
    Normal = 0,

    /// <summary>
    /// Specifies that the indicator should be displayed in red.
    /// </summary>
    Red = 1,

    /// <summary>
    /// Specifies that the indicator should be displayed in green.
    /// </summary>
    Green = 2,

    /// <summary>
    /// Specifies that the indicator should be displayed in gray.
    /// </summary>
    Gray = 3,
}
