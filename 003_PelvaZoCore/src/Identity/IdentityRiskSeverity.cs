namespace PelvaZo.Core.Identity;

/// <summary>
/// How much risk one group of identity scan results carries.
/// </summary>
public enum IdentityRiskSeverity
{
    None,
    High
}
