using Draberia.Protection.Interop;

namespace PelvaZo.Services;

/// <summary>
/// Details of an Anti-Malware Service Exclusion.
/// </summary>
public record class MWACExclusionDetails
{
    /// <summary>
    /// Get or init the ID of the exclusion.
    /// </summary>
    public string ID { get; init; }

    /// <summary>
    /// Get or init the exclusion type.
    /// </summary>
    public _MwacExclusionType ExclusionType { get; init; }

    /// <summary>
    /// Get or init the path of the excluded object.
    /// </summary>
    public string Path { get; init; }
}
