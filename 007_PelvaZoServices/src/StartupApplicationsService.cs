using System.IO;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// Lists the programs Windows starts at logon (the Run keys of the user and of the machine, and
/// the user's and the common startup folders) and switches them on or off the way Task Manager
/// does, through the StartupApproved values beside them.
/// </summary>
public class StartupApplicationsService : IStartupApplicationsService
{
    private const string CurrentUser = @"HKEY_CURRENT_USER\";
    private const string LocalMachine = @"HKEY_LOCAL_MACHINE\";
    private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
    private const string ApprovedRunKey = @"Software\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\Run";
    private const string ApprovedStartupFolderKey = @"Software\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\StartupFolder";

    private readonly IRegistryService _registryService;
    private readonly ILogger _logger;

    public StartupApplicationsService(IRegistryService registryService, ILoggerFactory loggerFactory)
    {
        _registryService = registryService;
        _logger = loggerFactory.CreateLogger<StartupApplicationsService>();
    }

    public IEnumerable<StartupApp> GetStartupAppsFromRegistry() =>
        GetRegistryApps(CurrentUser, false).Concat(GetRegistryApps(LocalMachine, true)).ToList();

    public IEnumerable<StartupApp> GetStartupAppsFromStartupDirectories() =>
        GetFolderApps(Environment.SpecialFolder.Startup, false).Concat(GetFolderApps(Environment.SpecialFolder.CommonStartup, true)).ToList();

    /// <summary>
    /// Writes the entry's StartupApproved value: its first byte is Enabled or Disabled, and a
    /// disabled entry keeps the time it was disabled in its last eight bytes.
    /// </summary>
    public bool SetStartupApprovedRegKey(StartupApp app, bool value)
    {
        var (key, valueName) = ApprovedValue(app);
        var data = new byte[12];
        data[0] = (byte)(value ? StartupApprovedStatus.Enabled : StartupApprovedStatus.Disabled);
        if (!value)
        {
            BitConverter.GetBytes(DateTime.UtcNow.ToFileTimeUtc()).CopyTo(data, 4);
        }

        var written = _registryService.WriteValue(key, valueName, data, RegistryValueKind.Binary);
        if (written)
        {
            app.StartupEnabled = value;
        }
        else
        {
            _logger.LogWarning("Could not write the startup state of {ValueName}.", valueName);
        }

        return written;
    }

    private IEnumerable<StartupApp> GetRegistryApps(string hive, bool systemWide)
    {
        var apps = new List<StartupApp>();
        try
        {
            foreach (var (name, command) in _registryService.GetRegistryKeyValues(hive + RunKey))
            {
                var app = new StartupApp { ValueName = name, TargetPath = TargetPath(command?.ToString()), SystemWide = systemWide };
                app.StartupEnabled = IsApproved(app);
                apps.Add(app);
            }
        }
        catch (Exception ex) when (ex is PlatformNotSupportedException or UnauthorizedAccessException or System.Security.SecurityException)
        {
            _logger.LogWarning(ex, "Could not read the startup programs of {Hive}.", hive);
        }

        return apps;
    }

    private IEnumerable<StartupApp> GetFolderApps(Environment.SpecialFolder specialFolder, bool systemWide)
    {
        var folder = Environment.GetFolderPath(specialFolder);
        if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
        {
            return [];
        }

        return Directory.EnumerateFiles(folder)
            .Where(file => !string.Equals(Path.GetFileName(file), "desktop.ini", StringComparison.OrdinalIgnoreCase))
            .Select(file =>
            {
                var app = new StartupApp { ValueName = Path.GetFileName(file), TargetPath = file, SystemWide = systemWide };
                app.StartupEnabled = IsApproved(app);
                return app;
            })
            .ToList();
    }

    /// <summary>An entry with no StartupApproved value is enabled.</summary>
    private bool IsApproved(StartupApp app)
    {
        var (key, valueName) = ApprovedValue(app);
        return _registryService.GetValue(key, valueName) is not byte[] { Length: > 0 } data
               || (StartupApprovedStatus)data[0] is StartupApprovedStatus.Enabled or StartupApprovedStatus.SystemEnabled;
    }

    private static (string Key, string ValueName) ApprovedValue(StartupApp app)
    {
        var hive = app.SystemWide ? LocalMachine : CurrentUser;
        var startupFolder = Environment.GetFolderPath(app.SystemWide ? Environment.SpecialFolder.CommonStartup : Environment.SpecialFolder.Startup);
        var inStartupFolder = !string.IsNullOrEmpty(startupFolder) && string.Equals(Path.GetDirectoryName(app.TargetPath), startupFolder, StringComparison.OrdinalIgnoreCase);
        return (hive + (inStartupFolder ? ApprovedStartupFolderKey : ApprovedRunKey), app.ValueName);
    }

    /// <summary>
    /// The program of a Run command: the quoted path, or the text up to and including ".exe", or
    /// the whole command.
    /// </summary>
    private static string TargetPath(string? command)
    {
        if (string.IsNullOrWhiteSpace(command))
        {
            return string.Empty;
        }

        command = Environment.ExpandEnvironmentVariables(command.Trim());
        if (command.StartsWith('"'))
        {
            var end = command.IndexOf('"', 1);
            return end > 0 ? command[1..end] : command.Trim('"');
        }

        var exe = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
        return exe >= 0 ? command[..(exe + 4)] : command;
    }
}
