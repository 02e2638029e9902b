/*
 * Invalid is 0; FullPeformance, SmallPerformance and NoPerfomance are aliases of values 1, 2 and 3
 * respectively.
 */
namespace PelvaZo.Services.Enums.TrialExpired
{
    public enum ScannerCardState
    {
        Invalid,
        ScannerUsedThreatsFound,
        ScannerUsedThreatsNotFound,
        ScannerNotUsed,
        FullPeformance = ScannerUsedThreatsFound,
        SmallPerformance = ScannerUsedThreatsNotFound,
        NoPerfomance = ScannerNotUsed,
    }
}
