/*
 * Puts the program's icon in the notification area and turns its mouse messages into actions.
 * Create makes a message-only window, hooks WndProc into it, loads the first icon of the running
 * executable and adds the icon. The shell then posts CallbackMessage to that window, and WndProc
 * opens the tray menu or the main window through the application proxy. The window handle and
 * IconId together identify the icon to the shell. Dispose removes the icon before destroying the
 * icon handle and the window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using PelvaZo.Core.Enums;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Tray;

/// <summary>
/// The program's icon in the taskbar notification area. A click opens the tray menu window, a
/// double click the main window. The icon's messages arrive at a message-only window.
/// </summary>
public class TrayService : ITrayService
{
    private const uint IconId = 1;
    private const int CallbackMessage = 0x8000 + 1; // WM_APP + 1
    private const int WM_LBUTTONUP = 0x0202;
    private const int WM_LBUTTONDBLCLK = 0x0203;
    private const int WM_RBUTTONUP = 0x0205;
    private const uint NIM_ADD = 0, NIM_DELETE = 2;
    /// <summary>
    /// The flags mark which NotifyIconData fields the shell reads.
    /// </summary>
    private const uint NIF_MESSAGE = 0x1, NIF_ICON = 0x2, NIF_TIP = 0x4;
    private const string ToolTip = "Draberia";

    private readonly IApplicationProxy _applicationProxy;
    private readonly ILogger<TrayService> _logger;
    /// <summary>
    /// Explorer broadcasts this message when the taskbar is recreated; the icon is added again.
    /// </summary>
    private readonly int _taskbarCreatedMessage = RegisterWindowMessage("TaskbarCreated");

    /// <summary>
    /// Null until Create and after Dispose; every public method checks it first.
    /// </summary>
    private HwndSource _messageWindow;
    private IntPtr _icon;

    public TrayService(IApplicationProxy applicationProxy, ILoggerFactory loggerFactory)
    {
        _applicationProxy = applicationProxy;
        _logger = loggerFactory.CreateLogger<TrayService>();
    }

    public void Create()
    {
        if (_messageWindow != null)
        {
            return;
        }

        // HWND_MESSAGE (-3) as parent makes a window that only receives messages.
        _messageWindow = new HwndSource(new HwndSourceParameters("PelvaZoTrayIcon") { ParentWindow = new IntPtr(-3), Width = 0, Height = 0 });
        // The hook is attached before the icon is added, so the first callback already reaches
        // WndProc.
        _messageWindow.AddHook(WndProc);
        // Index 0 takes the first icon in the executable; this handle is owned here and destroyed
        // in Dispose.
        _icon = ExtractIcon(IntPtr.Zero, Environment.ProcessPath ?? string.Empty, 0);
        AddIcon();
    }

    public void ShowTrayMenu()
    {
        if (_messageWindow == null)
        {
            return;
        }

        GetCursorPos(out var cursor);
        // GetCursorPos gives screen coordinates; its return value is not checked.
        _applicationProxy.ShowTrayWindow(IconId, _messageWindow.Handle, new Point(cursor.X, cursor.Y));
    }

    public void Dispose()
    {
        if (_messageWindow == null)
        {
            return;
        }

        // Deleting needs only hWnd and uID, so no flags are set.
        var data = CreateIconData(0);
        Shell_NotifyIcon(NIM_DELETE, ref data);
        if (_icon != IntPtr.Zero)
        {
            DestroyIcon(_icon);
            _icon = IntPtr.Zero;
        }
        // The icon is deleted first, while the window handle that identifies it still exists.
        _messageWindow.RemoveHook(WndProc);
        _messageWindow.Dispose();
        _messageWindow = null;
    }

    private void AddIcon()
    {
        var data = CreateIconData(NIF_MESSAGE | NIF_ICON | NIF_TIP);
        if (!Shell_NotifyIcon(NIM_ADD, ref data))
        {
            _logger.LogWarning("Could not add the tray icon");
        }
    }

    private NotifyIconData CreateIconData(uint flags) => new()
    {
        cbSize = (uint)Marshal.SizeOf<NotifyIconData>(),
        hWnd = _messageWindow.Handle,
        uID = IconId,
        uFlags = flags,
        uCallbackMessage = CallbackMessage,
        hIcon = _icon,
        szTip = ToolTip,
    };

    private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        if (msg == CallbackMessage)
        {
            // The low word of lParam carries the mouse message. For example, lParam 0x0202 is
            // WM_LBUTTONUP, which opens the menu.
            switch ((int)lParam & 0xFFFF)
            {
                case WM_LBUTTONUP:
                case WM_RBUTTONUP:
                    ShowTrayMenu();
                    handled = true;
                    break;
                // A double click comes after a WM_LBUTTONUP from its first click, so the menu has
                // already been asked for.
                case WM_LBUTTONDBLCLK:
                    _applicationProxy.Open(OpenReason.OpenedByTray);
                    handled = true;
                    break;
            }
        }
        else if (msg == _taskbarCreatedMessage)
        {
            // After an Explorer restart the old icon is gone, so it is added again with the same
            // data.
            AddIcon();
        }

        // Handled stays false for other messages, so they keep their default processing.
        return IntPtr.Zero;
    }

    /// <summary>
    /// Field order and sizes follow NOTIFYICONDATAW, and cbSize is taken from this layout, so no
    /// field may be moved or dropped.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct NotifyIconData
    {
        public uint cbSize;
        public IntPtr hWnd;
        public uint uID;
        public uint uFlags;
        public int uCallbackMessage;
        public IntPtr hIcon;
        /// <summary>
        /// SizeConst counts characters, so the tooltip holds at most 127 characters plus the
        /// terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szTip;
        public uint dwState;
        public uint dwStateMask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szInfo;
        public uint uVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szInfoTitle;
        public uint dwInfoFlags;
        public Guid guidItem;
        public IntPtr hBalloonIcon;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct CursorPoint
    {
        public int X;
        public int Y;
    }

    [DllImport("shell32.dll", CharSet = CharSet.Unicode, EntryPoint = "Shell_NotifyIconW")]
    private static extern bool Shell_NotifyIcon(uint message, ref NotifyIconData data);

    [DllImport("shell32.dll", CharSet = CharSet.Unicode, EntryPoint = "ExtractIconW")]
    private static extern IntPtr ExtractIcon(IntPtr instance, string exeFileName, uint iconIndex);

    [DllImport("user32.dll")]
    private static extern bool DestroyIcon(IntPtr icon);

    [DllImport("user32.dll")]
    private static extern bool GetCursorPos(out CursorPoint point);

    [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegisterWindowMessageW")]
    private static extern int RegisterWindowMessage(string message);
}
