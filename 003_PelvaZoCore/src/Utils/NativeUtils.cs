/*
 * Windows API entry points declared for P/Invoke, without wrappers; callers handle each return
 * code, handle and buffer themselves.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace PelvaZo.Core.Utils;

/// <summary>
/// Windows API functions the program calls directly.
/// </summary>
public static class NativeUtils
{
    [DllImport("oleaut32.dll", CharSet = CharSet.Unicode)]
    public static extern int LoadRegTypeLib(ref Guid rguid, ushort wVerMajor, ushort wVerMinor, int lcid, out ITypeLib typeLib);

    /// <summary>
    /// SetLastError lets a caller read Marshal.GetLastWin32Error after a failed open; the returned
    /// handle must be passed to CloseHandle.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern IntPtr CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes,
        uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool CloseHandle(IntPtr handle);

    /// <summary>
    /// bufferSize is the StringBuilder's capacity in characters, and the result is written into it.
    /// </summary>
    [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
    public static extern bool PathUnExpandEnvStrings(string path, StringBuilder unexpandedPath, uint bufferSize);

    /// <summary>
    /// size is the byte size of value, 4 for an int; the result is an HRESULT.
    /// </summary>
    [DllImport("dwmapi.dll")]
    public static extern int DwmSetWindowAttribute(IntPtr hwnd, DwmWindowAttribute attribute, ref int value, int size);

    [DllImport("shell32.dll")]
    public static extern int SHQueryUserNotificationState(out int state);

    [DllImport("user32.dll")]
    public static extern int GetSystemMetrics(int index);

    [DllImport("kernel32.dll")]
    public static extern int GetUserGeoID(int geoClass);
}
