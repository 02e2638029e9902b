/*
 * Checks the startup applications page against an in-memory registry that holds one Run entry
 * under the current user. The page loads the entry when navigated to and shows it switched on.
 * Turning the switch off goes through the startup applications service, so a fresh read of the
 * registry reports the entry as disabled.
 */
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Ioc;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>The Tools' startup applications page on the registry's Run entries (held in memory: no registry here).</summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class StartupAppsPageTests : ProtectionServiceTest
{
    private const string UserRun = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Run";

    [Fact]
    public void The_page_lists_a_run_entry_and_its_switch_turned_off_disables_it_at_start()
    {
        var container = AppContainer.Create(_valreTec, _unsubscription);
        container.RegisterInstance(Fake.Of<IAmplitudeService>((_, _) => null));
        var registry = new InMemoryRegistry();
        // The command line quotes a path that contains spaces and adds an argument. The page still
        // has to list the entry by the file name chat.exe.
        registry.Set(UserRun, "Chat", "\"C:\\Program Files\\Chat\\chat.exe\" --minimized");
        container.RegisterInstance<IRegistryService>(registry);
        var page = container.Resolve<StartupAppsViewModel>();

        page.OnNavigatedTo(null);
        var chat = Assert.Single(page.StartupApplications, app => app.FileName == "chat.exe");
        Assert.True(chat.Checked);
        chat.Checked = false;

        Assert.False(chat.Checked);
        // Still a single entry, so turning the switch off keeps the Run entry and marks it
        // disabled rather than removing it.
        Assert.False(Assert.Single(container.Resolve<IStartupApplicationsService>().GetStartupAppsFromRegistry()).StartupEnabled);
    }
}
