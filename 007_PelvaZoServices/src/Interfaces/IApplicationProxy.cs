/*
 * Opens and closes the main window for a given reason, quits with an exit code, and shows the tray
 * window at the cursor; events track when the main window opens and closes.
 */
using PelvaZo.Core.Enums;
using System.Windows;

namespace PelvaZo.Services.Interfaces;

public interface IApplicationProxy
{
    event Action MainWindowOpened;
    event Action MainWindowClosed;

    bool IsMainWindowOpen { get; }
    bool IsModernTrayWindowOpen { get; }
    void Configure();
    void Open(OpenReason reason, Dictionary<string, object>? navigationParameters = null);
    void Close(CloseReason reason);
    void Quit(ExitCodes exitCode);
    void ShowTrayWindow(uint notificationIconId, nint notificationIconHandle, Point cursorPosition);
}
