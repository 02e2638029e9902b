using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// Opens the premium cart for the upsell buttons of the settings pages and dialogs, through the
/// shortened cart funnel (cart in the browser, "Launch Cart" event with the caller as source).
/// </summary>
public class LaunchCartService : ILaunchCartService
{
    private readonly IShortenLaunchCartFunnelExperimentService _shortenLaunchCartFunnelExperimentService;

    public LaunchCartService(IShortenLaunchCartFunnelExperimentService shortenLaunchCartFunnelExperimentService)
    {
        _shortenLaunchCartFunnelExperimentService = shortenLaunchCartFunnelExperimentService;
    }

    public void OpenUpgradeToPremium(string source) => _shortenLaunchCartFunnelExperimentService.Run(source);
}
