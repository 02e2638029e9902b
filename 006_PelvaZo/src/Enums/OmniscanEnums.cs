namespace PelvaZo.Enums;

/// <summary>
/// Upsell uses int.MaxValue so it always sorts after every other page, and new pages can be added
/// before it without renumbering.
/// </summary>
public enum OmniscanPage
{
    Start,
    ScanProgress,
    ThreatScanResults,
    DFPScanResults,
    AdvisorScanResults,
    Upsell = int.MaxValue,
}

/// <summary>
/// Negative means unavailable for this session only; the non-negative values track progress from
/// not yet shown to completed or skipped.
/// </summary>
public enum OmniscanStatus
{
    // Omniscan is unavailable for current application session
    // This can happen if Omniscan took too long in this application session
    Unavailable = -1,

    // Omniscan has not yet been shown to the user
    Pending = 0,

    // Omniscan was not completed last session and is in progress
    InProgress = 1,

    // Omniscan was completed
    //  - All scans that can run have run and thus all data is present
    Completed = 2,

    // Omniscan was skipped
    //  - Only the first step was done
    //  - All other scans were skipped
    Skipped = 3,
}
