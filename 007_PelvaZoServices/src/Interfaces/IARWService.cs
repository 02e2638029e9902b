/*
 * Contract for the ransomware protection service, shaped like the exploit one. State, status and
 * detection count each have a property and a change event. Exclusions are listed, fetched by ID,
 * added by type and data, removed and cleared. ThreatStoppedButNotQuarantined is raised separately
 * from ThreatDetected.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Interfaces;

public interface IARWService
{
    event Action<_ArwState> ProtectionStateChanged;
    event Action<_ArwStatus> ProtectionStatusChanged;
    event Action<int> DetectionCountChanged;
    event Action<ARWExclusionDetails> ExclusionAdded;
    event Action<ARWExclusionDetails> ExclusionRemoved;
    event Action<ARWExclusionDetails> ExclusionUpdated;
    event Action ExclusionsCleared;
    event Action<ARWThreatDetails> ThreatDetected;
    event Action<ARWThreatDetails> ThreatStoppedButNotQuarantined;

    _ArwState ProtectionState { get; }
    _ArwStatus ProtectionStatus { get; }
    int DetectionCount { get; }
    bool IsProtectionEnabled { get; }

    List<ARWExclusionDetails> GetExclusionList();
    string[] GetExclusionIds();
    void GetExclusion(string id, out _ArwExclusionType type, out string path);
    void AddExclusion(_ArwExclusionType type, string data);
    void ClearExclusions();
    void RemoveExclusion(string id);
    void StartProtection();
    void StopProtection();
}
