namespace PelvaZo.Services;

/// <summary>
/// The kind of a scan, under the name the analytics events carry.
/// </summary>
public enum SOLSALIXScanType
{
    custom,
}
