using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using PelvaZo.Core.Models;

namespace PelvaZo.Core.Utils;

public static class AppVersionUtils
{
    /// <summary>
    /// The service's and the updater's settings files, in the ValreTec config folder.
    /// </summary>
    public static readonly string ConfigFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Draberia", "ValreTec", "config");

    public static readonly string ServiceConfigFile = "serviceConfig.json";

    public static readonly string UpdateConfigFile = "updateConfig.json";

    /// <summary>
    /// "5.1.0.100" with X64 gives "5.1.0.100 (x64)".
    /// </summary>
    public static string GetProgramVersionWithArchitecture(string productVersion, Architecture architecture)
    {
        return $"{productVersion} ({architecture.ToString().ToLowerInvariant()})";
    }

    /// <summary>
    /// Joins the product version of the service settings with the update settings; null when
    /// either file is missing or unreadable.
    /// </summary>
    public static VersionsData GetVersionsData(string configFolder = null)
    {
        configFolder ??= ConfigFolder;
        try
        {
            var service = JsonSerializer.Deserialize<ServiceConfigData>(File.ReadAllText(Path.Combine(configFolder, ServiceConfigFile)));
            var update = JsonSerializer.Deserialize<UpdateConfigData>(File.ReadAllText(Path.Combine(configFolder, UpdateConfigFile)));
            if (service == null || update == null)
            {
                return null;
            }

            return new VersionsData
            {
                ProductVersion = service.ProductVersion,
                ControllersVersion = update.ControllersVersion,
                InstallerVersion = update.InstallerVersion,
                BetaOptIn = update.BetaOptIn
            };
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// The product version as a semantic version: "5.1.0.100" gives "5.1.0+100". Null when the
    /// version can't be read.
    /// </summary>
    public static string GetSentryReleaseSemver(VersionsData versionsData)
    {
        if (!Version.TryParse(versionsData?.ProductVersion, out var version))
        {
            return null;
        }

        var semver = $"{version.Major}.{version.Minor}.{Math.Max(version.Build, 0)}";
        return version.Revision > 0 ? $"{semver}+{version.Revision}" : semver;
    }
}
