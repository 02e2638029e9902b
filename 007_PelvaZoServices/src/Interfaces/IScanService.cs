/*
 * Drives the scanner: callers start a scan from ScanParameters, then pause, resume or cancel it,
 * and follow it through events for state, progress, detections and scanned-item counts. Partial
 * output such as intermediate results, elapsed time and CurrentScanThreats can be read during a
 * scan, and GetScanResults and GetLastScanDetails return whole results. The detection totals are
 * read-only properties.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services.Dto;

namespace PelvaZo.Services.Interfaces;

public interface IScanService
{
    event Action<ScanState> ScanStateChanged;
    event Action<ThreatDetectedEvent> ThreatDetectedEvent;
    event Action<ScanProgressEvent> ScanProgressEvent;
    event Action ScanStartedEvent;
    event Action DetectionsChangedEvent;
    event Action TotalScannedItemsChangedEvent;

    ulong TotalPUMsDetected { get; }
    ulong TotalPUPsDetected { get; }
    ulong TotalThreatsDetected { get; }
    ulong TotalScannedItems { get; }
    List<ThreatDetectedEvent> CurrentScanThreats { get; }
    ScanParameters GetScanParameters(_ScanType scanType);
    /// <summary>
    /// GetScanParameters is keyed by scan type, whereas GetActiveScanParameters takes no argument.
    /// </summary>
    ScanParameters GetActiveScanParameters();
    
    ScanState GetScanState();
    _ScanPhase GetScanPhase();
    ScanResults GetScanResults();
    ScanResults GetLastScanDetails();
    void StartScan(ScanParameters scanParameters);

    void StartDeepScan();

    void PauseScan();
    void ResumeScan();
    void CancelScan();
    string GetScanID();
    bool AutoClean();
    _ScanType GetScanType();
    void GetClientDetails(out string clientID, out _ClientType clientType);
    void SetScanProgressReportFrequency(uint frequency);
    Task ShutdownAsync();
    string GetIntermediateScanResults();
    long GetElapsedScanTimeMs();
    ScanDetails GetScanDetails();
    ThreatDetails GetThreatDetails(uint index);
    bool HasLastScan();
    /// <summary>
    /// The scan-time getters return a non-nullable DateTime and cannot signal that no time exists,
    /// so call HasLastScan or HasNextScheduledScan first.
    /// </summary>
    DateTime GetLastScanTime();
    bool HasNextScheduledScan();
    DateTime GetNextScheduledScanTime();
    int GetCurrentThreatCountExcludingPUPs();
}
