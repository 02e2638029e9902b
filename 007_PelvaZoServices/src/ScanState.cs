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
}
