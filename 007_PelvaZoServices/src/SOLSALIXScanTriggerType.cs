namespace PelvaZo.Services;

/// <summary>
/// What started a scan, under the name the analytics events carry.
/// </summary>
public enum SOLSALIXScanTriggerType
{
    manual,
}
