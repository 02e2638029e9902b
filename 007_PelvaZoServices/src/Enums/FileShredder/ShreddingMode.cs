/*
 * Unused is 0, so an unset mode is Unused, not Basic.
 */
namespace PelvaZo.Services.Enums.FileShredder
{
    public enum ShreddingMode
    {
        Unused,
        Basic,
        Thorough,
        Paranoid
    }
}
