namespace PelvaZo.Services;

/// <summary>
/// Represents detection information for browser-based threats and malicious content.
/// </summary>
public record class BrowserGuardDetection
{
    /// <summary>
    /// Gets or initializes the URL string.
    /// </summary>
    public string Url { get; init; }

    /// <summary>
    /// Gets or initializes the category string.
    /// </summary>
    public string Category { get; init; }
}
