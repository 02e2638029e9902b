/*
 * The enum is internal because it has no access modifier; On is 0.
 */
namespace PelvaZo.Services.Enums
{
    enum WscSecurityProductState
    {
        On,
        Off,
        Snoozed,
        Expired
    }
}
