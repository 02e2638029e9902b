namespace PelvaZo.Tray.Enums;

/// <summary>
/// Specifies the possible locations where the taskbar can be positioned on a display.
/// </summary>
internal enum TaskbarPosition
{
    /// <summary>
    /// Indicates that the taskbar position is unknown or could not be determined.
    /// </summary>
    Unknown = 0,
    /// <summary>
    /// Indicates the taskbar is positioned at the top of the display area.
    /// </summary>
    Top = 1,
    /// <summary>
    /// Represents the taskbar positioned at the bottom of the screen.
    /// </summary>
    Bottom = 2,
    /// <summary>
    /// Represents the taskbar positioned at the left edge of the screen.
    /// </summary>
    Left = 3,
    /// <summary>
    /// Indicates the taskbar is positioned at the right edge of the display area.
    /// </summary>
    Right = 4
}
