using System.Windows;
using PelvaZo.Tray.Enums;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Tray;

/// <summary>
/// The primary monitor's work area (the screen less the taskbar) in device-independent units, and
/// the edge the taskbar sits on, read once when constructed.
/// </summary>
internal class PrimaryMonitorInfo
{
    /// <summary>
    /// Where the taskbar sits; Unknown when the work area covers the whole screen, as with an
    /// auto-hidden taskbar.
    /// </summary>
    public TaskbarPosition Position { get; }

    /// <summary>
    /// The work area of the primary monitor.
    /// </summary>
    public Rect Geometry { get; }

    public PrimaryMonitorInfo(ILoggerFactory loggerFactory)
    {
        Geometry = SystemParameters.WorkArea;
        Position = GetTaskbarPosition(Geometry, SystemParameters.PrimaryScreenWidth, SystemParameters.PrimaryScreenHeight);

        loggerFactory.CreateLogger<PrimaryMonitorInfo>().LogDebug("Primary monitor work area {Geometry}, taskbar {Position}", Geometry, Position);
    }

    /// <summary>
    /// The taskbar is on the edge where the work area stops short of the screen.
    /// </summary>
    internal static TaskbarPosition GetTaskbarPosition(Rect workArea, double screenWidth, double screenHeight)
    {
        if (workArea.Top > 0)
            return TaskbarPosition.Top;
        if (workArea.Left > 0)
            return TaskbarPosition.Left;
        if (workArea.Right < screenWidth)
            return TaskbarPosition.Right;
        if (workArea.Bottom < screenHeight)
            return TaskbarPosition.Bottom;
        return TaskbarPosition.Unknown;
    }
}
