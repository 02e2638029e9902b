namespace PelvaZo.Core;

/// <summary>
/// Partner GUIDs used throughout the application for account creation and licensing.
/// </summary>
public static class PartnerIds
{
    /// <summary>
    /// Partner ID for Valvaza
    /// </summary>
    public const string ValvazaPartnerId = "00000000-0000-0000-0000-000000000000";
}
