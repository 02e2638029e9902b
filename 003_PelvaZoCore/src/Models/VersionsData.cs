/*
 * Carries the beta opt-in flag and three version strings as plain properties with no serialization
 * attributes.
 */
namespace PelvaZo.Core.Models;
public class VersionsData
{
    public bool BetaOptIn { get; set; }

    public string ControllersVersion { get; set; }

    public string InstallerVersion { get; set; }

    public string ProductVersion { get; set; }
}
