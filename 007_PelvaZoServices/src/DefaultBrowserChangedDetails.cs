namespace PelvaZo.Services;

/// <summary>
/// A message indicating that the default browser has changed.
/// </summary>
public record class DefaultBrowserChangedDetails
{
    /// <summary>
    /// Get or init the SID of the user whose default browser was changed.
    /// Either current user or other user in the system.
    /// </summary>
    public string UserSid { get; init; }

    /// <summary>
    /// Get or init the name of the new default browser (e.g., "Google Chrome").
    /// </summary>
    public string DefaultBrowserName { get; init; }

    /// <summary>
    /// Get or init the executable path of the new default browser
    /// (e.g., "C:\\Program Files\\Google\\Chrome\\Application\\chrome.exe").
    /// </summary>
    public string DefaultBrowserPath { get; init; }
}//record
