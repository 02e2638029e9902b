using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Navigation;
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
    /// parameter opens that tab; without one the overview shows.
    /// </summary>
    public class WindowsFirewallControlViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly INavigationService _navigationService;
        private DelegateCommand _closeCommand;
        private int _selectedTabIndex;

        public WindowsFirewallControlViewModel(IEventAggregator eventAggregator, INavigationService navigationService)
        {
            _eventAggregator = eventAggregator;
            _navigationService = navigationService;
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
