/*
 * Wraps a native scanner object, obtained from a scan controller, behind a service that view
 * models can call and subscribe to. The controller arrives only through
 * OnNewServiceContextCreated, which resolves it and calls Init, so almost every member needs that
 * event to have fired first. StartScan and ShutdownAsync replace the scanner through CreateScanner
 * and ShutdownScannerAsync, which attach and detach its callbacks. The callbacks update the cached
 * state and the list of threats, then raise this class's events again for subscribers. A scan
 * begins only when the cached state reads Idle, and the ShuttingDown state blocks new scans until
 * a fresh scanner replaces the old one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading.Tasks;
using DryIoc;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;

namespace PelvaZo.Services
{
    public partial class ScanService : IScanService
    {
        /// <summary>
        /// Assigned only in OnNewServiceContextCreated, when the scan controller id arrives; the
        /// counters and scanner creation dereference it directly.
        /// </summary>
        private IScanControllerX _scanController;
        private readonly ILogger<ScanService> _logger;
        
        /// <summary>
        /// Assigned by CreateScanner, ShutdownAsync and OnNewActiveScanner, and read without null
        /// checks by the pass-through members, so one of these must have run before they are
        /// called.
        /// </summary>
        private scanner _scanner;
        /// <summary>
        /// Cached state. ConvertScanState never produces ShuttingDown; only ShutdownAsync sets it,
        /// and the next CreateScanner overwrites it with the new scanner's real state.
        /// </summary>
        private ScanState _scanState;
        /// <summary>
        /// Written by StartScan and OnNewActiveScanner and returned by GetScanType, so it reflects
        /// the last scan started or adopted, not the live scanner.
        /// </summary>
        private _ScanType _scanType = _ScanType.ScanType_Custom;
        /// <summary>
        /// Filled by OnThreatDetectedEvent and cleared in ShutdownScannerAsync, so it holds the
        /// detections reported since the scanner was last shut down.
        /// </summary>
        private List<ThreatDetectedEvent> _currentScanThreats = new List<ThreatDetectedEvent>();

        public event Action<ScanState> ScanStateChanged;
        public event Action<ThreatDetectedEvent> ThreatDetectedEvent;
        public event Action<ScanProgressEvent> ScanProgressEvent;
        public event Action ScanStartedEvent;
        public event Action DetectionsChangedEvent;
        public event Action TotalScannedItemsChangedEvent;

        /// <summary>
        /// These counters read the controller live rather than a cached copy.
        /// </summary>
        public ulong TotalPUMsDetected => _scanController.TotalPUMsDetected;
        public ulong TotalPUPsDetected => _scanController.TotalPUPsDetected;
        public ulong TotalThreatsDetected => _scanController.TotalThreatsDetected;
        public ulong TotalScannedItems => _scanController.TotalScannedItems;
        public List<ThreatDetectedEvent> CurrentScanThreats => _currentScanThreats;

        /// <summary>
        /// Only wires up the two subscriptions; the controller and scanner come later, when the
        /// matching service context is created.
        /// </summary>
        public ScanService(IValreTec valreTec, ILoggerFactory loggerFactory, IUnsubscriptionService unsubscriptionService)
        {
            _logger = loggerFactory.CreateLogger<ScanService>();
            valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
            unsubscriptionService.RegisterForUnsubscription(nameof(ScanService), UnsubscribeViewModels);
        }

        public ScanParameters GetScanParameters(_ScanType scanType)
        {
            return new ScanParameters(_scanController, scanType);
        }

        /// <summary>
        /// Reads the parameters from the scanner object itself, so it reflects a scan that another
        /// client started and this service adopted.
        /// </summary>
        public ScanParameters GetActiveScanParameters()
        {
            var scanParams = _scanner.GetActiveScanParams();
            return new ScanParameters(_scanController, scanParams);
        }

        /// <summary>
        /// Example: after a completed scan, the old scanner is shut down in the background, a new
        /// one is created and its state is read into _scanState, and if that reads Idle the scan
        /// starts. If the state is Scanning or Paused, the call does nothing and logs nothing.
        /// </summary>
        public void StartScan(ScanParameters scanParameters)
        {
            if (_scanState == ScanState.ScanState_ShuttingDown)
            {
                _logger?.LogWarning("Previous scanner shutdown is not completed, skipping StartScan");
                return;
            }

            if (_scanner == null)
            {
                _scanner = CreateScanner();
            } 
            else if (_scanState == ScanState.ScanState_Completed || _scanState == ScanState.ScanState_Cancelled || _scanState == ScanState.ScanState_Error)
            {
                // The old scanner is shut down without waiting, and a fresh one is created at
                // once, because a completed, cancelled or errored scanner is not reused for a new scan.
                _ = ShutdownScannerAsync(_scanner);
                _scanner = CreateScanner();
            }
            
            // This state comes either from CreateScanner just above or from the last cached value,
            // so a stale cached value can let the call fall through.
            if (_scanState == ScanState.ScanState_Idle)
            {
                // The type is stored before the native call, so it stays changed even if StartScan
                // throws below.
                _scanType = scanParameters.ScanType;

                try
                {
                    // A COMException is logged and swallowed; the caller gets no failure signal
                    // and only a later state change reveals the outcome.
                    _scanner.StartScan(scanParameters.Native(), "SOLSALIX5", _ClientType.ClientType_UI);
                    _logger?.LogInformation($"Started a new {(scanParameters.IsDeepScan ? "deep " : string.Empty)}scan");
                }
                catch (COMException ex)
                {
                    _logger?.LogWarning(ex, "Error when trying to start scan.");
                } 
            }
        }

        /// <summary>
        /// Builds a full-type scan with deep flags and adds the root of every ready fixed or
        /// removable drive as a custom path, then goes through the normal StartScan checks.
        /// </summary>
        public void StartDeepScan()
        {
            var scanParameters = new ScanParameters(_scanController, _ScanType.ScanType_Full)
            {
                IsDeepScan = true,
                ScanMemory = true,
                ScanExtra = true,
                ScanRegistry = true,
                ScanStartup = true,
                ScanArchives = true,
                ScanRootkit = false,
                ScanFileSystem = false
            };

            foreach (var drivePath in GetDrivePathsForDeepScan())
            {
                scanParameters.AddCustomScanPath(drivePath);
            }

            StartScan(scanParameters);
        }

        public ScanState GetScanState()
        {
            // While shutting down, the old scanner is not queried, because it may be mid-shutdown
            // on a background task.
            if (_scanState == ScanState.ScanState_ShuttingDown)
            {
                return _scanState;
            }

            // Refreshing the cache here also changes what StartScan sees next.
            _scanner.GetScanState(out var scanState);
            _scanState = ConvertScanState(scanState);
            return _scanState;
        }

        public _ScanPhase GetScanPhase()
        {
            _scanner.GetScanDetails(out var scanPhase, out _, out _, out _);
            return scanPhase;
        }

        /// <summary>
        /// The scanner returns a file path, not JSON; ParseScanResults reads it and yields null on
        /// any failure.
        /// </summary>
        public ScanResults GetScanResults()
        {
            var lastScanDetails = _scanner.GetScanResults();
            return ParseScanResults(lastScanDetails);
        }

        public ScanResults GetLastScanDetails()
        {
            // Uses the controller's last active scanner, which may differ from _scanner, so
            // history survives scanner replacement.
            var lastScanner = _scanController.GetLastActiveScanner();
            var lastScanDetails = lastScanner.GetScanResults();
            return ParseScanResults(lastScanDetails);
        }

        public void CancelScan()
        {
            try
            {
                _scanner.CancelScan();
            }
            catch (COMException ex)
            {
                _logger?.LogWarning(ex, "Error when trying to cancel scan.");
            }
        }

        public void PauseScan()
        {
            try
            {
                _scanner.PauseScan();
            }
            catch (COMException ex)
            {
                _logger?.LogWarning(ex, "Error when trying to pause scan.");
            }
        }

        public void ResumeScan()
        {
            try
            {
                _scanner.ResumeScan();
            }
            catch (COMException ex)
            {
                _logger?.LogWarning(ex, "Error when trying to resume scan.");
            }
        }

        /// <summary>
        /// Both values come from one controller call; the time is meaningful only when this returns
        /// true.
        /// </summary>
        public bool HasLastScan()
        {
            _scanController.GetLastScanTime(out var _, out var hasLastScanned);
            return hasLastScanned;
        }

        public DateTime GetLastScanTime()
        {
            _scanController.GetLastScanTime(out var timeStamp, out _);
            return timeStamp;
        }

        public bool HasNextScheduledScan()
        {
            _scanController.GetNextScheduledScanTime(out var _, out var hasNextScheduled);
            return hasNextScheduled;
        }

        public DateTime GetNextScheduledScanTime()
        {
            _scanController.GetNextScheduledScanTime(out var timeStamp, out _);
            return timeStamp;
        }

        public long GetElapsedScanTimeMs()
        {
            return _scanner.GetElapsedScanTimeMs();
        }

        public string GetScanID()
        {
            _scanner.GetScanID(out var scanID);
            return scanID;
        }

        public bool AutoClean()
        {
            return _scanner.GetActiveScanParams().AutoClean;
        }

        public void GetClientDetails(out string clientID, out _ClientType clientType)
        {
            _scanner.GetClientDetails(out clientID, out clientType);
        }

        public _ScanType GetScanType()
        {
            return _scanType;
        }

        public void SetScanProgressReportFrequency(uint frequency)
        {
            _scanner.SetScanProgressReportFrequency(frequency);
        }

        /// <summary>
        /// Raises ScanStateChanged twice: first with ShuttingDown, then, after the old scanner
        /// finishes and CreateScanner re-reads the state, with the new scanner's state. StartScan
        /// returns early for the whole await.
        /// </summary>
        public async Task ShutdownAsync()
        {
            _scanState = ScanState.ScanState_ShuttingDown;
            ScanStateChanged?.Invoke(_scanState);
            
            await ShutdownScannerAsync(_scanner);
            _scanner = CreateScanner();
            
            ScanStateChanged?.Invoke(_scanState);
        }

        public string GetIntermediateScanResults()
        {
            return _scanner.GetIntermediateScanResults();
        }

        public ScanDetails GetScanDetails()
        {
            _scanner.GetScanDetails(out var scanPhase, out var numberOfObjectsScanned, 
                out var numberOfThreatsDetected, out var elapsedScanTime);
            return new ScanDetails
            {
                ScanPhase = scanPhase,
                NumObjectsScanned = numberOfObjectsScanned,
                NumThreatsDetected = numberOfThreatsDetected,
                ElapsedScanTimeMs = elapsedScanTime
            };
        }

        public ThreatDetails GetThreatDetails(uint index)
        {
            _scanner.GetThreatDetails(index, out var threatId, out var threatName, out var ruleId, out var objectType, 
                out var objectName, out var traceId, out var parentTraceId);
            return new ThreatDetails
            {
                ThreatId = threatId,
                ThreatName = threatName,
                RuleId = ruleId,
                ObjectType = objectType,
                ObjectName = objectName,
                TraceId = traceId,
                ParentTraceId = parentTraceId,
            };
        }

        /// <summary>
        /// A detection counts as a PUP when its upper-cased name starts with "PUP". Example: five
        /// detections, two named "PUP.Optional…", returns 3.
        /// </summary>
        public int GetCurrentThreatCountExcludingPUPs()
        {
            var totalThreats = CurrentScanThreats.Count;  
            var totalPUPs = CurrentScanThreats.Count(threat => threat.ThreatName.ToUpper().StartsWith("PUP"));

            if (totalPUPs > 0)
            {
                _logger.LogInformation($"Threat scan found [{totalThreats}] detections. Excluding [{totalPUPs}] PUPs from Deep Scan prompt treshold.");
            }
            else
            {
                _logger.LogInformation($"Threat scan found [{totalThreats}] detections.");
            }
            
            return totalThreats - totalPUPs;
        }

        /// <summary>
        /// Both arguments are ignored; subscribers are expected to read the totals back from the
        /// properties.
        /// </summary>
        private void OnScanCountChanged(ulong totalScannedItems, ulong totalThreatsDetected)
        {
            DetectionsChangedEvent?.Invoke();
            TotalScannedItemsChangedEvent?.Invoke();
        }

        private void OnDetectionCountChanged(ulong totalPUMsPUPsDetected)
        {
            DetectionsChangedEvent?.Invoke();
        }

        /// <summary>
        /// Registered with the unsubscription service in the constructor; it detaches every handler
        /// on all six events.
        /// </summary>
        private void UnsubscribeViewModels()
        {
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScanStateChanged, del => ScanStateChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ThreatDetectedEvent, del => ThreatDetectedEvent -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScanProgressEvent, del => ScanProgressEvent -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ScanStartedEvent, del => ScanStartedEvent -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(DetectionsChangedEvent, del => DetectionsChangedEvent -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(TotalScannedItemsChangedEvent, del => TotalScannedItemsChangedEvent -= del);
        }

        private void OnNewServiceContextCreated(IResolverContext resolverContext, _ControllerId controllerId)
        {
            // Contexts for other controllers are ignored; each scan context replaces the
            // controller and reruns Init.
            if (controllerId != _ControllerId.ControllerId_Scan)
            {
                return;
            }

            _scanController = resolverContext.Resolve<IScanControllerX>();
            Init();
            _logger.LogInformation($"{nameof(ScanService)} initialized.");
        }

        /// <summary>
        /// Reading the state here is a side effect that StartScan relies on: a fresh scanner's
        /// state decides whether the scan begins.
        /// </summary>
        private scanner CreateScanner()
        {
            var scanner = _scanController.CreateScanner();

            scanner.GetScanState(out var scanState);
            _scanState = ConvertScanState(scanState);
            
            // Subscribing before the scanner is returned means callbacks reach this service as
            // soon as the caller holds it.
            SubscribeToCallbacks(scanner);
            
            return scanner;
        }

        /// <summary>
        /// Callbacks are detached and the threat list is cleared synchronously, before the shutdown
        /// task starts, so the old scanner's late events no longer update this service's state.
        /// </summary>
        private Task ShutdownScannerAsync(scanner scanner)
        {
            UnsubscribeFromCallbacks(scanner);
            CurrentScanThreats.Clear();
            // The blocking native shutdown runs on the thread pool; a COMException is logged and
            // the task still completes normally.
            return Task.Run(() =>
            {
                try
                {
                    scanner.Shutdown(10000);
                }
                catch (COMException ex)
                {
                    _logger?.LogWarning(ex, "Error while shutting down current scanner");
                }
            });
        }
        
        
        private void OnScanStateChanged(_ScanState scanState)
        {
            // Every native state change overwrites the cache, including a ShuttingDown value set
            // by ShutdownAsync.
            _scanState = ConvertScanState(scanState);
            
            ScanStateChanged?.Invoke(_scanState);
        }

        /// <summary>
        /// Adopts a scanner that became active elsewhere. The previous scanner is only detached,
        /// not shut down, and the threat list is not cleared.
        /// </summary>
        private void OnNewActiveScanner(scanner scanner)
        {
            if (_scanner != null)
            {
                UnsubscribeFromCallbacks(_scanner);
                _scanner = null;
            }
            
            _scanner = scanner;
            // The cast to IScanParametersX is needed for GetTypeV2; an object without that
            // interface makes the cast throw.
            var scanParams = (IScanParametersX)_scanner.GetActiveScanParams();
            _scanType = scanParams.GetTypeV2();
            SubscribeToCallbacks(_scanner);
            ScanStartedEvent?.Invoke();
        }

        private void OnScanProgressEvent(_ScanPhase scanPhase, uint objectsScanned, uint threatsDetected, bool isNewPhase,
            int estimatedPhaseProgress, string currentScanObject)
        {
            // Repackages the native callback arguments as one object so subscribers get a single
            // parameter.
            var scanProgressEvent = new ScanProgressEvent
            {
                ScanPhase = scanPhase,
                ObjectsScanned = objectsScanned,
                ThreatsDetected = threatsDetected,
                IsNewPhase = isNewPhase,
                EstimatedPhaseProgress = estimatedPhaseProgress,
                CurrentScanObject = currentScanObject
            };
            ScanProgressEvent?.Invoke(scanProgressEvent);
        }

        private void OnThreatDetectedEvent(int threatID, string threatName, int ruleID, string objectName, _ScanObjectType objectType, uint processId, string traceId, string parentTraceId)
        {
            var threatEvent = new ThreatDetectedEvent
            {
                ThreatID = threatID,
                ThreatName = threatName,
                RuleID = ruleID,
                ObjectName = objectName,
                ObjectType = objectType,
                ProcessId = processId,
                TraceId = traceId,
                ParentTraceId = parentTraceId
            };
            
            // The threat is added to the list before subscribers are notified, so handlers see it
            // in CurrentScanThreats.
            CurrentScanThreats.Add(threatEvent);
            ThreatDetectedEvent?.Invoke(threatEvent);
        }

        /// <summary>
        /// Any exception, from a missing file through invalid JSON, is logged and turns into a null
        /// result; callers must handle null.
        /// </summary>
        private ScanResults ParseScanResults(string scanResultsPath)
        {
            try
            {
                using var sr = new System.IO.StreamReader(scanResultsPath);
                var scanResultsJson = sr.ReadToEnd();
                return ParseScanResultsJson(scanResultsJson);
            } 
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"Cannot parse scan results: {scanResultsPath}");
            }
            return null;
        }

        /// <summary>
        /// If the text has no "{", IndexOf returns -1, Substring throws, and the catch returns
        /// null. Property names match case-insensitively.
        /// </summary>
        private ScanResults ParseScanResultsJson(string scanResultsJson)
        {
            try
            {
                // Skip any prefix before the JSON object
                return JsonSerializer.Deserialize<ScanResults>(scanResultsJson.Substring(scanResultsJson.IndexOf("{")), new JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true,
                });
            } 
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"Cannot parse scan results json: {scanResultsJson}");
            }
            return null;
        }
    
        /// <summary>
        /// Any unlisted native value, including an unknown one, falls through to Idle, which
        /// StartScan treats as ready to start.
        /// </summary>
        private static ScanState ConvertScanState(_ScanState scanState)
        {
            return scanState switch
            {
                _ScanState.ScanState_Scanning => ScanState.ScanState_Scanning,
                _ScanState.ScanState_Paused => ScanState.ScanState_Paused,
                _ScanState.ScanState_Completed => ScanState.ScanState_Completed,
                _ScanState.ScanState_Cancelled => ScanState.ScanState_Cancelled,
                _ScanState.ScanState_Error => ScanState.ScanState_Error,
                _ => ScanState.ScanState_Idle,
            };
        }

        /// <summary>
        /// Drives that are unavailable or of the wrong type come back as empty strings and are
        /// filtered out here.
        /// </summary>
        private IEnumerable<string> GetDrivePathsForDeepScan()
        {
            return GetDrives()
                .Select(GetDeepScanDriveFullName)
                .Where(driveName => !string.IsNullOrEmpty(driveName));
        }

        /// <summary>
        /// If enumeration fails, the deep scan still starts, just without added drive paths.
        /// </summary>
        private IEnumerable<System.IO.DriveInfo> GetDrives()
        {
            try
            {
                return System.IO.DriveInfo.GetDrives();
            }
            catch (Exception ex)
            {
                _logger?.LogWarning(ex, "Failed to retrieve drives");
                return [];
            }
        }
        
        /// <summary>
        /// Only ready fixed and removable drives qualify; network, optical and RAM drives, and any
        /// drive that throws while being queried, give an empty string.
        /// </summary>
        private string GetDeepScanDriveFullName(System.IO.DriveInfo drive)
        {
            try
            {
                if (drive.IsReady && (drive.DriveType == System.IO.DriveType.Fixed || drive.DriveType == System.IO.DriveType.Removable))
                {
                    return drive.RootDirectory.FullName;
                }
            }
            catch (Exception ex)
            {
                _logger?.LogWarning(ex, $"Failed to retrieve drive [{drive.Name}]");
                return string.Empty;
            }
            
            return string.Empty;
        }
    }
}
