using System.Collections.ObjectModel;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// The privacy controls' Windows privacy settings tab: each supported setting with its current
    /// state, read from Windows on arrival. Switching one writes it through the service; the list
    /// is then read again, so a refused change shows the setting as it still is.
    /// </summary>
    public class WindowsPrivacySettingsViewModel : BindableBase, INavigationAware
    {
        private readonly IWindowsPrivacySettingsService _windowsPrivacySettingsService;
        private DelegateCommand<WindowsPrivacySetting> _toggleSettingCommand;

        public WindowsPrivacySettingsViewModel(IWindowsPrivacySettingsService windowsPrivacySettingsService)
        {
            _windowsPrivacySettingsService = windowsPrivacySettingsService;
        }

        public ObservableCollection<WindowsPrivacySetting> PrivacySettings { get; } = [];

        public DelegateCommand<WindowsPrivacySetting> ToggleSettingCommand => _toggleSettingCommand ??=
            new DelegateCommand<WindowsPrivacySetting>(OnToggleSetting);

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _windowsPrivacySettingsService.Configure();
            Reload();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext) { }

        private void OnToggleSetting(WindowsPrivacySetting setting)
        {
            if (setting == null)
            {
                return;
            }

            _windowsPrivacySettingsService.SetPrivacySetting(setting.SettingType,
                !_windowsPrivacySettingsService.IsSettingEnabled(setting.SettingType));
            Reload();
        }

        private void Reload()
        {
            PrivacySettings.Clear();
            foreach (var setting in _windowsPrivacySettingsService.PrivacySettings)
            {
                PrivacySettings.Add(setting with { });
            }
        }
    }
}
