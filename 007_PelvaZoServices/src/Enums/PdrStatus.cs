/*
 * Invalid is 0, the default; NotActivated is the last value, 4.
 */
namespace PelvaZo.Services.Enums
{
    public enum PdrStatus
    {
        Invalid,
        Pending,
        Activated,
        Cancelled,
        NotActivated
    }
}
