/*
 * Declares a logo lookup by logo type with an optional logo string; the result may be null.
 */
using PelvaZo.Core.Identity;

#nullable enable
namespace PelvaZo.Services.Interfaces;

public interface IIdentityLogoService
{
    object? GetLogo(LogoType logoType, string? logo = null);
}
#nullable restore
