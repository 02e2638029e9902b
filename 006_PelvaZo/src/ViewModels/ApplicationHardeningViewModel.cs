using System;
using System.Collections.ObjectModel;
using PelvaZo.Events.Dialogs;
using PelvaZo.Models;
using PelvaZo.Services.Interfaces;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Draberia.Protection.Interop;


namespace PelvaZo.ViewModels
{
    /// <summary>
    /// The application hardening page; its rows follow the same load, apply and restore cycle as
    /// the other settings page.
    /// </summary>
    public class ApplicationHardeningViewModel : BindableBase, INavigationAware
    {
        private readonly ITelemetryService _telemetryService;
        private readonly IAEService _aeService;
        private readonly string _rootTelemetry = "AdvancedExploitProtectionSettingsDialog.ApplicationHardeningTable.";

        private ObservableCollection<AdvancedProtectionDataModel> _applicationHardeningSettings = new ObservableCollection<AdvancedProtectionDataModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationHardeningViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="telemetryService">The telemetry service.</param>
        /// <param name="aeService">The anti-exploit service.</param>
        public ApplicationHardeningViewModel(IEventAggregator eventAggregator, ITelemetryService telemetryService, IAEService aeService)
        {
            _telemetryService = telemetryService;
            _aeService = aeService;
            // Service-side changes to an option update the matching row here, so edits made
            // elsewhere show up without reloading the page.
            _aeService.OptionChanged += OnOptionChanged;

            // subscribe to view model events
            eventAggregator.GetEvent<ApplyAntiExploitSettingsEvent>().Subscribe(ApplySettings);
            // Defaults come from re-reading the service, so this handler must run after the
            // service has reset its values.
            eventAggregator.GetEvent<RestoreDefaultsAntiExploitSettingsEvent>().Subscribe(LoadValueSettings);

            // The list is filled once here and never rebuilt, so the event handlers always find
            // the full set of rows.
            LoadSettings();
        }

        /// <summary>
        /// Showing the page drops any edits that were not applied.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext) => LoadValueSettings();

        /// <summary>
        /// True keeps this one instance for the page, so its subscriptions are not duplicated.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Applies the settings. 
        /// </summary>
        public void ApplySettings()
        {
            // Every listed option is written on apply, including ones the user left as they were.
            foreach (var setting in _applicationHardeningSettings)
            {
                _aeService.SetOption(setting.Name, setting.OptionValue);
            }
        }

        public ObservableCollection<AdvancedProtectionDataModel> ApplicationHardeningSettings
        {
            get => _applicationHardeningSettings;
            set => SetProperty(ref _applicationHardeningSettings, value);
        }

        /// <summary>
        /// The event handler for when the option has been changed
        /// </summary>
        /// <param name="option">The option that has been changed.</param>
        /// <param name="value">The new value for the option.</param>
        private void OnOptionChanged(_AeOptionName option, int value)
        {
            foreach (var setting in _applicationHardeningSettings)
            {
                // Only the first matching row is updated; options outside this page's list are
                // ignored.
                if (option == setting.Name)
                {
                    setting.OptionValue = value;
                    setting.RaisePropertiesChanged();
                    break;
                }
            }
        }

        /// <summary>
        /// Loads data from persistence into the ViewModel, replacing existing data. That way, any changes
        /// made on the model side don't persist in the ViewModel and don't get saved unless explicitly called to.
        /// </summary>
        private void LoadValueSettings()
        {
            foreach (var setting in _applicationHardeningSettings)
            {
                setting.OptionValue = _aeService.GetOption(setting.Name);
                setting.RaisePropertiesChanged();
            }
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        private void LoadSettings()
        {
            // Row order on screen and write order on apply both follow these adds.
            _applicationHardeningSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_AttackSurfaceReduction, _rootTelemetry));
            _applicationHardeningSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_Ransomware, _rootTelemetry));
            _applicationHardeningSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_ASR_APIRules, _rootTelemetry));
            _applicationHardeningSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_ASR_PowerShellRules, _rootTelemetry));
            _applicationHardeningSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_ASR_UserCredentialsTheftRules, _rootTelemetry));
            _applicationHardeningSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_ASR_InjectionRules, _rootTelemetry));
        }
    }
}
