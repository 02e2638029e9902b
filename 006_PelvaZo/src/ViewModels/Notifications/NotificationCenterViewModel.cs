/*
 * View model for a Prism-hosted notifications center. Each navigation to it logs an analytics
 * event and moves the shared navigation service to a state picked from the selected tab.
 * Navigating away, or running the close command, sets that service to Hidden and publishes a
 * closed event. KeepAlive is false, so the region does not keep this instance once it is
 * deactivated.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Navigation;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels.Notifications;

/// <summary>
/// View model controlling the tabbed notifications center
/// </summary>
public class NotificationCenterViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    /// <summary>
    /// Created on first read of CloseNotificationsCenterCommand, so bindings get the same instance
    /// every time.
    /// </summary>
    private DelegateCommand<string>? _closeNotificationsCenterCommand;
    private readonly IEventAggregator _eventAggregator;
    private readonly INavigationService _navigationService;
    private readonly IAmplitudeService _amplitudeService;
    private int _selectedTabIndex;

    /// <summary>
    /// Constructor
    /// </summary>
    public NotificationCenterViewModel(IEventAggregator eventAggregator, INavigationService navigationService, IAmplitudeService amplitudeService)
    {
        _eventAggregator = eventAggregator;
        _navigationService = navigationService;
        _amplitudeService = amplitudeService;
    }

    /// <inheritdoc />
    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent("Show NotificationCenter", null);
        // Applies the state for the current tab; a fresh instance has index 0, which gives Home.
        this.HandleTabNavigation();
    }

    /// <inheritdoc />
    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        // Returning true lets Prism reuse an existing instance for every navigation request to
        // this view.
        return true;
    }

    /// <inheritdoc />
    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent("Close NotificationCenter", null);
        Cleanup();
    }

    /// <inheritdoc/>
    public bool KeepAlive => false;


    /// <summary>
    /// Close notifications center.
    /// </summary>
    public DelegateCommand<string> CloseNotificationsCenterCommand =>
        _closeNotificationsCenterCommand ?? (_closeNotificationsCenterCommand = new DelegateCommand<string>(CloseNotificationsCenter));

    /// <summary>
    /// Selected tab tied to home category status bindable
    /// </summary>
    public int SelectedTabIndex
    {
        get => _selectedTabIndex;
        set
        {
            // Selecting the tab that is already selected triggers no second transition.
            if (value != _selectedTabIndex)
            {
                SetProperty(ref _selectedTabIndex, value);
                // Runs after SetProperty so HandleTabNavigation reads the new index.
                HandleTabNavigation();
            }
        }
    }

    /// <summary>
    /// The string argument is ignored.
    /// </summary>
    private void CloseNotificationsCenter(string obj)
    {
        _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        this.Cleanup();
    }

    private void HandleTabNavigation()
    {
        // Only index 1 gives Configuration; 0, 2 or -1 all give Home.
        var newState = SelectedTabIndex == 1 ? NavigationState.Configuration : NavigationState.Home;
        _navigationService.TransitionToState(newState);
    }
    
    /// <summary>
    /// Both OnNavigatedFrom and the close command call this.
    /// </summary>
    private void Cleanup()
    {
        _navigationService.TransitionToState(NavigationState.Hidden);
        _eventAggregator.GetEvent<NotificationsCenterClosedEvent>().Publish();
    }
}
