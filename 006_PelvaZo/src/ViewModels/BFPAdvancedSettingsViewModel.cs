/*
 * Backs a settings page for the port and trigger values held by the service behind IMWACService.
 * It fills three option lists keyed 1 to 25, loads the current settings into pending fields,
 * validates the port text, and writes the pending values back on save. Each pending field
 * (_newPort, _newNumberOfAttempts, _newAttemptsDuration, _newBlockDuration) is compared with the
 * service's stored settings to drive IsSaveEnabled. OnNavigatedTo must run first, because it
 * builds the lists and seeds the pending values. After that, the port indexer updates _newPort
 * while the port text is validated, and Close and Save both dismiss the view by publishing
 * CloseSecondaryModalEvent.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Events;
using PelvaZo.Core.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace PelvaZo.ViewModels
{
    public class BFPAdvancedSettingsViewModel : BindableBase, INavigationAware, System.ComponentModel.IDataErrorInfo
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMWACService _mwacService;

        private string _port;
        private int _numberOfAttemptsIndex;
        private int _attemptsDurationIndex;
        private int _blockDurationIndex;
        
        private bool _showDefaultPortString;
        
        private Dictionary<int, string> _blockMinutes1to25;
        private Dictionary<int, string> _attemptsMinutes1to25;
        private Dictionary<int, string> _attempts1to25;

        /// <summary>
        /// Pending values edited on the page. Durations are held in minutes here, while the service
        /// stores them in seconds.
        /// </summary>
        private int _newPort;
        private int _newNumberOfAttempts;
        private int _newAttemptsDuration;
        private int _newBlockDuration;

        private DelegateCommand<string> _closeCommand;
        private DelegateCommand<string> _saveCommand;
        private DelegateCommand<string> _restoreDefaultPortCommand;
        
        /// <summary>
        /// Fallback selection key, used when the service has no trigger settings or a stored value
        /// is zero or negative.
        /// </summary>
        private const int DEFAULT_INDEX = 5;

        /// <summary>
        /// BFPAdvancedSettingsViewModel constructor
        /// </summary>
        /// <param name="eventAggregator"></param>
        public BFPAdvancedSettingsViewModel(IEventAggregator eventAggregator, IMWACService mwacService)
        {
            _eventAggregator = eventAggregator;
            _mwacService = mwacService;
        }

        #region Properties


        public string Port
        {
            get => _port;
            set => SetProperty(ref _port, value);
        }

        public Dictionary<int, string> Attempts1to25
        {
            get => _attempts1to25;
            set => SetProperty(ref _attempts1to25, value);
        }

        public Dictionary<int, string> AttemptsMinutes1to25
        {
            get => _attemptsMinutes1to25;
            set => SetProperty(ref _attemptsMinutes1to25, value);
        }

        public Dictionary<int, string> BlockMinutes1to25
        {
            get => _blockMinutes1to25;
            set => SetProperty(ref _blockMinutes1to25, value);
        }

        public int NumberOfAttemptsIndex
        {
            get => _numberOfAttemptsIndex;
            set
            {
                // Holds the value itself (attempts or minutes), the key the page selects in the
                // lists keyed 1 to 25.
                _newNumberOfAttempts = value;
                SetProperty(ref _numberOfAttemptsIndex, value);
                // IsSaveEnabled is derived from the pending values, so the binding is told to
                // re-read it after every selection change; the two duration setters below do the
                // same.
                RaisePropertyChanged(nameof(IsSaveEnabled));
            }
        }

        public int AttemptsDurationIndex
        {
            get => _attemptsDurationIndex;
            set
            {
                _newAttemptsDuration = value;
                SetProperty(ref _attemptsDurationIndex, value);
                RaisePropertyChanged(nameof(IsSaveEnabled));
            }
        }

        public int BlockDurationIndex
        {
            get => _blockDurationIndex;
            set
            {
                _newBlockDuration = value;
                SetProperty(ref _blockDurationIndex, value);
                RaisePropertyChanged(nameof(IsSaveEnabled));
            }
        }
        
        /// <summary>
        /// Property to show the Default port listed, this way it shows next to the input box not after.
        /// </summary>
        public bool ShowDefaultPortString
        {
            get => _showDefaultPortString;
            set => SetProperty(ref _showDefaultPortString, value);
        }

        public bool IsSaveEnabled
        {
            // Pending values are compared with the stored ones, with durations turned into minutes
            // by integer division: a stored AttemptDurationSecs of 300 compares as 5. The |
            // operator evaluates every comparison, and any single difference enables saving.
            get => _newPort != _mwacService.BFPSettings.ProtocolSettings.CurrentPort |
                   _newNumberOfAttempts != _mwacService.BFPSettings.TriggerSettings.NumberOfAttempts |
                   _newAttemptsDuration != (_mwacService.BFPSettings.TriggerSettings.AttemptDurationSecs / 60) |
                   _newBlockDuration != (_mwacService.BFPSettings.TriggerSettings.BlockDurationSecs / 60);
        }

        #endregion
        #region DataErrorInfo

        public string this[string propertyName]
        {
            get
            {
                // SET PORT ERROR STRINGS
                if (propertyName == nameof(Port))
                {
                    // Validation has a side effect here. A valid port that parses becomes the
                    // pending port, and the Restore Default and Save states are refreshed. On
                    // invalid text _newPort keeps its previous value and only the error message is
                    // returned.
                    if (Port.IsValidPort())
                    {
                        if (int.TryParse(Port, out var newPort))
                        {
                            _newPort = newPort;
                        }

                        ShowDefaultPortString = true;
                        RaisePropertyChanged(nameof(ShowRestoreDefault));
                        RaisePropertyChanged(nameof(IsSaveEnabled));
                    }
                    else
                    {
                        ShowDefaultPortString = false;
                        return TranslationService.GetValue("InvalidPortPleaseEnterBetween");
                    }
                }
                
                // Returning null marks the property as valid, and properties other than Port are
                // never flagged.
                return null;
            }
        }

        /// <summary>
        /// No object-level error is reported; all validation is per property through the indexer.
        /// </summary>
        public string Error => null;

        #endregion

        /// <summary>
        /// Implementation to control whether or not multiple requests of the same type will cause navigation or not.
        /// </summary>
        /// <returns>true if the View will be re-used for the navigation request, false if a new instance will be used for navigation request</returns>
        public bool KeepAlive => false;

        /// <summary>
        /// Whether to show the Restore Default button or not.
        /// </summary>
        public bool ShowRestoreDefault => _newPort != _mwacService.BFPSettings.ProtocolSettings.DefaultPort;
        
        #region Commands

        public DelegateCommand<string> CloseCommand =>
            _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);
        
        public DelegateCommand<string> SaveCommand =>
            _saveCommand ??= new DelegateCommand<string>(OnSaveCommand);
        
        public DelegateCommand<string> RestoreDefaultPortCommand =>
            _restoreDefaultPortCommand ??= new DelegateCommand<string>(OnRestoreDefaultPortCommand);

        #endregion

        #region Functions

        /// <summary>
        /// Called when the User navigates to this view.
        /// </summary>
        /// <param name="navigationContext"></param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The lists and trigger selections are built before the port is loaded. _newPort is
            // assigned before Port, so ShowRestoreDefault and IsSaveEnabled already reflect the
            // stored port before any validation runs.
            SetupComboBoxes();
            
            _newPort = _mwacService.BFPSettings.ProtocolSettings.CurrentPort;
            Port = _newPort.ToString();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Do nothing
        }

        private void OnCloseCommand(string automationId)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
        
        private void OnSaveCommand(string automationId)
        {
            // Pending minute values are converted back to seconds, so 5 minutes is stored as 300.
            // The protocol object carries only CurrentPort.
            var newPort = new BFPProtocolSettings() {CurrentPort = _newPort};
            var newTrigger = new BFPTriggerSettings() {NumberOfAttempts = _newNumberOfAttempts, AttemptDurationSecs = _newAttemptsDuration * 60, BlockDurationSecs = _newBlockDuration * 60};
            
            _mwacService.SetBFPProtocolSettings(newPort);
            _mwacService.SetBFPTriggerSettings(newTrigger);
            
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
        
        private void OnRestoreDefaultPortCommand(string automationId)
        {
            // The pending port is set first, so ShowRestoreDefault reads false at once. Assigning
            // Port then updates the text, and validation of that text sets the same value again.
            _newPort = _mwacService.BFPSettings.ProtocolSettings.DefaultPort;
            Port = _newPort.ToString();
        }
        
        private void SetupComboBoxes()
        {
            Dictionary<int, string> attempts1to25 = new Dictionary<int, string>();;
            Dictionary<int, string> minutes1to25 = new Dictionary<int, string>();;
            
            // Each list maps keys 1 to 25 to localized labels. Key 1 uses the singular template
            // and every other key uses the plural one, so key 3 is formatted with MinutesTemplate.
            foreach (var index in Enumerable.Range(1, 25))
            {
                attempts1to25.Add(index, index == 1 ? string.Format(TranslationService.GetValue("AttemptTemplate"), index) : string.Format(TranslationService.GetValue("AttemptsTemplate"), index));
                minutes1to25.Add(index, index == 1 ? string.Format(TranslationService.GetValue("MinuteTemplate"), index) : string.Format(TranslationService.GetValue("MinutesTemplate"), index));
            }
            
            Attempts1to25 = attempts1to25;
            BlockMinutes1to25 = minutes1to25;
            // The same minutes dictionary instance backs both duration lists.
            AttemptsMinutes1to25 = minutes1to25;

            var triggerSettings = _mwacService.BFPSettings.TriggerSettings;
            
            // A stored value is used directly as the selection key. Missing trigger settings, or a
            // value of zero or less, fall back to key 5. Durations are converted from seconds by
            // integer division, so 600 seconds selects key 10.
            NumberOfAttemptsIndex = triggerSettings is not null && triggerSettings.NumberOfAttempts > 0 ? triggerSettings.NumberOfAttempts : DEFAULT_INDEX;
            _newNumberOfAttempts = NumberOfAttemptsIndex;
            
            AttemptsDurationIndex = triggerSettings is not null && triggerSettings.AttemptDurationSecs > 0 ? triggerSettings.AttemptDurationSecs / 60: DEFAULT_INDEX;
            _newAttemptsDuration = AttemptsDurationIndex;
            
            BlockDurationIndex = triggerSettings is not null && triggerSettings.BlockDurationSecs > 0 ? triggerSettings.BlockDurationSecs / 60 : DEFAULT_INDEX;
            _newBlockDuration = BlockDurationIndex;
        }
        
        #endregion //Functions
    }
}
