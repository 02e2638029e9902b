/*
 * CurrentProfile asks the service on every read, so raising its change is all a refresh needs. The
 * view picks from four profiles. SetProfileCommand awaits the service's change and then raises
 * CurrentProfile, and the service's ProfileChanged, followed while the tab is shown, raises it
 * again.
 */
using PelvaZo.Services;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using WindowsFirewallControl;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// The firewall's overview tab: the filtering profile Windows has now, which the profile
    /// converters describe, and the choice of another one, set through the firewall service.
    /// </summary>
    public class WindowsFirewallControlOverviewViewModel : BindableBase, INavigationAware
    {
        private readonly IWindowsFirewallControlService _windowsFirewallControlService;
        private DelegateCommand<object> _setProfileCommand;

        public WindowsFirewallControlOverviewViewModel(IWindowsFirewallControlService windowsFirewallControlService)
        {
            _windowsFirewallControlService = windowsFirewallControlService;
        }

        public Profile[] Profiles { get; } = [Profile.High, Profile.Medium, Profile.Low, Profile.Disabled];

        public Profile CurrentProfile => _windowsFirewallControlService.GetProfile();

        public DelegateCommand<object> SetProfileCommand => _setProfileCommand ??= new DelegateCommand<object>(async profile =>
        {
            // A parameter that is not a Profile, null included, is ignored.
            if (profile is Profile selected)
            {
                await _windowsFirewallControlService.SetProfileAsync(selected);
                RaisePropertyChanged(nameof(CurrentProfile));
            }
        });

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _windowsFirewallControlService.ProfileChanged += OnProfileChanged;
            // Read again on arrival, since changes made while the tab was away raised nothing
            // here.
            RaisePropertyChanged(nameof(CurrentProfile));
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext) =>
            _windowsFirewallControlService.ProfileChanged -= OnProfileChanged;

        private void OnProfileChanged() => RaisePropertyChanged(nameof(CurrentProfile));
    }
}
