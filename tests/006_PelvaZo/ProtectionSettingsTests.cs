using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Ioc;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>The protection settings page's switches, on the services as App registers them.</summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class ProtectionSettingsTests : ProtectionServiceTest
{
    [Fact]
    public void Brute_force_protection_switched_off_on_the_page_stops_on_the_service()
    {
        var container = AppContainer.Create(_valreTec, _unsubscription);
        var mwac = container.Resolve<IMWACService>();
        _valreTec.Connect();
        mwac.SetBFPEnabled(true);
        Assert.True(mwac.BFPSettings.IsBFPEnabled);

        container.Resolve<ProtectionSettingsViewModel>().BruteForceProtection = false;

        Assert.False(mwac.BFPSettings.IsBFPEnabled);
    }
}
