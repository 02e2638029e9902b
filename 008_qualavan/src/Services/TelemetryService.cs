namespace qualavan.Services;

/// <summary>
/// Collects the answers of one survey run. Send writes them to the program's log; no analytics
/// server is reached from here.
/// </summary>
public class TelemetryService
{
    public static TelemetryService Current { get; } = new TelemetryService();

    /// <summary>
    /// True when the reasons were skipped.
    /// </summary>
    public bool IsSkipFlow { get; set; }

    /// <summary>
    /// The view key of the chosen reason; empty when skipped.
    /// </summary>
    public string SelectedOption { get; set; } = string.Empty;

    public string FeedbackText { get; set; } = string.Empty;

    public void Send()
    {
        Utilities.Log($"Uninstall survey: skipped={IsSkipFlow}, option='{SelectedOption}', feedback='{FeedbackText}'");
    }
}
