/*
 * Windows releases, oldest to newest; Unknown is zero, the default.
 */
namespace PelvaZo.Core;

public enum WindowsVersion
{
    Unknown,
    Windows2003,
    Vista,
    Win7,
    Win8,
    Win8_1,
    Win10,
    Win11
}
