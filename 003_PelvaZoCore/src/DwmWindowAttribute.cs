namespace PelvaZo.Core;

/// <summary>
/// <see href="https://learn.microsoft.com/en-us/windows/win32/api/dwmapi/ne-dwmapi-dwmwindowattribute"/>
/// </summary>
public enum DwmWindowAttribute : uint
{
    /// <summary>[Windows 10 2004 b] Enable dark mode window on Windows 10</summary>
   UseImmersiveDarkModeBefore20H1 = 19,
    /// <summary>[Windows 10 20H1] Enable dark mode window on Windows 10 and later</summary>
    UseImmersiveDarkMode = 20,
}
