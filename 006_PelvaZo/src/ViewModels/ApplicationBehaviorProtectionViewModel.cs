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
    /// One settings page of the exploit-protection dialog; each row wraps one anti-exploit option,
    /// and the row values stay unsaved until the dialog-wide apply event.
    /// </summary>
    public class ApplicationBehaviorProtectionViewModel : BindableBase, INavigationAware
    {
        private readonly ITelemetryService _telemetryService;
        private readonly IAEService _aeService;
        /// <summary>
        /// Telemetry prefix handed to every row on this page; it names the memory protection table,
        /// not this class.
        /// </summary>
        private readonly string _rootTelemetry = "AdvancedExploitProtectionSettingsDialog.AdvancedMemoryProtection.";

        private ObservableCollection<AdvancedProtectionDataModel> _applicationBehaviorSettings = new ObservableCollection<AdvancedProtectionDataModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationBehaviorProtectionViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="telemetryService">The telemetry service.</param>
        /// <param name="aeService">The anti-exploit service.</param>
        public ApplicationBehaviorProtectionViewModel(IEventAggregator eventAggregator, ITelemetryService telemetryService, IAEService aeService)
        {
            _telemetryService = telemetryService;
            _aeService = aeService;
            // Keeps rows in step with option changes pushed by the service while the page is
            // alive, so a later apply doesn't write back a stale value.
            _aeService.OptionChanged += OnOptionChanged;

            // subscribe to view model events
            eventAggregator.GetEvent<ApplyAntiExploitSettingsEvent>().Subscribe(ApplySettings);
            // Restore defaults re-reads values from the service rather than setting any here, so
            // the service is expected to hold the default values before this event fires.
            eventAggregator.GetEvent<RestoreDefaultsAntiExploitSettingsEvent>().Subscribe(LoadValueSettings);

            // Rows exist from construction, so the apply and restore events may arrive before the
            // page is ever shown and still act on a full list.
            LoadSettings();
        }

        /// <summary>
        /// Every visit discards unapplied edits by re-reading each option from the service.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext) => LoadValueSettings();

        /// <summary>
        /// Returning true lets navigation reuse this one instance, keeping the event subscriptions
        /// made in the constructor.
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
            // Writes every row, changed or not, in list order; the list is never empty after
            // construction.
            foreach (var setting in _applicationBehaviorSettings)
            {
                _aeService.SetOption(setting.Name, setting.OptionValue);
            }
        }

        // Observable collection of details items for the view to bind to
        public ObservableCollection<AdvancedProtectionDataModel> ApplicationBehaviorSettings
        {
            get => _applicationBehaviorSettings;
            set => SetProperty(ref _applicationBehaviorSettings, value);
        }

        /// <summary>
        /// The event handler for when the option has been changed
        /// </summary>
        /// <param name="option">The option that has been changed.</param>
        /// <param name="value">The new value for the option.</param>
        private void OnOptionChanged(_AeOptionName option, int value)
        {
            foreach (var setting in _applicationBehaviorSettings)
            {
                // Options not on this page are ignored; break assumes each option appears at most
                // once in the list.
                if (option == setting.Name)
                {
                    setting.OptionValue = value;
                    // Setting the value alone does not refresh the bound row; the explicit raise
                    // does.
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
            foreach (var setting in _applicationBehaviorSettings)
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
            // The order of these adds is the row order shown and the order in which apply writes
            // the options.
            _applicationBehaviorSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_RopCallerProtection, _rootTelemetry));
            _applicationBehaviorSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_RopStackPivotProtection, _rootTelemetry));
            _applicationBehaviorSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_RopSimExecProtection, _rootTelemetry));
            _applicationBehaviorSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_RopStackPivotFallbackProtection, _rootTelemetry));
            _applicationBehaviorSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_RopMemProtProtection, _rootTelemetry));
            _applicationBehaviorSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_RopCallerCheckProtection, _rootTelemetry));
            _applicationBehaviorSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_RopTrapEmuProtection, _rootTelemetry));
            _applicationBehaviorSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_MemoryScan, _rootTelemetry));
            _applicationBehaviorSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_RopTopLevel, _rootTelemetry));
            _applicationBehaviorSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_FlowReserved, _rootTelemetry));
            _applicationBehaviorSettings.Add(new AdvancedProtectionDataModel(_aeService, _AeOptionName.AEOption_RopUnmanagedStackPivotProtection, _rootTelemetry));
        }
    }
}
