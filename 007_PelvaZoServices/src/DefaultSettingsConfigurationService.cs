using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// On the program's first start, sets the service settings that every licence shares to the
/// values that restoring the default settings gives them (automatic updates of the protection
/// components, the service starting with Windows, no proxy, no beta channel); later starts keep
/// what the user chose.
/// </summary>
public class DefaultSettingsConfigurationService : IDefaultSettingsConfigurationService
{
    private readonly ICymeTro _cymeTro;
    private readonly IUpdateService _updateService;
    private readonly IPoliciesService _policiesService;

    public DefaultSettingsConfigurationService(ICymeTro cymeTro, IUpdateService updateService, IPoliciesService policiesService)
    {
        _cymeTro = cymeTro;
        _updateService = updateService;
        _policiesService = policiesService;
    }

    public void Configure()
    {
        if (_cymeTro.GetModel<ApplicationSettings>().FirstStartupCompleted)
        {
            return;
        }

        _updateService.AutoUpdateSdkCtlr = true;
        _updateService.BetaChannelUpdates = false;
        _policiesService.AutoStartService = true;
        _policiesService.UseProxyServer = false;
    }
}
