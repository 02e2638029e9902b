using Draberia.Protection.Interop;

namespace PelvaZo.Services;

/// <summary>
/// Implicit values starting at 0 with Idle, so order matters if the number is stored.
/// </summary>
public enum ScanState
{
    ScanState_Idle,
    ScanState_Scanning,
    ScanState_Paused,
    ScanState_Completed,
    ScanState_Cancelled,
    ScanState_Error,
    ScanState_ShuttingDown,
    // States the service does not report; the callers test for them beside the ones it does.
    NoThreatsFound,
    Removed,
    // The service's states under the names the callers use.
    Unknown = ScanState_Idle,
    Clean = ScanState_Idle,
    Scanning = ScanState_Scanning,
    Running = ScanState_Scanning,
    InProgress = ScanState_Scanning,
    Paused = ScanState_Paused,
    Completed = ScanState_Completed,
    Finished = ScanState_Completed,
    Done = ScanState_Completed,
    ResultsDisplaying = ScanState_Completed,
    Cancelled = ScanState_Cancelled,
    Canceled = ScanState_Cancelled,
    Stopped = ScanState_Cancelled,
    Failed = ScanState_Error,
    CleanupError = ScanState_Error,
}
