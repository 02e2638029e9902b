using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Navigation;
using PelvaZo.Services;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// The firewall modal (PrimaryModalType.WindowsFirewallControl): its overview, logs and rules
    /// tabs, each shown in the firewall's content region through the navigation service. A "tab"
    /// parameter opens that tab; without one the overview shows. Opening it while no logs are loaded
    /// starts the logs tab's first load, which that tab shows when it is reached.
    /// </summary>
    public class WindowsFirewallControlViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly INavigationService _navigationService;
        private readonly IWindowsFirewallControlService _windowsFirewallControlService;
        private DelegateCommand _closeCommand;
        private int _selectedTabIndex;

        public WindowsFirewallControlViewModel(IEventAggregator eventAggregator, INavigationService navigationService,
            IWindowsFirewallControlService windowsFirewallControlService)
        {
            _eventAggregator = eventAggregator;
            _navigationService = navigationService;
            _windowsFirewallControlService = windowsFirewallControlService;
        }

        public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(() => _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish());

        public bool KeepAlive => false;

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set
            {
                if (SetProperty(ref _selectedTabIndex, value))
                {
                    ShowTab();
                }
            }
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The logs tab shows the first load when it is reached: the service's last request, at
            // first the page's first choices (20 entries, both ways, blocked). Once logs are loaded,
            // only the page's Refresh loads again (each load starts the elevated helper).
            if (!_windowsFirewallControlService.AreLogsLoaded)
            {
                _ = _windowsFirewallControlService.LoadLogsAsync(_windowsFirewallControlService.LogsCount,
                    _windowsFirewallControlService.LogsDirection, _windowsFirewallControlService.LogsAction);
            }

            _selectedTabIndex = navigationContext.Parameters.TryGetValue<WindowsFirewallControlTab>("tab", out var tab) ? (int)tab : 0;
            RaisePropertyChanged(nameof(SelectedTabIndex));
            ShowTab();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext) =>
            _navigationService.TransitionToState(NavigationState.MainWindowsFirewallControl);

        private void ShowTab() => _navigationService.TransitionToState((WindowsFirewallControlTab)SelectedTabIndex switch
        {
            WindowsFirewallControlTab.Logs => NavigationState.WindowsFirewallControlLogs,
            WindowsFirewallControlTab.Rules => NavigationState.WindowsFirewallControlRules,
            _ => NavigationState.WindowsFirewallControlOverview
        });
    }
}
