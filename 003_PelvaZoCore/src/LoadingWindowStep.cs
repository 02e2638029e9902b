namespace PelvaZo.Core;

/// <summary>
/// List of loading steps to report to the loading window.
/// </summary>
public enum LoadingWindowStep
{
    /// <summary>
    /// Members are numbered 0 to 3 in declaration order, so reordering changes their numeric
    /// values.
    /// </summary>
    Starting,
    ConnectToService,
    InitializingUI,
    FinishingUp,
    Init = Starting,
    ApplyTheme = Starting,
    LoadFrequentlyUsed = ConnectToService,
    Connect = ConnectToService,
    LoadAll = InitializingUI,
    UpdateDatabase = InitializingUI,
    Complete = FinishingUp
}
