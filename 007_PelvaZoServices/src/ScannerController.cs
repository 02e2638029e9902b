/*
 * Wraps a scan controller resolved from a dependency-injection context and exposes its settings,
 * exclusions and scheduled scans through a plain .NET interface. The controller is resolved only
 * when the context source reports a new context for the scan controller ID, so every member that
 * reads _scanController depends on that having happened first. Private handlers map option,
 * exclusion and schedule notifications onto typed events, and UnsubscribeViewModels, registered at
 * construction, detaches whatever is attached to those events. Schedule and exclusion calls pass
 * through to the controller, and some of them catch COMException, log it and return a fallback
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DryIoc;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using System.Linq;
using PelvaZo.Services.Helpers;

namespace PelvaZo.Services
{
    public partial class ScannerController : IScannerController
    {
        /// <summary>
        /// Null until a scan-controller context is created, then replaced on each such context, so
        /// calls go to the most recently resolved instance.
        /// </summary>
        private IScanControllerX _scanController;
        private readonly ILogger _logger;
        /// <summary>
        /// Backing value read directly by TotalScannedItems, TotalThreatsDetected and
        /// ScanParameters.
        /// </summary>
        private ScanParameters _scanParameters;

        /// <summary>
        /// Only wires up callbacks and the logger; no controller exists yet, so the scan members
        /// can't be used until OnNewServiceContextCreated has run for the scan controller ID.
        /// </summary>
        public ScannerController(IValreTec valreTec, ILoggerFactory loggerFactory, IUnsubscriptionService unsubscriptionService)
        {
            valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
            _logger = loggerFactory.CreateLogger<ScannerController>();
            unsubscriptionService.RegisterForUnsubscription(nameof(ScannerController), UnsubscribeViewModels);
        }

        /// <summary>
        /// Dereferences _scanParameters, so it throws a NullReferenceException while that field is
        /// null; the same holds for TotalThreatsDetected.
        /// </summary>
        public ulong TotalScannedItems => _scanParameters.TotalScannedItems;
        
        public ulong TotalThreatsDetected => _scanParameters.TotalThreatsDetected;

        public ScanParameters ScanParameters => _scanParameters;

        /// <summary>
        /// Raised only from OnScanConfigOptionChanged; no property in this class writes the
        /// auto-clean setting.
        /// </summary>
        public event Action<bool> AutoCleanChanged;

        public bool ScanRootkit
        {
            get => _scanController.ScanRootkit;
            set
            {
                // Writes only when the value differs, so assigning the current value makes no call
                // into the controller; PupHandling, PumHandling, ScanPriority and the other
                // boolean setters follow the same pattern.
                if (value != _scanController.ScanRootkit)
                {
                    _scanController.ScanRootkit = value;
                }
            }
        }
        public event Action<bool> ScanArchivesChanged;
        
        public bool ScanArchives
        {
            get => _scanController.ScanArchives;
            set
            {
                if (value != _scanController.ScanArchives)
                {
                    _scanController.ScanArchives = value;
                }
            }
        }

        public event Action<bool> ScanExtraChanged;

        public event Action<bool> ScanRootkitChanged;

        public event Action<_PupPumHandling> PUMHandlingChanged;

        public event Action<_PupPumHandling> PUPHandlingChanged;


        public bool EnableShuriken
        {
            get => _scanController.EnableShuriken;
            set
            {
                if (value != _scanController.EnableShuriken)
                {
                    _scanController.EnableShuriken = value;
                }
            }
        }

        public _ScanPriority ScanPriority
        {
            get => _scanController.ScanPriority;
            set
            {
                if (value != _scanController.ScanPriority)
                {
                    _scanController.ScanPriority = value;
                }
            }
        }

        public _PupPumHandling PupHandling
        {
            get => _scanController.PupHandling;
            set
            {
                if (value != _scanController.PupHandling)
                {
                    _scanController.PupHandling = value;
                }
            }
        }

        public _PupPumHandling PumHandling
        {
            get => _scanController.PumHandling;
            set
            {
                if (value != _scanController.PumHandling)
                {
                    _scanController.PumHandling = value;
                }
            }
        }

        public event Action<bool> EnableShurikenOptionChanged;

        public event Action<_ScanPriority> ScanPriorityChanged;

        public event Action<ScanExclusionDetails> ScanExclusionAdded;

        public event Action<ScanExclusionDetails> ScanExclusionRemoved;

        public event Action<ScanExclusionDetails> ScanExclusionUpdated;

        public event Action ScanExclusionsCleared;

        public event Action<string> ScheduledScanAdded;

        public event Action<string> ScheduledScanRemoved;

        public event Action<string> ScheduledScanUpdated;

        public event Action<scanner> NewActiveScanner;

        /// <summary>
        /// Registered with the unsubscription service under the class name; it covers each event
        /// declared here, so a new event needs a matching line to be detached as well.
        /// </summary>
        private void UnsubscribeViewModels()
        {
            // The lambda performs the removal because only code inside this class may use -= on
            // the event; the helper receives the current delegate and this callback instead of the
            // event itself.
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(AutoCleanChanged, del => { AutoCleanChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScanArchivesChanged, del => { ScanArchivesChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScanExtraChanged, del => { ScanExtraChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScanRootkitChanged, del => { ScanRootkitChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(PUMHandlingChanged, del => { PUMHandlingChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(PUPHandlingChanged, del => { PUPHandlingChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EnableShurikenOptionChanged, del => { EnableShurikenOptionChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScanPriorityChanged, del => { ScanPriorityChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScanExclusionAdded, del => { ScanExclusionAdded -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScanExclusionRemoved, del => { ScanExclusionRemoved -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScanExclusionUpdated, del => { ScanExclusionUpdated -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScanExclusionsCleared, del => { ScanExclusionsCleared -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScheduledScanAdded, del => { ScheduledScanAdded -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScheduledScanRemoved, del => { ScheduledScanRemoved -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScheduledScanUpdated, del => { ScheduledScanUpdated -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(NewActiveScanner, del => { NewActiveScanner -= del; });
        }
        
        private void OnNewServiceContextCreated(IResolverContext resolverContext, _ControllerId controllerId)
        {
            // Contexts for other controller IDs are ignored, leaving any existing _scanController
            // in place.
            if (controllerId != _ControllerId.ControllerIdScan)
            {
                return;
            }

            // The field is set before Init runs, and every later call through this class uses the
            // instance resolved here.
            _scanController = resolverContext.Resolve<IScanControllerX>();
            Init();
            _logger.Info("ScannerController initialized.");
        }
        
        private void OnScanConfigOptionChanged(_ScanConfigOptionName option, object value)
        {
            // The value arrives boxed, and each cast assumes the type that matches the option, so
            // a mismatched type throws InvalidCastException; options not listed here raise no
            // event.
            switch (option)
            {
                case _ScanConfigOptionName.ScanConfigOptionAutoClean:
                    AutoCleanChanged?.Invoke((bool)value);
                    break;
                case _ScanConfigOptionName.ScanConfigOptionArchiveScan:
                    ScanArchivesChanged?.Invoke((bool)value);
                    break;
                case _ScanConfigOptionName.ScanConfigOptionExtraScan:
                    ScanExtraChanged?.Invoke((bool)value);
                    break;
                case _ScanConfigOptionName.ScanConfigOptionRootkitScan:
                    ScanRootkitChanged?.Invoke((bool)value);
                    break;
                case _ScanConfigOptionName.ScanConfigOptionPuMHandling:
                    PUMHandlingChanged?.Invoke((_PupPumHandling)value);
                    break;
                case _ScanConfigOptionName.ScanConfigOptionPuPHandling:
                    PUPHandlingChanged?.Invoke((_PupPumHandling)value);
                    break;
            }
        }

        private void OnNewActiveScanner(scanner scanner)
        {
            NewActiveScanner?.Invoke(scanner);
        }

        private void OnEnableShurikenOptionChanged(bool newVal)
        {
            EnableShurikenOptionChanged?.Invoke(newVal);
        }

        private void OnScanPriorityChanged(_ScanPriority newVal)
        {
            ScanPriorityChanged?.Invoke(newVal);
        }

        private void OnScanExclusionNotification(_ScanExclusionEventType eventType, string id, _ScanExclusionType type,
            string path)
        {
            // Built for every event type, but the clearing case raises ScanExclusionsCleared
            // without it because that event carries no details.
            var exclusionDetails = new ScanExclusionDetails { ID = id, ExclusionType = type, Path = path };
            switch (eventType)
            {
                case _ScanExclusionEventType.ScanExclusionEventType_Adding:
                    ScanExclusionAdded?.Invoke(exclusionDetails);
                    break;
                case _ScanExclusionEventType.ScanExclusionEventType_Removing:
                    ScanExclusionRemoved?.Invoke(exclusionDetails);
                    break;
                case _ScanExclusionEventType.ScanExclusionEventType_Updating:
                    ScanExclusionUpdated?.Invoke(exclusionDetails);
                    break;
                case _ScanExclusionEventType.ScanExclusionEventType_Clearing:
                    ScanExclusionsCleared?.Invoke();
                    break;
            }
        }
        
        private void OnScheduledScanNotificationV4(_ScheduledScanEventType eventType, int index,
            string scheduledScanId, _ScanType scanType, DateTime startTime, _ScheduleFrequency frequency,
            int recurrence, bool recoveryEnabled, bool checkForUpdates)
        {
            // Only the schedule ID reaches subscribers, and GetScheduledScan can return the full
            // schedule for it; event types other than the three listed raise nothing.
            switch (eventType)
            {
                case _ScheduledScanEventType.ScheduledScanEventType_Adding:
                    ScheduledScanAdded?.Invoke(scheduledScanId);
                    break;
                case _ScheduledScanEventType.ScheduledScanEventType_Removing:
                    ScheduledScanRemoved?.Invoke(scheduledScanId);
                    break;
                case _ScheduledScanEventType.ScheduledScanEventType_Updating:
                    ScheduledScanUpdated?.Invoke(scheduledScanId);
                    break;
            }
        }

        public DateTime? GetLastScanTime()
        {
            // Both values come back as out parameters.
            _scanController.GetLastScanTime(out var lastScanTime, out var scanEverCompleted);

            // Returns null whenever no scan has completed, even if lastScanTime holds a value.
            return scanEverCompleted ? lastScanTime : null;
        }

        public DateTime? GetLastScanTimeUtc()
        {
            var lastScanTime = GetLastScanTime();
            
            // ToUniversalTime treats a Local or Unspecified value as local time and leaves a Utc
            // value unchanged; a null from GetLastScanTime stays null.
            return lastScanTime?.ToUniversalTime();
        }
        
        public DateTime? GetNextScheduledScanTime(out bool onReboot)
        {
            // onReboot is passed straight through to the caller, while the time is kept only when
            // validTime is true.
            _scanController.GetNextScheduledScanTimeEx(out var nextScheduledScanTime, out onReboot, out var validTime);

            return validTime ? nextScheduledScanTime : (DateTime?)null;
        }

        public List<ScanExclusionDetails> GetExclusionList()
        {
            var exclusionIds = GetExclusionIDs();
            // Both a null array and an empty one give a new empty list, so callers never receive
            // null.
            if (exclusionIds == null || exclusionIds.Length == 0)
            {
                return new List<ScanExclusionDetails>();
            }

            // Makes one GetScanExclusion call per ID and keeps the order of the ID array.
            return exclusionIds
                .Select(id =>
                {
                    GetScanExclusion(id, out var exclusionType, out var path);
                    return new ScanExclusionDetails { ID = id, ExclusionType = exclusionType, Path = path };
                })
                .ToList();
        }

        public string[] GetExclusionIDs()
        {
            return _scanController.GetScanExclusionIDs();
        }

        public void GetScanExclusion(string id, out _ScanExclusionType exclusionType, out string path)
        {
            string localPath = null;

            _scanController.GetScanExclusion(id, out exclusionType, out localPath);

            path = localPath;
        }

        public void AddScanExclusion(_ScanExclusionType exclusionType, string path)
        {
            // Any COMException is swallowed and logged, so the caller gets no signal that the add
            // failed; exceptions of other types still propagate.
            try
            {
                _scanController.AddScanExclusion(exclusionType, path);
            }
            catch (COMException)
            {
                //An exclusion with the same path already exists
                _logger.Warning("Exclusion with the same path already exists in ScanController");
            }
        }

        public void RemoveScanExclusion(string id)
        {
            try
            {
                _scanController.RemoveScanExclusion(id);
            }
            catch (COMException exception)
            {
                _logger.Warning(exception, $"Failed to remove Scan exclusion {id}.");
            }
        }

        public void ClearScanExclusions()
        {
            try
            {
                _scanController.ClearScanExclusions();
            }
            catch (COMException exception)
            {
                _logger.Warning(exception, "Failed to clear Scan exclusions.");
            }
        }

        public string[] GetScheduledScanIDs()
        {
            try
            {
                // Never returns null: a null result or a COMException both give an empty array.
                return _scanController.GetScheduledScanIDsV4() ?? Array.Empty<string>();
            }
            catch (COMException exception)
            {
                _logger.Warning(exception, "Error getting Scheduled Scan IDs");
                return Array.Empty<string>();
            }
        }

        public ScanSchedule GetScheduledScan(string id)
        {
            _scanController.GetScheduledScanV6(id, out var scanType, out var startTime, out var frequency,
                out var recurrence, out var recoveryEnabled, out var checkForUpdates,
                out var smartScanFlags, out var defaultScheduledScan);

            // SpecifyKind marks the time as local without shifting it, so a later ToUniversalTime
            // call converts it from local time.
            return new ScanSchedule
            {
                ScanType = scanType, StartTime = DateTime.SpecifyKind(startTime, DateTimeKind.Local),
                Frequency = frequency, Recurrence = recurrence, RecoveryEnabled = recoveryEnabled,
                CheckForUpdates = checkForUpdates, SmartScanFlags = smartScanFlags, DefaultScheduledScan = defaultScheduledScan
            };
        }

        public ScanParameters GetScheduledScanParams(string id)
        {
            _scanController.GetScheduledScanParamsEx(id, out var retScanParameters);
            // Wraps the native parameters together with the current controller, as
            // CreateScanParameters does for a new scan type.
            return new ScanParameters(_scanController, retScanParameters);
        }

        public string AddScheduledScan(ScanSchedule scanSchedule, ScanParameters scanParameters)
        {
            // The new schedule's ID comes back through the out parameter and is returned
            // unchanged.
            _scanController.AddScheduledScanV5(scanParameters.Native(), scanSchedule.StartTime,
                scanSchedule.Frequency, scanSchedule.Recurrence, scanSchedule.RecoveryEnabled,
                scanSchedule.CheckForUpdates, scanSchedule.CheckLicenseState, scanSchedule.SmartScanFlags, out var id);

            return id;
        }
        
        public string AddMonthlyScheduledScan()
        {
            // Quick-scan parameters flagged as monthly, combined with the schedule from
            // GetMonthlyScanSchedule and added in the same way as AddScheduledScan.
            var scanParameters = CreateScanParameters(_ScanType.ScanTypeQuick);
            scanParameters.IsMonthlyScan = true;
            
            var scanSchedule = GetMonthlyScanSchedule();
            
            _scanController.AddScheduledScanV5(scanParameters.Native(), scanSchedule.StartTime,
                scanSchedule.Frequency, scanSchedule.Recurrence, scanSchedule.RecoveryEnabled,
                scanSchedule.CheckForUpdates, scanSchedule.CheckLicenseState, scanSchedule.SmartScanFlags, out var id);

            return id;
        }

        public void RemoveScheduledScan(string id)
        {
            _scanController.RemoveScheduledScanEx(id);
        }

        public void UpdateScheduledScan(string id, ScanSchedule scanSchedule, ScanParameters scanParameters)
        {
            // Unlike the add call, this takes the existing ID and no license-state value, so
            // CheckLicenseState in scanSchedule plays no part here.
            _scanController.UpdateScheduledScanV5(id, scanParameters.Native(), scanSchedule.StartTime,
                scanSchedule.Frequency, scanSchedule.Recurrence, scanSchedule.RecoveryEnabled, scanSchedule.CheckForUpdates, scanSchedule.SmartScanFlags);
        }

        public bool IsRebootNeededForInit()
        {
            return _scanController.IsRebootNeededForInit();
        }

        public ScanParameters CreateScanParameters(_ScanType scanType)
        {
            return new ScanParameters(_scanController, scanType);
        }

        private ScanSchedule GetMonthlyScanSchedule()
        {
            var scanSchedule = new ScanSchedule();
            var currentDateTime = DateTime.Now;

            // Drops the time of day before the month is added. For example, 10:30 today becomes
            // midnight, then the same day next month, then 04:00 after AddHours.
            currentDateTime = currentDateTime.Date;
            // AddMonths clamps to the last valid day, so the 31st followed by a 30-day month gives
            // the 30th.
            currentDateTime = currentDateTime.AddMonths(1);
            scanSchedule.StartTime = currentDateTime.AddHours(4);
            scanSchedule.Frequency = _ScheduleFrequency.ScheduleFrequency_Monthly;
            // With monthly frequency and a recurrence of 1, the scan is set to repeat every month
            // from the start time above.
            scanSchedule.Recurrence = 1;
            scanSchedule.RecoveryEnabled = true;
            scanSchedule.CheckForUpdates = true;
            scanSchedule.CheckLicenseState = false;
            scanSchedule.SmartScanFlags = 1;

            return scanSchedule;
        }
    }
}
