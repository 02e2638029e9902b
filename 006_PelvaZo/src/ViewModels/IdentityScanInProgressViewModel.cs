using System.Threading.Tasks;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Identity;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// Runs the footprint scan that the verified address's access token ("accessToken") allows, as the
/// first-scan flow does: the results are cached and shown, a failed scan goes to the error page.
/// </summary>
public class IdentityScanInProgressViewModel(IIdentityApi identityApi, IIdentityCacheService identityCacheService,
    IIdentityNavigator identityNavigator, IAmplitudeService amplitudeService) : BindableBase, INavigationAware
{
    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        var accessToken = navigationContext.Parameters.GetValue<string>("accessToken");
        // Identity opened again while its scan runs shows this page without a token: the running scan
        // moves the pages on when it ends.
        if (accessToken == null)
        {
            return;
        }

        amplitudeService.AddEvent(AmplitudeEventNames.StartDFPScan, new AmplitudeEventProperties
        {
            Source = navigationContext.Parameters.GetValue<string>("navigationSource")
        });
        // The pages change once the scan ends, after this navigation has finished.
        Task.Run(() => ScanAsync(accessToken));
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext) { }

    private async Task ScanAsync(string accessToken)
    {
        var response = await identityApi.GetScanResults(new IdentityGetScanResults { AccessToken = accessToken });
        if (response.Success)
        {
            identityCacheService.UpdateScanResults(response.Response.IdentityScanResultsDto);
            identityNavigator.NavigateIdentityPage(IdentityPage.ScanResults, new NavigationParameters
            {
                { "navigationSource", AmplitudeEventPropertyStrings.IdentityFlowSource }
            });
            return;
        }

        amplitudeService.AddEvent(AmplitudeEventNames.FailDFPScan, new AmplitudeEventProperties { Reason = response.Error.ToString() });
        identityNavigator.NavigateIdentityPage(IdentityPage.ScanError);
    }
}
