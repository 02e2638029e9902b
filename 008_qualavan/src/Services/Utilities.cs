using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace qualavan.Services;

/// <summary>
/// What the survey does outside itself. The product's own program takes its automation commands
/// on the command line ("--ShowDashboard" and so on), the web pages open in the default browser,
/// and the uninstaller that started this program reads its exit code: 0 goes on uninstalling,
/// AbortUninstallExitCode stops the uninstall.
/// </summary>
public static class Utilities
{
    public const int AbortUninstallExitCode = 1;

    /// <summary>
    /// The product's program, installed beside this one.
    /// </summary>
    internal const string ProductExecutable = "PelvaZo.exe";

    internal const string MyAccountUrl    = "https://account.vendor.example";
    internal const string ClaimOfferUrl   = "https://links.vendor.example/link/pricing-inapp";
    internal const string SupportUrl      = "https://links.vendor.example/errorsnr";

    private static readonly string s_logFilePath = Path.Combine(Path.GetTempPath(), "qualavan.log");

    public static void Log(string message)
    {
        try
        {
            File.AppendAllText(s_logFilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}{Environment.NewLine}");
        }
        catch (Exception exception)
        {
            Debug.WriteLine($"{message} (log file not written: {exception.Message})");
        }
    }

    /// <summary>
    /// Closes the survey and tells the uninstaller to stop.
    /// </summary>
    public static void AbortUninstall()
    {
        Log("Uninstall aborted");
        Application.Current?.Shutdown(AbortUninstallExitCode);
    }

    /// <summary>
    /// Closes the survey and lets the uninstaller go on.
    /// </summary>
    public static void ContinueUninstall()
    {
        TelemetryService.Current.Send();
        Log("Uninstall continues");
        Application.Current?.Shutdown(0);
    }

    /// <summary>
    /// The user keeps the product: its dashboard opens and the uninstall stops.
    /// </summary>
    public static void TakeUserToDashboard()
    {
        RunProduct("--ShowDashboard");
        AbortUninstall();
    }

    public static void TakeUserToMyAccount()
    {
        OpenUrl(MyAccountUrl);
        AbortUninstall();
    }

    /// <summary>
    /// Opens the offer and leaves the survey where it is.
    /// </summary>
    public static void TakeUserToClaimOffer() => OpenUrl(ClaimOfferUrl);

    /// <summary>
    /// Opens the support page and leaves the survey where it is.
    /// </summary>
    public static void TakeUserToSupport() => OpenUrl(SupportUrl);

    public static void SwitchToSilentProtection()
    {
        RunProduct("--SwitchToSilentProtection");
        AbortUninstall();
    }

    public static void SilenceNotifications()
    {
        RunProduct("--SilenceNotifications");
        AbortUninstall();
    }

    private static void RunProduct(string automationCommand)
    {
        var path = Path.Combine(AppContext.BaseDirectory, ProductExecutable);
        try
        {
            var startInfo = new ProcessStartInfo(path) { UseShellExecute = false };
            startInfo.ArgumentList.Add(automationCommand);
            Process.Start(startInfo);
        }
        catch (Exception exception)
        {
            Log($"Can't start '{path} {automationCommand}': {exception.Message}");
        }
    }

    private static void OpenUrl(string url)
    {
        try
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
        catch (Exception exception)
        {
            Log($"Can't open '{url}': {exception.Message}");
        }
    }
}
