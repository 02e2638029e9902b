/*
 * Free is 0, so the default value of this enum is Free.
 */
namespace PelvaZo.Services.Enums
{
    public enum VPNServerMode
    {
        Free,
        Paid
    }
}
