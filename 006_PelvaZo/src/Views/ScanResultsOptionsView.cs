namespace PelvaZo.Views;

/// <summary>
/// Navigation parameter keys that the scan select page reads to pick what it opens.
/// </summary>
public static class ScanResultsOptionsView
{
    public const string ShowScanReport = "showScanReport";
}
