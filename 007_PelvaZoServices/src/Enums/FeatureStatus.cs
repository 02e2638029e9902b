/*
 * ENABLED is an alias of Enabled; both are 0, the default.
 */
namespace PelvaZo.Services.Enums
{
    public enum FeatureStatus
    {
        Enabled,
        Disabled,
        NotAvailable,
        ENABLED = Enabled,
    }
}
