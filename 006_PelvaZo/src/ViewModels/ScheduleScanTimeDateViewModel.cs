/*
 * Drives the last step of the schedule-scan flow, where the user picks a name, start time, repeat
 * frequency, start mode and missed-scan recovery. InitializeValues fills defaults, namely the
 * current time to the minute and idle-time start for premium licenses. It then takes the scan type
 * and ScanParameters from the navigation parameters or creates parameters through the scanner
 * controller, and in editing mode restores the settings of the scan being edited.
 * ScheduleScanCommand writes the name and clean-up choices into the ScanParameters, builds a
 * ScanSchedule from the time settings, adds or updates the scheduled scan through the controller,
 * and closes the modal. Back returns custom scans to the options step and other types to the
 * scan-type step.
 */
using System;
using Draberia.Protection.Interop;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;
using ScanParameters = PelvaZo.Services.ScanParameters;

namespace PelvaZo.ViewModels
{
    public class ScheduleScanTimeDateViewModel :  BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IScannerController _scanController;
        private readonly ILicenseService _licenseService;

        private ScanParameters _scanParameters;
        private string _name;
        private _ScanType _scanType;
        /// <summary>
        /// Idle-time start is saved as a nonzero SmartScanFlags; a scheduled time is saved as zero.
        /// </summary>
        private readonly ScannerEnums.ScheduledScanStart[] _whenToStartValues = { ScannerEnums.ScheduledScanStart.AtIdleTime, ScannerEnums.ScheduledScanStart.AtScheduledTime };
        private ScannerEnums.ScheduledScanStart _whenToStart;
        private readonly _ScheduleFrequency[] _repeats = { _ScheduleFrequency.Hourly, _ScheduleFrequency.Daily, _ScheduleFrequency.Weekly };
        private _ScheduleFrequency _repeat;
        /// <summary>
        /// Idle-time start offers only Skip, while a scheduled time offers both choices; the
        /// WhenToStart setter swaps RecoveryValues between these two arrays.
        /// </summary>
        private readonly ScannerEnums.ScheduledScanRecovery[] _recoveryValuesSmartScan = { ScannerEnums.ScheduledScanRecovery.Skip };
        private readonly ScannerEnums.ScheduledScanRecovery[] _recoveryValuesDefault = { ScannerEnums.ScheduledScanRecovery.ScanAtNextOpportunity, ScannerEnums.ScheduledScanRecovery.Skip };
        private ScannerEnums.ScheduledScanRecovery _recovery;
        private ScannerEnums.ScheduledScanRecovery[] _recoveryValues;
        private DateTime _startDateTime;
        private bool _autoClean;
        private bool _autoRestart;
        private bool _scanWithinArchives;
        private bool _editingMode;
        private string _editScanParametersId;
        private ScanParameters _originalScanParameters;
        private ScheduledScan _scanToEdit;
        private DelegateCommand _backCommand;
        private DelegateCommand _scheduleScanCommand;
        private DelegateCommand<string> _closeCommand;

        public ScheduleScanTimeDateViewModel(IEventAggregator eventAggregator, IScannerController scanController, ILicenseService licenseService)
        {
            _eventAggregator = eventAggregator;
            _scanController = scanController;
            _licenseService = licenseService;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            InitializeValues(navigationContext.Parameters);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public DelegateCommand BackCommand => _backCommand ?? (_backCommand = new DelegateCommand(OnBackCommand));

        public DelegateCommand ScheduleScanCommand => _scheduleScanCommand ?? (_scheduleScanCommand = new DelegateCommand(OnScheduleScanCommand));

        public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand));

        public bool KeepAlive => false;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public _ScanType ScanType
        {
            get => _scanType;
            set => SetProperty(ref _scanType, value);
        }

        public bool AutoRestart
        {
            get => _autoRestart;
            set => SetProperty(ref _autoRestart, value);
        }

        public bool AutoClean
        {
            get => _autoClean;
            set
            {
                // Turning AutoClean off also turns AutoRestart off, and UpdateScanParameters
                // applies the same rule again when saving.
                SetProperty(ref _autoClean, value);

                if (!value)
                {
                    AutoRestart = false;
                }
            }
        }

        public ScannerEnums.ScheduledScanRecovery[] RecoveryValues
        {
            get => _recoveryValues;
            set => SetProperty(ref _recoveryValues, value);
        }

        public ScannerEnums.ScheduledScanRecovery Recovery
        {
            get => _recovery;
            set => SetProperty(ref _recovery, value);
        }

        public DateTime SelectedDate
        {
            // Exposes the date part of StartDateTime separately from its time of day.
            get => StartDateTime.Date;
            set
            {
                // Keeps the current hour and minute and adds them to the new value: a
                // StartDateTime of 14:35 and a picked day at midnight give that day at 14:35.
                // Seconds are dropped, and any time already on value stays beneath the added
                // hours.
                var splitTime = StartDateTime;
                splitTime = value.AddHours(splitTime.Hour);
                StartDateTime = splitTime.AddMinutes(StartDateTime.Minute);
            }   
        }

        public DateTime StartDateTime
        {
            get => _startDateTime;
            set
            {
                SetProperty(ref _startDateTime, value);
                // SelectedDate is derived from this value, so its change is announced as well.
                RaisePropertyChanged(nameof(SelectedDate));
            }
        }

        public ScannerEnums.ScheduledScanStart[] WhenToStartValues => _whenToStartValues;

        public ScannerEnums.ScheduledScanStart WhenToStart
        {
            get => _whenToStart;
            set
            {
                // Changing the start mode resets Recovery to that mode's default, so code
                // restoring a saved Recovery must set it after WhenToStart.
                SetProperty(ref _whenToStart, value);
                
                if (_whenToStart == ScannerEnums.ScheduledScanStart.AtIdleTime)
                {
                    RecoveryValues = _recoveryValuesSmartScan;
                    Recovery = ScannerEnums.ScheduledScanRecovery.Skip;
                }
                else
                {
                    RecoveryValues = _recoveryValuesDefault;
                    Recovery = ScannerEnums.ScheduledScanRecovery.ScanAtNextOpportunity;
                }
                // UseSmartScan is computed from WhenToStart and has no setter that would notify on
                // its own.
                RaisePropertyChanged(nameof(UseSmartScan));
            }
        }

        public _ScheduleFrequency[] Repeats => _repeats;

        public _ScheduleFrequency Repeat
        {
            get => _repeat;
            set => SetProperty(ref _repeat, value);
        }

        public bool ScanWithinArchives
        {
            get => _scanWithinArchives;
            set => SetProperty(ref _scanWithinArchives, value);
        }
        public bool EditingMode
        {
            get => _editingMode;
            set => SetProperty(ref _editingMode, value);
        }

        /// <summary>
        /// True for every scan type except ThreatScan; InitializeValues raises its change by hand
        /// after setting ScanType, because this getter sends no notification.
        /// </summary>
        public bool HideAdditionalOptions => ScanType != _ScanType.ThreatScan;

        public bool UseSmartScan => WhenToStart == ScannerEnums.ScheduledScanStart.AtIdleTime;

        private void InitializeValues(NavigationParameters navigationParameters)
        {
            //INITIALIZE DEFAULTS
            var currentTime = DateTime.Now;
            // Rebuilds today's date plus the current hour and minute, so a current time of
            // 14:35:42 becomes 14:35:00.
            var splitTime = DateTime.Now;
            splitTime = splitTime.Date;
            splitTime = splitTime.AddHours(currentTime.Hour);
            StartDateTime = splitTime.AddMinutes(currentTime.Minute);

            // Premium licenses default to idle-time start and others to a scheduled time, and the
            // setter also fills RecoveryValues and Recovery; edit mode may override all of this
            // below.
            WhenToStart = _licenseService.HasPremiumFeatures ? ScannerEnums.ScheduledScanStart.AtIdleTime : ScannerEnums.ScheduledScanStart.AtScheduledTime;

            if (navigationParameters.ContainsKey("scanType"))
            {
                ScanType = navigationParameters.GetValue<_ScanType>("scanType");
            }
            else
            {
                ScanType = _ScanType.ThreatScan;
            }
            RaisePropertyChanged(nameof(HideAdditionalOptions));

            if (navigationParameters.ContainsKey("scanParameters"))
            {
                _scanParameters = navigationParameters.GetValue<ScanParameters>("scanParameters");
            }
            else
            {
                // Fresh parameters are created for the scan type just chosen, which is why
                // ScanType is settled before this point.
                _scanParameters = _scanController.CreateScanParameters(ScanType);
            }

            // Restores the edited scan's settings over the defaults above, so StartDateTime ends
            // up holding the saved time rather than now.
            if (navigationParameters.ContainsKey("scanToEdit"))
            {
                _scanToEdit = navigationParameters.GetValue<ScheduledScan>("scanToEdit");
                _originalScanParameters = navigationParameters.GetValue<ScanParameters>("origScanParameters");
                _editScanParametersId = _scanToEdit.Id;
                EditingMode = true;

                AutoRestart = _originalScanParameters.AutoRestart;
                AutoClean = _originalScanParameters.AutoClean;
                ScanWithinArchives = _originalScanParameters.ScanArchives;
                Repeat = _scanToEdit.Frequency;
                StartDateTime = _scanToEdit.StartTime;

                // WhenToStart is set before Recovery because its setter resets Recovery. A
                // SmartScanFlags of 0 means a scheduled time, and RecoveryEnabled then picks
                // ScanAtNextOpportunity or Skip; any other value means idle time with Skip.
                WhenToStart = _scanToEdit.SmartScanFlags == 0 ? ScannerEnums.ScheduledScanStart.AtScheduledTime : ScannerEnums.ScheduledScanStart.AtIdleTime;
                Recovery = _scanToEdit.SmartScanFlags != 0 ? ScannerEnums.ScheduledScanRecovery.Skip : _scanToEdit.RecoveryEnabled ? ScannerEnums.ScheduledScanRecovery.ScanAtNextOpportunity : ScannerEnums.ScheduledScanRecovery.Skip;
            }

            // Runs last because the name depends on the edited scan and on the scan type set
            // above.
            SetName();
        }

        private void SetName()
        {
            // A saved non-empty name wins; otherwise a translated default is chosen by scan type,
            // and any other type gets an empty name.
            if (!string.IsNullOrEmpty(_scanToEdit?.Name))
            {
                Name = _scanToEdit.Name;
                return;
            }

            switch (ScanType)
            {
                case _ScanType.CustomScan:
                    Name = TranslationService.GetValue("MyCustomScan");
                    break;
                case _ScanType.ThreatScan:
                    Name = TranslationService.GetValue("MyThreatScan");
                    break;
                case _ScanType.QuickScan:
                    Name = TranslationService.GetValue("MyQuickScan");
                    break;
                default:
                    Name = string.Empty;
                    break;
            }
        }

        private void OnBackCommand()
        {
            // The type comes from the shared parameters, not from the ScanType property.
            var scanType = _scanParameters.ScanType;

            if (scanType == _ScanType.CustomScan)
            {
                // For a new scan, loadScanParameters makes the options step restore its choices
                // from the shared object.
                var navigationParameters = new NavigationParameters
                {
                    { "scanType", scanType },
                    { "scanParameters", _scanParameters },
                    { "loadScanParameters", true }
                };

                // In editing mode the parameters are rebuilt without loadScanParameters, so the
                // options step restores its choices from the original parameters and enters
                // editing mode again.
                if (EditingMode)
                {
                    navigationParameters = new NavigationParameters
                    {
                        { "scanType", _scanToEdit.ScanType },
                        { "scanToEdit", _scanToEdit },
                        { "scanParameters", _scanParameters },
                        { "origScanParameters", _originalScanParameters }
                    };
                }

                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScheduleScanConfigure, navigationParameters);
            }
            else
            {
                // Scan types other than custom go straight back to the scan-type step.
                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScheduleScan, null);
            }
        }

        private void OnScheduleScanCommand()
        {
            // The parameters are completed before the controller call so the saved scan carries
            // the name and clean-up choices; an edit uses the id captured from the scan being
            // edited.
            UpdateScanParameters(_scanParameters);
            var scanSchedule = new ScanSchedule();
            SetScanSchedule(scanSchedule);

            if (_editingMode)
            {
                _scanController.UpdateScheduledScan(_editScanParametersId, scanSchedule, _scanParameters);
            }
            else
            {
                _scanController.AddScheduledScan(scanSchedule, _scanParameters);
            }

            // Closes the modal after either the add call or the update call returns.
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void OnCloseCommand(string automationId)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void UpdateScanParameters(ScanParameters scanParameters)
        {
            scanParameters.ScheduleScanName = Name;
            scanParameters.AutoClean = AutoClean;
            scanParameters.AutoRestart = AutoClean && AutoRestart; //AutoRestart only available if AutoClean is checked.
            // Archive scanning is written only for threat scans; other types keep the value set
            // earlier, as the custom options step does.
            if (ScanType == _ScanType.ThreatScan)
            {
                scanParameters.ScanArchives = ScanWithinArchives;
            }
        }

        private void SetScanSchedule(ScanSchedule scanSchedule)
        {
            scanSchedule.StartTime = StartDateTime;
            scanSchedule.Frequency = Repeat;
            // Recurrence is fixed at 1 and the update and license checks are always on; only the
            // start time, frequency, recovery and smart-scan flag come from the user.
            scanSchedule.Recurrence = 1;
            scanSchedule.RecoveryEnabled = Recovery == ScannerEnums.ScheduledScanRecovery.ScanAtNextOpportunity;
            scanSchedule.CheckForUpdates = true;
            scanSchedule.CheckLicenseState = true;
            // Writes 1 for idle-time start and 0 otherwise, the same encoding InitializeValues
            // reads back when editing.
            scanSchedule.SmartScanFlags = Convert.ToInt32(UseSmartScan);
        }
    }
}
