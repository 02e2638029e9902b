/*
 * Follows the protect-another-device modal from the download page to the code page, and back to OS
 * selection when the licence refuses a code. Region navigation creates the view models registered
 * under the view names. The dialog fake records the parameters of the dialog shown and calls its
 * callback at once with null, so the flow continues without a window. The test polls until the
 * modal holds SelectOSViewModel, then checks the dialog's header and body.
 */
using PelvaZo.Core;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Ioc;
using Prism.Regions;
using Prism.Services.Dialogs;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>Protect another device: the download page's Next asks the licence for a one-time code.</summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class ProtectAnotherDeviceTests : ProtectionServiceTest
{
    [Fact]
    public async Task Next_asks_for_a_code_and_an_unlicensed_install_is_told_why_and_sent_back_to_the_systems()
    {
        var container = AppContainer.Create(_valreTec, _unsubscription);
        IDialogParameters shown = null;
        container.RegisterInstance(Fake.Of<IAmplitudeService>((_, _) => null));
        container.RegisterInstance(Fake.Of<IDialogService>((method, args) =>
        {
            // In the intercepted call, args[1] holds the dialog parameters and args[2] the
            // callback.
            shown = (IDialogParameters)args[1];
            ((Action<IDialogResult>)args[2])(null);
            return null;
        }));
        // The views are WPF controls; their view models stand in their place under the views' names.
        container.Register(typeof(object), typeof(DownloadDraberiaViewModel), "DownloadDraberiaView");
        container.Register(typeof(object), typeof(GenerateMBCodeViewModel), "GenerateMBCodeView");
        container.Register(typeof(object), typeof(SelectOSViewModel), "SelectOSView");
        ContainerLocator.SetContainerExtension(() => container);
        container.Resolve<ILicenseService>();
        _valreTec.Connect();
        var regions = container.Resolve<IRegionManager>();
        var modal = new SingleActiveRegion { Name = RegionNames.MainWindowSecondaryModalRegion };
        regions.Regions.Add(modal);
        // The code view model answers on the context it was made on, the window's.
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());

        // Navigating with "os" set to Android makes the download page show its QR code.
        regions.RequestNavigate(RegionNames.MainWindowSecondaryModalRegion, "DownloadDraberiaView",
            new NavigationParameters { { "os", SupportedOS.Android } });
        var download = Assert.IsType<DownloadDraberiaViewModel>(Assert.Single(modal.ActiveViews));
        Assert.True(download.ShowQRCode);
        download.NextCommand.Execute("btnNext");
        // The code page is active and generating straight after Next, while its request is still
        // under way.
        var code = Assert.IsType<GenerateMBCodeViewModel>(Assert.Single(modal.ActiveViews));
        Assert.True(code.IsGenerating);

        // Polls every 20 ms for up to 10 seconds until the modal has returned to OS selection.
        var deadline = DateTime.UtcNow.AddSeconds(10);
        while (modal.ActiveViews.SingleOrDefault() is not SelectOSViewModel && DateTime.UtcNow < deadline)
        {
            await Task.Delay(20);
        }

        Assert.IsType<SelectOSViewModel>(Assert.Single(modal.ActiveViews));
        // No code is kept, and the error dialog's body names the refusal reason
        // ReturnCode_InstallationNotLicensed.
        Assert.Null(code.MBCode);
        Assert.Equal(TranslationService.GetValue("MBCodeError"), shown.GetValue<string>("header"));
        Assert.Contains("ReturnCode_InstallationNotLicensed", shown.GetValue<string>("body"));
    }
}
