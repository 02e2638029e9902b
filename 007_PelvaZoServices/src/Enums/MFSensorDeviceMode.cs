/*
 * Two modes; Controller is 0 and therefore the default.
 */
namespace PelvaZo.Services.Enums
{
    public enum MFSensorDeviceMode
    {
        Controller,
        Shared
    }
}
