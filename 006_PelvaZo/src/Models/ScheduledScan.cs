/*
 * A bindable view of one scheduled scan. It is filled from a ScanSchedule and a ScanParameters at
 * construction and refreshed by UpdateScheduledScan. IsMonthlyScan is taken only in the
 * constructor and is not refreshed by updates. IfMissed is computed from SmartScanFlags,
 * RecoveryEnabled and Frequency, so the Frequency and SmartScanFlags setters raise extra
 * notifications to keep bound IfMissed and SmartScanEnabled text current.
 */
using System;

using PelvaZo.Services;
using PelvaZo.Services.Dto;

using Draberia.Protection.Interop;

using Prism.Mvvm;

using ScanParameters = PelvaZo.Services.ScanParameters;

namespace PelvaZo.Models
{
    public class ScheduledScan : BindableBase
    {
        private string _name;
        private string _id;
        private _ScanType _scanType;
        private DateTime _startTime;
        private _ScheduleFrequency _frequency;
        private int _recurrence;
        private bool _recoveryEnabled;
        private bool _checkForUpdates;
        private bool _checkLicenseState;
        private int _smartScanFlags;

        public ScheduledScan(string id, ScanSchedule scanSchedule, ScanParameters scanParameters)
        {
            // Id is assigned before SetProperties and raises no notification.
            Id = id;
            SetProperties(scanSchedule, scanParameters);
            IsMonthlyScan = scanParameters.IsMonthlyScan;
        }

        public void UpdateScheduledScan(ScanSchedule scanSchedule, ScanParameters scanParameters) =>
            SetProperties(scanSchedule, scanParameters);

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public DateTime StartTime
        {
            get => _startTime;
            set => SetProperty(ref _startTime, value);
        }

        public _ScheduleFrequency Frequency
        {
            get => _frequency;
            set
            {
                SetProperty(ref _frequency, value);
                // This runs even when the value is unchanged, so IfMissed is re-evaluated on every
                // assignment.
                RaisePropertyChanged(nameof(IfMissed));
            }
        }

        /// <summary>
        /// Priority: smart scan comes first, then recovery, then the never frequency, and otherwise
        /// the next scheduled time. For example, flags 0, recovery off and SCAN_FREQUENCY_NEVER
        /// give "ScanIsSkipped"; the same with recovery on gives "ScanNextOpportunity".
        /// </summary>
        public string IfMissed
        {
            get
            {
                if (SmartScanEnabled)
                {
                    return TranslationService.GetValue("NotApplicable");
                }

                if (RecoveryEnabled)
                {
                    return TranslationService.GetValue("ScanNextOpportunity");
                }
                else if (Frequency == _ScheduleFrequency.SCAN_FREQUENCY_NEVER)
                {
                    return TranslationService.GetValue("ScanIsSkipped");
                }
                else
                {
                    return TranslationService.GetValue("ScanNextScheduledTime");
                }
            }
        }

        public bool RecoveryEnabled
        {
            get => _recoveryEnabled;
            set => SetProperty(ref _recoveryEnabled, value);
        }

        public int Recurrence
        {
            get => _recurrence;
            set => SetProperty(ref _recurrence, value);
        }

        public _ScanType ScanType
        {
            get => _scanType;
            set => SetProperty(ref _scanType, value);
        }

        public string Id
        {
            get => _id;
            set => _id = value;
        }

        public bool CheckForUpdates
        {
            get => _checkForUpdates;
            set => SetProperty(ref _checkForUpdates, value);
        }

        public bool CheckLicenseState
        {
            get => _checkLicenseState;
            set => SetProperty(ref _checkLicenseState, value);
        }

        public int SmartScanFlags
        {
            get => _smartScanFlags;
            set
            {
                SetProperty(ref _smartScanFlags, value);
                // Both derived properties depend on the flags, so both are raised after every
                // assignment, even an equal one.
                RaisePropertyChanged(nameof(SmartScanEnabled));
                RaisePropertyChanged(nameof(IfMissed));
            }
        }

        /// <summary>
        /// Any nonzero flag value counts as enabled; the individual bits are not inspected here.
        /// </summary>
        public bool SmartScanEnabled => SmartScanFlags != 0;

        public bool IsMonthlyScan { get; }

        /// <summary>
        /// Frequency and SmartScanFlags are assigned after RecoveryEnabled, so the IfMissed
        /// notifications they raise are evaluated with all three inputs already current.
        /// </summary>
        private void SetProperties(ScanSchedule scanSchedule, ScanParameters scanParameters)
        {
            SetName(scanSchedule, scanParameters);
            StartTime = scanSchedule.StartTime;
            RecoveryEnabled = scanSchedule.RecoveryEnabled;
            Recurrence = scanSchedule.Recurrence;
            ScanType = scanParameters.ScanType;
            CheckForUpdates = scanSchedule.CheckForUpdates;
            CheckLicenseState = scanSchedule.CheckLicenseState;
            Frequency = scanSchedule.Frequency;
            SmartScanFlags = scanSchedule.SmartScanFlags;
        }

        /// <summary>
        /// Name precedence: an explicit schedule name first, then the localized default label, then
        /// the monthly label, and otherwise an empty string.
        /// </summary>
        private void SetName(ScanSchedule scanSchedule, ScanParameters scanParameters)
        {
            if (!string.IsNullOrEmpty(scanParameters.ScheduleScanName))
            {
                Name = scanParameters.ScheduleScanName;
            }
            else if (scanSchedule.IsDefaultScan)
            {
                Name = TranslationService.GetValue("Default");
            }
            else if (scanParameters.IsMonthlyScan)
            {
                Name = TranslationService.GetValue("FreeMonthlyScan");
            }
            else
            {
                Name = string.Empty;
            }
        }
    }
}
