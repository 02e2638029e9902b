/*
 * Startup approval states stored as a byte with fixed, non-consecutive values.
 */
namespace PelvaZo.Services;

public enum StartupApprovedStatus : byte
{
    Enabled = 2,
    Disabled = 3,
    SystemEnabled = 6,
    SystemDisabled = 7,
}
