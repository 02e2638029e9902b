/*
 * Backs a dashboard card for the Windows firewall control feature: it exposes the service's
 * current profile and opens the firewall control modal when clicked. While the view is navigated
 * to, the service's ProfileChanged event makes the card re-announce CurrentProfile, which is read
 * from the service on each access rather than stored.
 */
using PelvaZo.Services;
using Prism.Commands;
using Prism.Events;
using PelvaZo.Enums;
using PelvaZo.Extensions;
using PelvaZo.Events;
using Prism.Mvvm;
using Prism.Regions;
using WindowsFirewallControl;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class WindowsFirewallControlCardViewModel : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IWindowsFirewallControlService _windowsFirewallControlService;

        private DelegateCommand _cardClickedCommand;
        private DelegateCommand _settingsCommand;

        public WindowsFirewallControlCardViewModel(IEventAggregator eventAggregator,
            IWindowsFirewallControlService windowsFirewallControlService)
        {
            _eventAggregator = eventAggregator;
            _windowsFirewallControlService = windowsFirewallControlService;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Subscribed only between OnNavigatedTo and OnNavigatedFrom, so profile changes are
            // not tracked while the card is off screen.
            _windowsFirewallControlService.ProfileChanged += OnProfileChanged;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _windowsFirewallControlService.ProfileChanged -= OnProfileChanged;
        }

        public DelegateCommand SettingsCommand =>
            _settingsCommand ?? (_settingsCommand = new DelegateCommand(ExecuteSettingsCommand));
        
        public DelegateCommand CardClickedCommand =>
            _cardClickedCommand ?? (_cardClickedCommand = new DelegateCommand(ExecuteCardClickedCommand));

        /// <summary>
        /// Not cached: each binding read calls GetProfile, so the notification in OnProfileChanged
        /// is what refreshes the display.
        /// </summary>
        public Profile CurrentProfile => _windowsFirewallControlService.GetProfile();
        
        private void OnProfileChanged()
        {
            RaisePropertyChanged(nameof(CurrentProfile));
        }

        private void ExecuteSettingsCommand()
        {
        }

        private void ExecuteCardClickedCommand()
        {
            // The modal type argument selects which primary modal the listener shows.
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.WindowsFirewallControl);
        }
    }
}
