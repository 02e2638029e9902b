/*
 * Holds an installed application's display name, publisher, install location and uninstall string
 * as plain settable strings.
 */
namespace PelvaZo.Core.Models;

public class InstalledApplication
{
    public string DisplayName { get; set; }

    public string Publisher { get; set; }

    public string InstallLocation { get; set; }

    public string UninstallString { get; set; }
}
