/*
 * Invalid is 0, so an uninitialised status reads as Invalid.
 */
namespace PelvaZo.Services.Enums
{
    public enum IdtpStatus
    {
        Invalid,
        Enrolled,
        Activated,
        Pending,
        Cancelled,
        Eligible,
        Ineligible
    }
}
