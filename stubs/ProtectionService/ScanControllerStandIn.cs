// Stand-in for the protection service's scan controller: scan settings, exclusions, schedules and the scanners it creates.
using Draberia.Protection.Interop;
using PelvaZo.Services.Interfaces.Controllers;

namespace Draberia.ProtectionService;

public class ScanControllerStandIn : ControllerBase
{
    private readonly ItemStore _exclusions = new();
    private readonly ItemStore _schedules = new();
    private readonly List<ScannerStandIn> _scanners = new();
    private ScannerStandIn _lastActiveScanner;
    private DateTime? _lastScanTime;

    public ScanControllerStandIn(ValreTecControllerStandIn service) : base(service)
    {
    }

    protected override Type ComInterface => typeof(IScanControllerX);

    private static readonly Dictionary<string, _ScanConfigOptionName> s_configOptions = new()
    {
        ["AutoClean"] = _ScanConfigOptionName.ScanConfigOptionAutoClean,
        ["ScanArchives"] = _ScanConfigOptionName.ScanConfigOptionArchiveScan,
        ["ScanExtra"] = _ScanConfigOptionName.ScanConfigOptionExtraScan,
        ["ScanRootkit"] = _ScanConfigOptionName.ScanConfigOptionRootkitScan,
        ["PumHandling"] = _ScanConfigOptionName.ScanConfigOptionPuMHandling,
        ["PupHandling"] = _ScanConfigOptionName.ScanConfigOptionPuPHandling,
    };

    /// <summary>A scan setting set is reported back to every client.</summary>
    protected override void PropertySet(string name, object value)
    {
        if (s_configOptions.TryGetValue(name, out var option))
        {
            Raise("ScanConfigOptionChanged", option, value);
        }
        else if (name == "EnableShuriken")
        {
            Raise("EnableShurikenOptionChanged", value);
        }
        else if (name == "ScanPriority")
        {
            Raise("ScanPriorityChanged", value);
        }
    }

    internal string ResultsDir => Path.Combine(Service.DataDir, "ScanResults");

    public object CreateScanner()
    {
        var scanner = new ScannerStandIn(Service, this);
        lock (Sync)
        {
            _scanners.Add(scanner);
        }

        return scanner.Proxy;
    }

    /// <summary>Parameters of a scan type, starting from the controller's own settings.</summary>
    public object CreateScanParameters(_ScanType scanType) => new ScanParametersStandIn(Service, scanType, this).Proxy;

    public object GetLastActiveScanner() => _lastActiveScanner?.Proxy;

    public bool IsRebootNeededForInit() => false;

    public ulong TotalScannedItems
    {
        get => Get<ulong>(nameof(TotalScannedItems));
        set
        {
            Set(nameof(TotalScannedItems), value);
            Raise("ScanCountChanged", value, TotalThreatsDetected);
        }
    }

    public ulong TotalThreatsDetected
    {
        get => Get<ulong>(nameof(TotalThreatsDetected));
        set
        {
            Set(nameof(TotalThreatsDetected), value);
            Raise("ScanCountChanged", TotalScannedItems, value);
        }
    }

    public void GetLastScanTime(out DateTime timeStamp, out bool hasLastScan)
    {
        lock (Sync)
        {
            hasLastScan = _lastScanTime.HasValue;
            timeStamp = _lastScanTime ?? default;
        }
    }

    public void GetNextScheduledScanTime(out DateTime timeStamp, out bool hasNextScheduled)
    {
        GetNextScheduledScanTimeEx(out timeStamp, out _, out hasNextScheduled);
    }

    /// <summary>
    /// The earliest coming run of the schedules; a schedule that runs at system startup gives
    /// onReboot and no time.
    /// </summary>
    public void GetNextScheduledScanTimeEx(out DateTime timeStamp, out bool onReboot, out bool validTime)
    {
        DateTime now = DateTime.Now;
        DateTime? next = null;
        onReboot = false;
        foreach (string id in _schedules.Ids())
        {
            var schedule = _schedules.Get(id);
            var frequency = (_ScheduleFrequency)schedule[2];
            if (frequency == _ScheduleFrequency.SCHEDULE_FREQ_ON_SYSTEM_STARTUP)
            {
                onReboot = true;
                continue;
            }

            DateTime? run = NextRun((DateTime)schedule[1], frequency, Convert.ToInt32(schedule[3]), now);
            if (run.HasValue && (next == null || run < next))
            {
                next = run;
            }
        }

        validTime = next.HasValue;
        timeStamp = next ?? default;
    }

    /// <summary>The first run at or after now of a schedule starting at start, repeated every recurrence periods.</summary>
    internal static DateTime? NextRun(DateTime start, _ScheduleFrequency frequency, int recurrence, DateTime now)
    {
        int every = Math.Max(1, recurrence);
        DateTime run = start;
        while (run < now)
        {
            switch (frequency)
            {
                case _ScheduleFrequency.SCHEDULE_FREQ_EVERY_HOUR: run = run.AddHours(every); break;
                case _ScheduleFrequency.SCHEDULE_FREQ_DAILY: run = run.AddDays(every); break;
                case _ScheduleFrequency.SCHEDULE_FREQ_WEEKLY: run = run.AddDays(7 * every); break;
                case _ScheduleFrequency.SCHEDULE_FREQ_MONTHLY: run = run.AddMonths(every); break;
                default: return null;
            }
        }

        return frequency == _ScheduleFrequency.SCAN_FREQUENCY_NEVER ? null : run;
    }

    public string[] GetScanExclusionIDs() => _exclusions.Ids();

    public void GetScanExclusion(string id, out _ScanExclusionType exclusionType, out string path)
    {
        var exclusion = _exclusions.Get(id);
        exclusionType = (_ScanExclusionType)exclusion[0];
        path = (string)exclusion[1];
    }

    /// <summary>An exclusion of a path already excluded is refused.</summary>
    public void AddScanExclusion(_ScanExclusionType exclusionType, string path)
    {
        lock (Sync)
        {
            if (_exclusions.Ids().Any(id => string.Equals((string)_exclusions.Get(id)[1], path, StringComparison.OrdinalIgnoreCase)))
            {
                throw new System.Runtime.InteropServices.COMException($"{path} is already excluded.", unchecked((int)0x800700B7));
            }

            _exclusions.Add(exclusionType, path);
        }

        Raise("ScanExclusionNotification", _ScanExclusionEventType.ScanExclusionEventType_Adding, _exclusions.Ids()[^1], exclusionType, path);
    }

    public void RemoveScanExclusion(string id)
    {
        var exclusion = _exclusions.Get(id);
        _exclusions.Remove(id);
        Raise("ScanExclusionNotification", _ScanExclusionEventType.ScanExclusionEventType_Removing, id, exclusion[0], exclusion[1]);
    }

    public void ClearScanExclusions()
    {
        _exclusions.Clear();
        Raise("ScanExclusionNotification", _ScanExclusionEventType.ScanExclusionEventType_Clearing, string.Empty, default(_ScanExclusionType), string.Empty);
    }

    /// <summary>Whether a file is excluded from scans by path, by a folder holding it or by its extension.</summary>
    internal bool IsExcluded(string file)
    {
        foreach (string id in _exclusions.Ids())
        {
            var exclusion = _exclusions.Get(id);
            string path = (string)exclusion[1];
            bool excluded = (_ScanExclusionType)exclusion[0] switch
            {
                _ScanExclusionType.SCAN_EXCLUSION_FILE => string.Equals(Path.GetFullPath(path), file, StringComparison.OrdinalIgnoreCase),
                _ScanExclusionType.SCAN_EXCLUSION_FOLDER => file.StartsWith(Path.TrimEndingDirectorySeparator(Path.GetFullPath(path)) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase),
                _ScanExclusionType.SCAN_EXCLUSION_EXTENSION => string.Equals(Path.GetExtension(file).TrimStart('.'), path.TrimStart('*', '.'), StringComparison.OrdinalIgnoreCase),
                _ => false,
            };
            if (excluded)
            {
                return true;
            }
        }

        return false;
    }

    public string[] GetScheduledScanIDsV4() => _schedules.Ids();

    public void AddScheduledScanV5(object scanParameters, DateTime startTime, object frequency, object recurrence, object recoveryEnabled,
        object checkForUpdates, object checkLicenseState, object smartScanFlags, out string id)
    {
        id = _schedules.Add(scanParameters, startTime, frequency, recurrence, recoveryEnabled, checkForUpdates, smartScanFlags, checkLicenseState);
        NotifySchedule(_ScheduledScanEventType.ScheduledScanEventType_Adding, id, _schedules.Get(id));
    }

    /// <summary>An update keeps the schedule's licence check setting.</summary>
    public void UpdateScheduledScanV5(string id, object scanParameters, DateTime startTime, object frequency, object recurrence,
        object recoveryEnabled, object checkForUpdates, object smartScanFlags)
    {
        var old = _schedules.Get(id);
        _schedules.Update(id, scanParameters, startTime, frequency, recurrence, recoveryEnabled, checkForUpdates, smartScanFlags, old[7]);
        NotifySchedule(_ScheduledScanEventType.ScheduledScanEventType_Updating, id, _schedules.Get(id));
    }

    public void RemoveScheduledScanEx(string id)
    {
        var schedule = _schedules.Get(id);
        int index = Array.IndexOf(_schedules.Ids(), id);
        _schedules.Remove(id);
        NotifySchedule(_ScheduledScanEventType.ScheduledScanEventType_Removing, id, schedule, index);
    }

    private void NotifySchedule(_ScheduledScanEventType eventType, string id, object[] schedule, int index = -1)
    {
        Raise("ScheduledScanNotificationV4", eventType, index < 0 ? Array.IndexOf(_schedules.Ids(), id) : index, id, TypeOf(schedule),
            schedule[1], schedule[2], schedule[3], schedule[4], schedule[5]);
    }

    private static _ScanType TypeOf(object[] schedule) => ((ScanParametersStandIn)((ComStandIn)schedule[0]).Target).GetTypeV2();

    public void GetScheduledScanParamsEx(string id, out object scanParameters)
    {
        scanParameters = _schedules.Get(id)[0];
    }

    public void GetScheduledScanV6(string id, out object scanType, out DateTime startTime, out object frequency, out object recurrence,
        out object recoveryEnabled, out object checkForUpdates, out object smartScanFlags, out bool defaultScheduledScan)
    {
        var schedule = _schedules.Get(id);
        scanType = TypeOf(schedule);
        startTime = (DateTime)schedule[1];
        frequency = schedule[2];
        recurrence = schedule[3];
        recoveryEnabled = schedule[4];
        checkForUpdates = schedule[5];
        smartScanFlags = schedule[6];
        defaultScheduledScan = false;
    }

    /// <summary>A scanner that starts becomes the active one, and the clients are told.</summary>
    internal void OnScanStarted(ScannerStandIn scanner)
    {
        lock (Sync)
        {
            _lastActiveScanner = scanner;
        }

        Raise("NewActiveScanner", scanner.Proxy);
    }

    /// <summary>A finished scan adds its counts to the totals and becomes the last scan.</summary>
    internal void OnScanCompleted(uint objectsScanned, uint threatsDetected)
    {
        ulong scanned, threats;
        lock (Sync)
        {
            _lastScanTime = DateTime.Now;
            scanned = Get<ulong>(nameof(TotalScannedItems)) + objectsScanned;
            threats = Get<ulong>(nameof(TotalThreatsDetected)) + threatsDetected;
            Set(nameof(TotalScannedItems), scanned);
            Set(nameof(TotalThreatsDetected), threats);
        }

        Raise("ScanCountChanged", scanned, threats);
    }

    internal void CancelAll()
    {
        ScannerStandIn[] scanners;
        lock (Sync)
        {
            scanners = _scanners.ToArray();
        }

        foreach (var scanner in scanners)
        {
            scanner.CancelScan();
        }
    }
}
