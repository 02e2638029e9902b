/*
 * Three-way answer; Unknown is 0, so a default value reads as Unknown.
 */
namespace PelvaZo.Services.Enums
{
    public enum DFPScanCompleted
    {
        Unknown,
        No,
        Yes
    }
}
