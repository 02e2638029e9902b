/*
 * None is an alias of Level0 (0), and Low is an alias of Suppress (3).
 */
namespace PelvaZo.Services.Enums
{
    public enum MwacNotificationLevel
    {
        Level0,
        Level1,
        Level2,
        Suppress,
        None = Level0,
        Low = Suppress
    }
}
