/*
 * Checks that choosing a profile on the firewall overview sets it through the service and the
 * elevated helper on the firewall, and that the overview's CurrentProfile follows. The fake
 * firewall keeps a single profile variable, which GetProfile reads and SetProfile writes.
 */
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Services;
using PelvaZo.ViewModels;
using Prism.Regions;
using WindowsFirewallControl;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

public class WindowsFirewallControlOverviewTests
{
    [Fact]
    public void ChoosingAProfile_SetsItInTheFirewall_AndTheOverviewShowsIt()
    {
        var profile = Profile.Low;
        var firewall = Fake.Of<IWFCService>((method, args) =>
        {
            switch (method.Name)
            {
                case nameof(IWFCService.GetProfile):
                    return profile;
                case nameof(IWFCService.SetProfile):
                    profile = (Profile)args[0];
                    return true;
            }

            return null;
        });
        var overview = new WindowsFirewallControlOverviewViewModel(new WindowsFirewallControlService(firewall, new AssistantProxy(new ElevatedHelper(firewall), NullLoggerFactory.Instance), NullLoggerFactory.Instance));
        var shown = new List<Profile>();
        // Change notifications may come from threads other than the test's, so the list is locked
        // on every write and read.
        overview.PropertyChanged += (_, e) =>
        {
            lock (shown)
            {
                shown.Add(overview.CurrentProfile);
            }
        };

        overview.OnNavigatedTo(new NavigationContext(null, null));
        overview.SetProfileCommand.Execute(Profile.High);

        Assert.True(SpinWait.SpinUntil(() => { lock (shown) return shown.Count >= 3; }, 5000));
        // The first change reports the Low read on navigation; the next two come after SetProfile
        // and already read High.
        Assert.Equal([Profile.Low, Profile.High, Profile.High], shown);
    }
}
