/*
 * Contract for the exploit protection service. Its events report changes to protection state and
 * status, exclusions, protected apps, options and detected exploits, along with the blocked count
 * and requests to collect browser cache files. Matching properties expose the current state,
 * status, blocked count and whether protection is enabled. Exclusions, protected apps and exploits
 * are addressed by string ID, and options by option name. Options travel as ints, either one at a
 * time or as whole arrays.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Interfaces;

public interface IAEService
{
    event Action<_AeState> ProtectionStateChanged;
    event Action<_AeStatus> ProtectionStatusChanged;
    event Action<AEExclusionDetails> ExclusionAdded;
    event Action<AEExclusionDetails> ExclusionRemoved;
    event Action ExclusionsCleared;
    event Action<ulong> TotalExploitsBlockedChanged;
    event Action<ExploitBlockNotificationDetails> ExploitBlocked;
    event Action<string> ProtectedAppUpdated;
    event Action<string> ProtectedAppRemoved;
    event Action<string> ProtectedAppAdded;
    event Action ProtectedAppsCleared;
    event Action<_AeOptionName, int> OptionChanged;
    event Action<ExploitNotificationDetails> ExploitAdded;
    event Action<ExploitNotificationDetails> ExploitRemoved;
    event Action ExploitsCleared;
    event Action<string, string> DoCollectBrowserCacheFiles;

    _AeState ProtectionState { get; }
    _AeStatus ProtectionStatus { get; }
    ulong TotalExploitsBlocked { get; }
    bool IsProtectionEnabled { get; }

    List<AEExclusionDetails> GetExclusionList();
    string[] GetExclusionIDs();
    /// <summary>
    /// Returns the hash and path through out parameters, whereas GetExclusionList returns detail
    /// objects.
    /// </summary>
    void GetExclusion(string id, out string hash, out string path);
    void AddExclusion(string hash, string path);
    void ClearExclusions();
    void RemoveExclusion(string id);
    void StartProtection();
    void StopProtection();
    string[] GetProtectedAppIDs();
    ProtectedApp GetProtectedApp(string id);
    void AddProtectedApp(string appDisplayName, string fileName, _AeAppFamilyId family, bool shielded);
    void ModProtectedApp(ProtectedApp app);
    void RemoveProtectedApp(string appId);
    void ClearProtectedApps();
    int GetOption(_AeOptionName optionName);
    int GetOptionValidFamilies(_AeOptionName optionName);
    int[] GetAllOptionValidFamilies();
    int[] GetAllOptions();
    void SetOption(_AeOptionName optionName, int option);
    /// <summary>
    /// Takes the same int array type that GetAllOptions returns, so options can be read, changed
    /// and written back as a whole.
    /// </summary>
    void SetAllOptions(int[] allOptions);
    void SetDefaultOptions();
    void ProcessBrowserCacheFileList(string blockId, string cacheFileListFileName);
    DetectedExploit GetExploit(string id);
    string[] GetExploitIDs();
}
