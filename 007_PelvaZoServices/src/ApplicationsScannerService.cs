/*
 * Lists installed programs from the registry uninstall entries and filters them by a per-type list
 * of name fragments. The private reader walks the machine's 64-bit view, then its 32-bit view,
 * then the current user's hive. It builds one record per entry that has a display name. The public
 * method keeps the records whose name contains any fragment for the requested type and drops
 * repeats of a name.
 */
using System.Security;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Models;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// Finds installed applications of a kind among the programs Windows lists as installed (the
/// uninstall entries of the machine, in both registry views, and of the user), by their names.
/// </summary>
public class ApplicationsScannerService : IApplicationsScannerService
{
    /// <summary>
    /// Path under each hive whose subkeys are the entries of the installed programs.
    /// </summary>
    private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

    /// <summary>Name parts of the remote desktop programs, compared without case.</summary>
    private static readonly string[] RemoteDesktopNames =
    [
        "TeamViewer", "AnyDesk", "Chrome Remote Desktop", "RustDesk", "Splashtop", "LogMeIn", "RealVNC", "TightVNC", "UltraVNC",
        "TigerVNC", "VNC Server", "Remote Utilities", "Supremo", "ScreenConnect", "Zoho Assist", "GoTo Resolve", "GoToAssist",
        "Ammyy", "DWService", "NoMachine", "RemotePC", "Parsec", "Radmin", "Remote Desktop Manager"
    ];

    private readonly ILogger _logger;

    public ApplicationsScannerService(ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<ApplicationsScannerService>();
    }

    public IReadOnlyCollection<InstalledApplication> GetInstalledApplications(ApplicationType applicationType)
    {
        // Types without a name list get an empty one, so no record matches and the result is
        // empty.
        var names = applicationType switch
        {
            ApplicationType.RemoteDesktop => RemoteDesktopNames,
            _ => []
        };

        // Matching is by substring without case, so "AnyDesk" also matches "AnyDesk MSI". Grouping
        // by name without case keeps the first record seen, which follows the hive order below.
        return GetInstalledApplications()
            .Where(app => names.Any(name => app.DisplayName.Contains(name, StringComparison.OrdinalIgnoreCase)))
            .GroupBy(app => app.DisplayName, StringComparer.OrdinalIgnoreCase)
            .Select(group => group.First())
            .ToList();
    }

    private List<InstalledApplication> GetInstalledApplications()
    {
        var applications = new List<InstalledApplication>();
        try
        {
            // The 64-bit machine view is read first, so its record wins when the same name also
            // appears in the 32-bit view or the user hive.
            foreach (var (hive, view) in new[]
                     {
                         (RegistryHive.LocalMachine, RegistryView.Registry64), (RegistryHive.LocalMachine, RegistryView.Registry32),
                         (RegistryHive.CurrentUser, RegistryView.Default)
                     })
            {
                using var baseKey = RegistryKey.OpenBaseKey(hive, view);
                using var uninstall = baseKey.OpenSubKey(UninstallKey);
                // A hive without the uninstall key is skipped and the scan goes on.
                if (uninstall == null)
                {
                    continue;
                }

                foreach (var name in uninstall.GetSubKeyNames())
                {
                    using var entry = uninstall.OpenSubKey(name);
                    // Entries that cannot be opened, or whose DisplayName is missing, not a string
                    // or empty, are skipped. The other three values become null when they are
                    // absent or not strings.
                    if (entry?.GetValue("DisplayName") is string { Length: > 0 } displayName)
                    {
                        applications.Add(new InstalledApplication
                        {
                            DisplayName = displayName,
                            Publisher = entry.GetValue("Publisher") as string,
                            InstallLocation = entry.GetValue("InstallLocation") as string,
                            UninstallString = entry.GetValue("UninstallString") as string
                        });
                    }
                }
            }
        }
        catch (Exception ex) when (ex is PlatformNotSupportedException or SecurityException or UnauthorizedAccessException or IOException)
        {
            // Any of these errors ends the whole scan, but the records gathered before it are
            // still returned.
            _logger.LogWarning(ex, "Could not read the installed applications.");
        }

        return applications;
    }
}
