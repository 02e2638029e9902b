/*
 * Windows Update state; Unknown is zero, so an unset field reads Unknown.
 */
namespace PelvaZo.Services.Dto;

public enum WindowsUpdatesStatus
{
    Unknown,
    DisabledService,
    DisabledBySetting,
    Enabled,
}
