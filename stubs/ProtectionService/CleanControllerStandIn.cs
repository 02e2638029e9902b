// Stand-in for the protection service's clean controller: quarantines what a scan detected (what it can't move is deleted on the next start), lists, restores and deletes it, and keeps the history log of scans and cleans.
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using Draberia.Protection.Interop;
using PelvaZo.Services.Interfaces.Controllers;

namespace Draberia.ProtectionService;

public class CleanControllerStandIn : ControllerBase
{
    private readonly Dictionary<string, QuarantineItem> _quarantine = new();
    private readonly List<string> _order = new();
    private readonly List<HistoryEntry> _history = new();
    private readonly List<PendingDOR> _dor = new();
    private HistoryEntry? _dorCompleted;

    public CleanControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
        RunDOR();
    }

    protected override Type ComInterface => typeof(ICleanControllerStandIn);

    private string QuarantineDir => Path.Combine(Service.DataDir, "Quarantine");

    private record QuarantineItem(string Id, string ObjectPath, _CCObjectType ObjectType, int ThreatId, string ThreatName, string CleanTime,
        _QuarantineResult Result, long Size);

    public bool IsStartupComplete() => true;

    /// <summary>An item that could not be moved into quarantine is deleted on reboot (DOR).</summary>
    private record PendingDOR(string ScanId, DateTime LogTime, string ObjectPath);

    private string DORFile => Path.Combine(Service.DataDir, "DOR.json");

    /// <summary>A reboot is needed while an item waits to be deleted on it.</summary>
    public bool IsDORRequired()
    {
        lock (Sync)
        {
            return _dor.Count > 0;
        }
    }

    private void AddDOR(PendingDOR item)
    {
        lock (Sync)
        {
            _dor.Add(item);
            File.WriteAllText(DORFile, JsonSerializer.Serialize(_dor));
        }
    }

    /// <summary>
    /// The reboot a DOR waits for is the service's next start on its data: the items are deleted,
    /// those that can't be are marked failed in their scan's history log, and the DOR reads
    /// completed with that log until a client clears it.
    /// </summary>
    private void RunDOR()
    {
        if (!File.Exists(DORFile))
        {
            return;
        }

        var pending = JsonSerializer.Deserialize<List<PendingDOR>>(File.ReadAllText(DORFile));
        File.Delete(DORFile);
        foreach (var scan in pending.GroupBy(item => (item.ScanId, item.LogTime)))
        {
            var failed = scan.Where(item =>
            {
                try
                {
                    File.Delete(item.ObjectPath);
                    return false;
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
                {
                    return true;
                }
            }).ToDictionary(item => item.ObjectPath, _ => "failed");
            string logFile = LogPath(scan.Key.ScanId);
            if (File.Exists(logFile))
            {
                LogHistory(_CCHistoryLogType.CCHistoryLogType_Scan, scan.Key.ScanId, scan.Key.LogTime, File.ReadAllText(logFile));
                LogClean(scan.Key.ScanId, failed);
                _dorCompleted = _history[^1];
            }
        }
    }

    public bool IsDORCompleted(out string historyFilePath, out string historyLogID, out _CCHistoryLogType historyLogType, out DateTime timestamp)
    {
        HistoryEntry? completed;
        lock (Sync)
        {
            completed = _dorCompleted;
        }

        var entry = completed ?? new HistoryEntry { FilePath = string.Empty, LogID = string.Empty };
        (historyFilePath, historyLogID, historyLogType, timestamp) = (entry.FilePath, entry.LogID, entry.LogType, entry.TimeStamp);
        return completed.HasValue;
    }

    public void ClearDORCompletedStatus()
    {
        lock (Sync)
        {
            _dorCompleted = null;
        }
    }

    /// <summary>A browser reset is asked for when a detection to clean lies in Chrome's profile.</summary>
    public bool IsChromeResetPromptRequired(uint userSessionId, string detectionResultsPath, string[] ignoreTraceIDs) =>
        ReadDetections(detectionResultsPath, ignoreTraceIDs).Threats.Any(threat =>
            threat.ObjectName.Replace('\\', '/').Contains("/Google/Chrome/", StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Quarantines the detections of a results file, less those whose trace id is ignored, on the
    /// service's side; the clients follow it through the clean events.
    /// </summary>
    public void QueueClean(_ClientType clientType, string clientID, string detectionResultsPath, string[] ignoreTraceIDs, bool autoRebootUponDOR)
    {
        Task.Run(() => Clean(clientType, clientID, detectionResultsPath, ignoreTraceIDs));
    }

    private void Clean(_ClientType clientType, string clientID, string detectionResultsPath, string[] ignoreTraceIDs)
    {
        var detections = ReadDetections(detectionResultsPath, ignoreTraceIDs);
        Raise("CleanStateChanged", clientType, clientID, detectionResultsPath, detections.ScanId, _CleanState.PRODUCT_CLEANING_IN_PROGRESS, 0, 0, 0);

        int quarantined = 0, remediated = 0, lastError = 0;
        var actions = new Dictionary<string, string>();
        Directory.CreateDirectory(QuarantineDir);
        foreach (var threat in detections.Threats)
        {
            string id = Guid.NewGuid().ToString("B").ToUpperInvariant();
            _QuarantineResult result;
            long size = 0;
            try
            {
                size = new FileInfo(threat.ObjectName).Length;
                File.Move(threat.ObjectName, ItemPath(id));
                result = _QuarantineResult.CC_QUARANLINTE_SUCCESS;
                quarantined++;
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                lastError = ex.HResult;
                result = _QuarantineResult.CC_QUARANTINE_FAILED;
                AddDOR(new PendingDOR(detections.ScanId, LogTimeOf(detections.ScanId), threat.ObjectName));
            }

            actions[threat.ObjectName] = result == _QuarantineResult.CC_QUARANLINTE_SUCCESS ? "quarantined" : "deleteOnReboot";
            var item = new QuarantineItem(id, threat.ObjectName, _CCObjectType.CC_OBJECT_TYPE_FILE, threat.ThreatId, threat.ThreatName,
                DateTime.Now.ToString("s"), result, size);
            if (result == _QuarantineResult.CC_QUARANLINTE_SUCCESS)
            {
                lock (Sync)
                {
                    _quarantine[id] = item;
                    _order.Add(id);
                }

                Raise("QuarantineItemAdded", clientType, clientID, detectionResultsPath, detections.ScanId, id, item.ObjectPath, item.ObjectType,
                    item.ThreatId, item.ThreatName, item.CleanTime, item.Result, string.Empty, _CCLinkType.CC_LINK_LEAF);
                Raise("ItemRemediated", clientType, clientID, detectionResultsPath, detections.ScanId, threat.TraceId);
                remediated++;
            }
        }

        LogClean(detections.ScanId, actions);
        Raise("CleanStateChanged", clientType, clientID, detectionResultsPath, detections.ScanId,
            IsDORRequired() ? _CleanState.CS_COMPLETED_RESTART_REQUIRED : _CleanState.CS_COMPLETED_NO_RESTART, lastError, quarantined, remediated);
    }

    private record Detection(string ObjectName, int ThreatId, string ThreatName, string TraceId);

    private record Detections(string ScanId, List<Detection> Threats);

    private static Detections ReadDetections(string detectionResultsPath, string[] ignoreTraceIDs)
    {
        using var results = JsonDocument.Parse(File.ReadAllText(detectionResultsPath));
        var root = results.RootElement;
        var threats = root.GetProperty("Threats").EnumerateArray()
            .Select(threat => new Detection(threat.GetProperty("ObjectName").GetString(), threat.GetProperty("ThreatId").GetInt32(),
                threat.GetProperty("ThreatName").GetString(), threat.GetProperty("TraceId").GetString()))
            .Where(threat => ignoreTraceIDs == null || !ignoreTraceIDs.Contains(threat.TraceId))
            .ToList();
        return new Detections(root.GetProperty("ScanId").GetString(), threats);
    }

    private string ItemPath(string id) => Path.Combine(QuarantineDir, id.Trim('{', '}') + ".quar");

    public string[] GetQuarantineItems()
    {
        lock (Sync)
        {
            return _order.ToArray();
        }
    }

    public void GetQuarantineItemDataValuesV2(string quarantineItemId, out string objectPath, out string objectInfo, out string quarantineInfo,
        out _CCObjectType objectType, out int dataFormatVersion, out int threatId, out string threatName, out string metadata, out string cleanTime,
        out _QuarantineResult quarantineResult, out string parentID, out _CCLinkType relationToParent, out _CCErrorCode errorCode, out int actualDataSize)
    {
        QuarantineItem item;
        lock (Sync)
        {
            _quarantine.TryGetValue(quarantineItemId ?? string.Empty, out item);
        }

        (objectInfo, quarantineInfo, metadata, parentID, dataFormatVersion, relationToParent) = (string.Empty, string.Empty, string.Empty, string.Empty, 1, _CCLinkType.CC_LINK_LEAF);
        errorCode = item == null ? _CCErrorCode.CC_ERROR_INVALID_FILE : _CCErrorCode.CC_SUCCESSFUL;
        objectPath = item?.ObjectPath;
        objectType = item?.ObjectType ?? default;
        threatId = item?.ThreatId ?? 0;
        threatName = item?.ThreatName;
        cleanTime = item?.CleanTime;
        quarantineResult = item?.Result ?? default;
        actualDataSize = (int)(item?.Size ?? 0);
    }

    /// <summary>Restores the items to where they were found, on the service's side; false when none of the ids is held.</summary>
    public void RestoreQuarantineItemsAsync(_ClientType clientType, string clientID, string[] quarantineItemsIds, out bool result)
    {
        var items = Take(quarantineItemsIds);
        result = items.Count > 0;
        if (result)
        {
            Task.Run(() =>
            {
                var (errorCode, winError) = Release(clientType, clientID, items, item =>
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(item.ObjectPath)!);
                    File.Move(ItemPath(item.Id), item.ObjectPath);
                });
                Raise("RestoreQuarantineItemsComplete", clientType, clientID, errorCode, winError);
            });
        }
    }

    /// <summary>Deletes the items for good.</summary>
    public void DeleteQuarantineItems(_ClientType clientType, string clientID, string[] quarantineItemsIds, out _CCErrorCode errorCode, out int winErrorCode)
    {
        var items = Take(quarantineItemsIds);
        (errorCode, winErrorCode) = items.Count == (quarantineItemsIds?.Length ?? 0)
            ? Release(clientType, clientID, items, item => File.Delete(ItemPath(item.Id)))
            : (_CCErrorCode.CC_ERROR_INVALID_FILE, 0);
        Raise("DeleteQuarantineItemsComplete", clientType, clientID, errorCode, winErrorCode);
    }

    private List<QuarantineItem> Take(string[] ids)
    {
        lock (Sync)
        {
            return (ids ?? []).Where(_quarantine.ContainsKey).Select(id => _quarantine[id]).ToList();
        }
    }

    /// <summary>Takes each item out of quarantine by the action given; an item the action fails for stays.</summary>
    private (_CCErrorCode, int) Release(_ClientType clientType, string clientID, List<QuarantineItem> items, Action<QuarantineItem> action)
    {
        var result = (_CCErrorCode.CC_SUCCESSFUL, 0);
        foreach (var item in items)
        {
            try
            {
                action(item);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                result = (ex is UnauthorizedAccessException ? _CCErrorCode.CC_ERROR_ACCESS_DENIED : _CCErrorCode.CC_ERROR_INVALID_FILE, ex.HResult);
                continue;
            }

            lock (Sync)
            {
                _quarantine.Remove(item.Id);
                _order.Remove(item.Id);
            }

            Raise("QuarantineItemRemoved", clientType, clientID, string.Empty, string.Empty, item.Id);
        }

        return result;
    }

    private string HistoryDir => Path.Combine(Service.DataDir, "History");

    private string LogPath(string logId) => Path.Combine(HistoryDir, logId.Trim('{', '}') + ".json");

    /// <summary>
    /// Writes a history log and tells the clients; a log written again under the same id replaces
    /// the one before it.
    /// </summary>
    internal void LogHistory(_CCHistoryLogType logType, string logId, DateTime time, string contents)
    {
        Directory.CreateDirectory(HistoryDir);
        var entry = new HistoryEntry { LogType = logType, TimeStamp = time, FilePath = LogPath(logId), LogID = logId };
        lock (Sync)
        {
            File.WriteAllText(entry.FilePath, contents);
            _history.RemoveAll(logged => logged.LogID == logId);
            _history.Add(entry);
        }

        Raise("HistoryLogAdded", logType, time, logId, entry.FilePath);
    }

    private DateTime LogTimeOf(string logId)
    {
        lock (Sync)
        {
            return _history.FirstOrDefault(logged => logged.LogID == logId).TimeStamp;
        }
    }

    /// <summary>Marks in the scan's history log what the clean did with each object it was given.</summary>
    private void LogClean(string scanId, Dictionary<string, string> actions)
    {
        HistoryEntry entry;
        JsonNode log;
        lock (Sync)
        {
            entry = _history.FirstOrDefault(logged => logged.LogID == scanId);
            if (entry.FilePath == null)
            {
                return;
            }

            log = JsonNode.Parse(File.ReadAllText(entry.FilePath));
        }

        foreach (var trace in log["Threats"].AsArray().Select(threat => threat["MainTrace"]))
        {
            if (actions.TryGetValue((string)trace["ObjectPath"], out string action))
            {
                trace["ActionTaken"] = action;
            }
        }

        log["ObjectsQuarantined"] = log["Threats"].AsArray().Count(threat => (string)threat["MainTrace"]["ActionTaken"] == "quarantined");
        LogHistory(entry.LogType, scanId, entry.TimeStamp, log.ToJsonString());
    }

    public HistoryEntry[] GetHistoryEntries()
    {
        lock (Sync)
        {
            return _history.ToArray();
        }
    }

    /// <summary>The contents of a log of the history; any other file is refused.</summary>
    public string GetHistoryLogContents(string filePath, int schemaVersion)
    {
        lock (Sync)
        {
            return _history.Any(logged => logged.FilePath == filePath)
                ? File.ReadAllText(filePath)
                : throw new ArgumentException($"{filePath} is not a history log.", nameof(filePath));
        }
    }

    public void DeleteHistoryLog(string filePath)
    {
        HistoryEntry entry;
        lock (Sync)
        {
            entry = _history.FirstOrDefault(logged => logged.FilePath == filePath);
            if (entry.FilePath == null)
            {
                throw new ArgumentException($"{filePath} is not a history log.", nameof(filePath));
            }

            File.Delete(filePath);
            _history.Remove(entry);
        }

        Raise("HistoryLogRemoved", entry.TimeStamp.ToString("s"), entry.LogID);
    }
}
