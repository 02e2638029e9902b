namespace PelvaZo.Services;

/// <summary>
/// Threat categories by the prefix of a detection's name. PUP keeps the web protection
/// category's number, which a website block carries as ThreatCategory.
/// </summary>
public enum ThreatCategory
{
    PUP = MWACThreatCategory.PUP,
    PUM,
}
