/*
 * Picks the image for a breach or online account: the given logo string when it is non-empty and
 * does not contain "nologo.png", otherwise a placeholder from the WPF application's resources.
 */
using System.Windows;
using PelvaZo.Core.Identity;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

public class IdentityLogoService : IIdentityLogoService
{
    private const string LOGO_GENERIC_ACCOUNT = "MB.Image.GenericAccount";
    private const string NO_LOGO = "MB.Image.NoLogo";
    private const string NO_LOGO_PNG = "nologo.png";

    public object GetLogo(LogoType logoType, string logo = null)
    {
        return !string.IsNullOrEmpty(logo) && !logo.Contains(NO_LOGO_PNG) ? logo :
            logoType switch
            {
                LogoType.OnlineAccount => Application.Current.Resources[LOGO_GENERIC_ACCOUNT],
                LogoType.Breach => Application.Current.Resources[NO_LOGO],
                _ => Application.Current.Resources[NO_LOGO] 
            };
    }
}
