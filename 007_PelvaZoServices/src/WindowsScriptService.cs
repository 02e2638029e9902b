using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// Runs the system tweaks of WindowsScriptDefinitions: the payload chosen by the selection is
/// written to a batch file and run elevated by the command interpreter.
/// </summary>
public class WindowsScriptService : IWindowsScriptService
{
    private const string RestorePointScriptKey = "CreateRestorePoint";

    private readonly ILogger _logger;
    private readonly IReadOnlyList<WindowsScript> _scripts = WindowsScriptDefinitions.GetScripts();

    public WindowsScriptService(ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<WindowsScriptService>();
    }

    /// <summary>The categories the scripts use, in the enum's order.</summary>
    public IReadOnlyList<WindowsScriptCategory> GetScriptCategories() =>
        Enum.GetValues<WindowsScriptCategory>().Where(category => _scripts.Any(script => script.Category == category)).ToList();

    public IReadOnlyList<WindowsScript> GetScriptsForCategory(WindowsScriptCategory category) =>
        _scripts.Where(script => script.Category == category).ToList();

    public void CreateRestorePoint() => RunScript(_scripts.First(script => script.Key == RestorePointScriptKey), 1);

    /// <summary>
    /// A dropdown script runs the payload whose ordinal is the selection; any other runs its enable
    /// payload for 1 and its disable payload otherwise. False when there is nothing to run or the
    /// interpreter did not start (for instance when the user declines elevation).
    /// </summary>
    public bool RunScript(WindowsScript selectedScript, int selection)
    {
        var payload = selectedScript.UIControl == UIActionControlType.Dropdown
            ? selectedScript.DropdownPayloads?.Values.FirstOrDefault(item => item.Ordinal == selection)?.Payload
            : selection == 1 ? selectedScript.PayloadEnable : selectedScript.PayloadDisable;
        if (payload is not { Length: > 0 })
        {
            _logger.LogWarning("Script {Key} has no payload for selection {Selection}.", selectedScript.Key, selection);
            return false;
        }

        var lines = new List<string> { "@echo off" };
        lines.AddRange(payload);
        if (selectedScript.RestartExplorer)
        {
            lines.Add("taskkill /f /im explorer.exe");
            lines.Add("start explorer.exe");
        }

        var batchFile = Path.Combine(Path.GetTempPath(), $"{selectedScript.Key}-{Guid.NewGuid():N}.cmd");
        try
        {
            File.WriteAllLines(batchFile, lines);
            var process = Process.Start(new ProcessStartInfo("cmd.exe", $"/c \"{batchFile}\"")
            {
                UseShellExecute = true,
                Verb = "runas",
                WindowStyle = selectedScript.ShowTerminal ? ProcessWindowStyle.Normal : ProcessWindowStyle.Hidden
            });
            return process != null;
        }
        catch (Exception ex) when (ex is Win32Exception or IOException or UnauthorizedAccessException or PlatformNotSupportedException)
        {
            _logger.LogError(ex, "Could not run script {Key}.", selectedScript.Key);
            File.Delete(batchFile);
            return false;
        }
    }
}
