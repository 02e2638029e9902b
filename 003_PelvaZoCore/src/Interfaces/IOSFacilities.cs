using System;
using System.Diagnostics;
using System.Windows;
using PelvaZo.Core.Enums;

namespace PelvaZo.Core.Interfaces;

/// <summary>
/// What the program asks of the operating system: browser, processes, registry, files, Windows
/// version and display settings.
/// </summary>
public interface IOSFacilities
{
    void OpenUrl(Uri uri);

    /// <summary>
    /// Starts the elevated assistant with the given arguments; false when it did not start (for
    /// instance when the user declines elevation).
    /// </summary>
    bool RunDraberiaAssistant(string arguments);

    void LaunchProcess(string path, string arguments, ProcessWindowStyle windowStyle);

    void OpenFileLocation(string path);

    void Exit(int exitCode);

    bool IsWindows8OrNewer();

    bool IsWindows10OrHigher();

    bool IsWindows11OrHigher();

    string GetWindowsVersionString();

    string GetWindowsSimplifiedVersionString();

    bool IsThreadElevated();

    bool IsSafeMode();

    bool PresentationModeEnabled();

    bool IsSha2CodeSigningAvailable();

    /// <summary>
    /// The Windows domain the computer is joined to; null when it is in none.
    /// </summary>
    string IsComputerJoinedToWindowsDomain();

    int GetGeolocation();

    Theme WindowsTheme();

    void SetImmersiveDarkMode(Theme theme, Window window);

    DefaultBrowser GetDefaultBrowser();

    bool IsChromePluginInstalled();

    object ReadRegistryValueData(string keyName, string valueName);

    bool HasKey(string keyName);

    void DeleteKey(string keyName);

    string GetApplicationName();

    string GetActiveUserName();

    string ProductNameForPath(string path);

    long GetFileSize(string path);

    DateTime FileLastModifiedOn(string path);

    string GetDownloadsFolderLocation();

    string GetDraberiaPrivacyInstallPath();

    DateTime GetCleanInstallationDateTimeUtc();

    int GetDaysSinceInstall();
}
