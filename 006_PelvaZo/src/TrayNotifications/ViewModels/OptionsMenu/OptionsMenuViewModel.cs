/*
 * Turns the two tray options-menu commands into MainWindowOpenRequested events on the Prism event
 * aggregator, which asks for the main window to open. The open command publishes only the open
 * reason. The notification-settings command first asks the tamper-protection service whether
 * notifications are locked, and publishes nothing if they are. Otherwise it publishes a payload
 * whose navigation parameters point the window at the notification settings page.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services.Events;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.TrayNotifications.ViewModels.OptionsMenu;

public class OptionsMenuViewModel : BindableBase
{
    private readonly IEventAggregator _eventAggregator;
    private readonly ITamperProtectionService _tamperProtectionService;

    private DelegateCommand _openSolsalixButtonClickedCommand;
    private DelegateCommand _goToNotificationSettingsClickedCommand;

    public OptionsMenuViewModel
    (
        IEventAggregator eventAggregator,
        ITamperProtectionService tamperProtectionService
    )
    {
        _eventAggregator = eventAggregator;
        _tamperProtectionService = tamperProtectionService;
    }

    /// <summary>
    /// Built on first read through ??= and then cached, so every binding that reads the property
    /// gets the same command instance.
    /// </summary>
    public DelegateCommand OpenDraberiaButtonClickedCommand =>
        _openSolsalixButtonClickedCommand ??= new DelegateCommand(OpenDraberiaButtonClicked);

    public DelegateCommand GoToNotificationSettingsClickedCommand =>
        _goToNotificationSettingsClickedCommand ??= new DelegateCommand(NotificationSettingsButtonClicked);

    private void OpenDraberiaButtonClicked()
    {
        _eventAggregator.GetEvent<MainWindowOpenRequested>().Publish(OpenReason.TrayOptionMenu);
    }

    private void NotificationSettingsButtonClicked()
    {
        // A true result ends the command before anything is published, so the main window does not
        // open at all.
        if (_tamperProtectionService.IsNotificationsLocked(true))
        {
            return;
        }
        // The two string keys are read by whichever handler takes the navigation parameters, so
        // they must match that handler's spelling exactly.
        _eventAggregator.GetEvent<MainWindowOpenRequested>().Publish(
            new MainWindowNavigationPayload
            {
                OpenReason = OpenReason.TrayOptionMenu,
                NavigationParameters = new NavigationParameters
                {
                    { "ShowSettingsPage", SettingsPage.Notification },
                    { "navigationSource", "notification"}
                }
            }
        );
    }
}
