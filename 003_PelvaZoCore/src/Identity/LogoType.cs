namespace PelvaZo.Core.Identity;

/// <summary>
/// What an identity result's logo stands for, which picks its fallback image.
/// </summary>
public enum LogoType
{
    Breach,
    OnlineAccount
}
