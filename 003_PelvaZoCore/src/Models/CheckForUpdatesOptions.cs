namespace PelvaZo.Core.Models;

/// <summary>
/// What a check for updates shows when it is requested.
/// </summary>
public class CheckForUpdatesOptions
{
    public bool ShowFullyUpdated { get; init; }

    public bool ShowPendingRestart { get; init; }
}
