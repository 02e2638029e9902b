/*
 * Runs FileShredderViewModel and the FilesShred confirmation against an IFileShredderService whose
 * handler holds the current status and the ShredderStatusChanged subscriber, and records each
 * ordinary method call. The Status helper sets the status and then invokes the stored subscriber,
 * as the service would report a change. The test walks the shredding action through starting via
 * the FilesShred modal, pausing, resuming and finishing. It then checks the recorded calls in
 * order and the navigation back to the Tools main page.
 */
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Interfaces;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Enums.FileShredder;
using PelvaZo.Services.Interfaces;
using PelvaZo.ViewModels;
using PelvaZo.ViewModels.SecondaryModals;
using Prism.Events;
using Prism.Regions;
using Prism.Services.Dialogs;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

public class FileShredderPageTests
{
    [Fact]
    public void ShreddingAction_StartsThroughTheConfirmation_PausesAndResumesTheRun_AndClosesItOnceFinished()
    {
        var events = new EventAggregator();
        var status = ShredderStatus.Idle;
        Action<ShredderStatus> statusChanged = null;
        var calls = new List<string>();
        var service = Fake.Of<IFileShredderService>((method, args) =>
        {
            // Event subscriptions and property reads arrive under their add_ and get_ accessor
            // names and are answered here.
            switch (method.Name)
            {
                case "add_ShredderStatusChanged":
                    statusChanged = (Action<ShredderStatus>)args[0];
                    return null;
                case "get_ShredderStatus":
                    return status;
                case "get_Items":
                    return new[] { new ShredderItem { Id = 1, Name = "a.txt", Status = ItemStatus.ReadyToShred, FileCount = 3 } };
                case "get_ShredDetails":
                    return new ShredDetails();
            }

            // The underscore check keeps any other accessor out of the recorded calls.
            if (!method.Name.Contains('_'))
            {
                // A call with one argument is recorded with that argument, as in Start(Thorough);
                // other calls are recorded by name only.
                calls.Add(method.Name + (args.Length == 1 ? $"({args[0]})" : string.Empty));
            }

            return null;
        });
        var amplitude = Fake.Of<IAmplitudeService>((_, _) => null);
        var page = new FileShredderViewModel(events, Fake.Of<IDialogService>((_, _) => null), amplitude, service, NullLoggerFactory.Instance);
        ISecondaryModalEventPayload modal = null;
        IMainContentRegionNavigationParams navigation = null;
        events.GetEvent<DisplaySecondaryModalEvent>().Subscribe(payload => modal = payload);
        events.GetEvent<MainContentRegionNavigationRequested>().Subscribe(payload => navigation = payload);
        void Status(ShredderStatus changed)
        {
            status = changed;
            statusChanged(changed);
        }

        // statusChanged is set only once the page subscribes, and Status would throw if it were
        // still null.
        page.OnNavigatedTo(new NavigationContext(null, null));
        // While the service is idle, the action opens the FilesShred confirmation instead of
        // shredding.
        page.ShreddingAction.Execute();
        Assert.Equal(SecondaryModalType.FilesShred, modal.ModalType);
        var confirmation = new FilesShredViewModel(events, amplitude, service);
        // The confirmation receives the modal's own parameters; ItemsCount is 3, taken from the
        // single item's FileCount.
        confirmation.OnNavigatedTo(new NavigationContext(null, null, modal.NavigationParameters));
        Assert.Equal(3, confirmation.ItemsCount);
        confirmation.ShreddingMode = ShreddingMode.Thorough;
        // Records Start(Thorough) with the mode chosen above.
        confirmation.ShredCommand.Execute("buttonShred");

        Status(ShredderStatus.InProgress);
        // While InProgress, the action records Pause.
        page.ShreddingAction.Execute();
        Status(ShredderStatus.Pausing);
        // While Pausing, the action cannot run.
        Assert.False(page.ShreddingAction.CanExecute());
        Status(ShredderStatus.Paused);
        // While Paused, the action records Resume.
        page.ShreddingAction.Execute();
        Status(ShredderStatus.Complete);
        Assert.Equal(100, page.ShredProgressValue);
        // After Complete, the action records Done and asks for the Tools main page.
        page.ShreddingAction.Execute();

        Assert.Equal(["Start(Thorough)", "Pause", "Resume", "Done"], calls);
        Assert.Equal(ToolsPage.Main, Assert.IsType<ToolsMainContentRegionNavigationParams>(navigation).ToolsPage);
    }
}
