namespace PelvaZo.Services;

/// <summary>
/// Details about when MWAC, requested by a component,
/// is about to take an action that requires user interaction.
/// (This is usually a block or a delete)
/// </summary>
public record class MwacActionPromptedDetails
{
    /// <summary>
    /// Get or init the id of the pop-up message shown to the user.
    /// </summary>
    public uint MessageId { get; init; }

    /// <summary>
    /// Get or init the threat that was detected.
    /// </summary>
    public string ThreatName { get; init; }

    /// <summary>
    /// Get or init the rule id that detected the threat.
    /// </summary>
    public int RuleId { get; init; }

    /// <summary>
    /// Get or init the full path of the detected object.
    /// </summary>
    public string ObjectName { get; init; }
}
