// Stand-in for the protection service's scanner: runs one scan through its phases over the paths it was given, or the places its scan type covers.
using System.Diagnostics;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using Draberia.Protection.Interop;

namespace Draberia.ProtectionService;

public class ScannerStandIn : ControllerBase
{
    /// <summary>
    /// The one signature this stand-in detects: the industry's harmless anti-malware test file,
    /// kept in two halves so this source is not itself a test file.
    /// </summary>
    internal static readonly byte[] TestSignature = Encoding.ASCII.GetBytes(@"X5O!P%@AP[4\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*");
    internal const string TestThreatName = "Malware.EICAR.TestFile";
    internal const int TestThreatId = 1001;
    internal const int TestRuleId = 1;

    /// <summary>A scanner that has not started reports a state outside the scan states, which clients read as idle.</summary>
    internal const _ScanState NotStarted = (_ScanState)(-1);

    private const int E_UNEXPECTED = unchecked((int)0x8000FFFF);
    private const int E_INVALIDARG = unchecked((int)0x80070057);

    private readonly ScanControllerStandIn _controller;
    private readonly List<ThreatFound> _threats = new();
    private readonly ManualResetEventSlim _running = new(true);
    private readonly CancellationTokenSource _cancel = new();
    private readonly Stopwatch _elapsed = new();
    private _ScanState _state = NotStarted;
    private _ScanPhase _phase;
    private uint _objectsScanned;
    private uint _progressFrequencyMs;
    private ScanParametersStandIn _parameters;
    private object _parametersProxy;
    private string _scanId = string.Empty;
    private string _clientId = string.Empty;
    private _ClientType _clientType;
    private DateTime _startTime;
    private Task _scan = Task.CompletedTask;

    public ScannerStandIn(ValreTecControllerStandIn service, ScanControllerStandIn controller) : base(service)
    {
        _controller = controller;
    }

    protected override Type ComInterface => typeof(scanner);

    internal record ThreatFound(int ThreatId, string ThreatName, int RuleId, _ScanObjectType ObjectType, string ObjectName, string TraceId, string ParentTraceId);

    /// <summary>Starts the scan on the service's side and returns at once; a scanner runs one scan only.</summary>
    public void StartScan(object scanParameters, string clientID, _ClientType clientType)
    {
        lock (Sync)
        {
            if (_state != NotStarted)
            {
                throw new COMException("This scanner has already run a scan.", E_UNEXPECTED);
            }

            _parametersProxy = scanParameters;
            _parameters = (ScanParametersStandIn)((ComStandIn)scanParameters).Target;
            _scanId = Guid.NewGuid().ToString("B").ToUpperInvariant();
            _clientId = clientID;
            _clientType = clientType;
            _startTime = DateTime.Now;
            _state = _ScanState.ScanState_Scanning;
            _elapsed.Start();
        }

        _scan = Task.Run(Run);
    }

    private void Run()
    {
        _controller.OnScanStarted(this);
        Raise("ScanStateChangedCallback", _ScanState.ScanState_Scanning);
        bool failed = false;
        try
        {
            foreach (_ScanPhase phase in Enum.GetValues<_ScanPhase>().Distinct())
            {
                _phase = phase;
                List<string> items = ItemsOf(phase);
                Progress(true, 0, string.Empty);
                for (int i = 0; i < items.Count; i++)
                {
                    WaitWhilePaused();
                    ScanFile(items[i]);
                    Progress(false, (i + 1) * 100 / items.Count, items[i]);
                }
            }
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            failed = true;
        }

        _elapsed.Stop();
        bool cancelled = _cancel.IsCancellationRequested;
        lock (Sync)
        {
            _state = cancelled ? _ScanState.ScanState_Cancelled : failed ? _ScanState.ScanState_Error : _ScanState.ScanState_Completed;
        }

        WriteResults();
        Service.Clean.LogHistory(_CCHistoryLogType.CCHistoryLogType_Scan, _scanId, _startTime, HistoryJson());
        if (_state == _ScanState.ScanState_Completed)
        {
            _controller.OnScanCompleted(_objectsScanned, (uint)_threats.Count);
        }

        Raise("ScanStateChangedCallback", _state);
    }

    /// <summary>
    /// The files a phase covers: the file system phase walks the custom paths, or, where a scan names
    /// none, the places its type covers; the exclusions and the service's own data are left out.
    /// </summary>
    private List<string> ItemsOf(_ScanPhase phase)
    {
        var items = new List<string>();
        if (phase != _ScanPhase.SpPhaseFileSystem)
        {
            return items;
        }

        string[] paths = _parameters.GetCustomScanPaths();
        // A name that is no path (empty, or holding characters no path can) is a path to nothing.
        paths = paths.Length == 0 ? PlacesOf(_parameters.GetTypeV2()) : paths.Select(FullPath).Where(path => path != null).ToArray();

        // A walk passes over the service's data, the mount points of drives that aren't fixed
        // (the system's virtual folders among them) and the places walked on their own.
        var skipped = DriveInfo.GetDrives().Where(drive => drive.DriveType != DriveType.Fixed).Select(drive => drive.RootDirectory.FullName)
            .Concat(paths).Append(Service.DataDir).Select(path => Path.TrimEndingDirectorySeparator(Path.GetFullPath(path))).ToHashSet();
        foreach (string path in paths)
        {
            if (File.Exists(path))
            {
                items.Add(Path.GetFullPath(path));
            }
            else if (Directory.Exists(path))
            {
                items.AddRange(Walk(Path.GetFullPath(path), skipped));
            }
        }

        return items.Where(item => !_controller.IsExcluded(item)).Distinct().ToList();
    }

    private static string FullPath(string path)
    {
        try
        {
            return Path.GetFullPath(path);
        }
        catch (Exception ex) when (ex is ArgumentException or NotSupportedException or PathTooLongException)
        {
            return null;
        }
    }

    /// <summary>
    /// The places a scan type covers: the threat and quick scans the user's folders that malware
    /// lands in, the full scan the root of every fixed drive, a custom scan nothing but its paths.
    /// </summary>
    private static string[] PlacesOf(_ScanType scanType)
    {
        if (scanType == _ScanType.CustomScan)
        {
            return [];
        }

        if (scanType == _ScanType.ScanType_Full)
        {
            return DriveInfo.GetDrives().Where(drive => drive.DriveType == DriveType.Fixed).Select(drive => drive.RootDirectory.FullName).ToArray();
        }

        static string Folder(Environment.SpecialFolder folder) => Environment.GetFolderPath(folder, Environment.SpecialFolderOption.DoNotVerify);
        string home = Folder(Environment.SpecialFolder.UserProfile);
        string startup = Folder(Environment.SpecialFolder.Startup);
        string[] places =
        [
            home.Length == 0 ? string.Empty : Path.Combine(home, "Downloads"),
            Folder(Environment.SpecialFolder.DesktopDirectory),
            Folder(Environment.SpecialFolder.MyDocuments),
            Path.GetTempPath(),
            // The desktop's autostart folder where the system has no startup folder of its own.
            startup.Length > 0 ? startup : Path.Combine(Folder(Environment.SpecialFolder.ApplicationData), "autostart"),
        ];
        return places.Where(Path.IsPathFullyQualified).ToArray();
    }

    /// <summary>The files under a folder, passing over the folders skipped, links and what can't be read.</summary>
    private IEnumerable<string> Walk(string root, HashSet<string> skipped)
    {
        var options = new EnumerationOptions { IgnoreInaccessible = true, AttributesToSkip = FileAttributes.ReparsePoint };
        var folders = new Stack<string>([root]);
        while (folders.TryPop(out string folder))
        {
            _cancel.Token.ThrowIfCancellationRequested();
            string[] files, subfolders;
            try
            {
                files = Directory.GetFiles(folder, "*", options);
                subfolders = Directory.GetDirectories(folder, "*", options);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                continue;
            }

            foreach (string file in files)
            {
                yield return file;
            }

            foreach (string subfolder in subfolders.Where(subfolder => !skipped.Contains(subfolder)))
            {
                folders.Push(subfolder);
            }
        }
    }

    private void ScanFile(string file)
    {
        _objectsScanned++;
        bool infected;
        try
        {
            // A file shorter than the signature can't hold it; this also passes over devices and
            // the system's virtual files, which report no length.
            if (new FileInfo(file).Length < TestSignature.Length)
            {
                return;
            }

            using var stream = File.OpenRead(file);
            infected = StartsWithSignature(stream)
                || (_parameters.Option("ScanArchives") && Path.GetExtension(file).Equals(".zip", StringComparison.OrdinalIgnoreCase) && ArchiveHoldsSignature(file));
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or InvalidDataException)
        {
            return;
        }

        if (!infected)
        {
            return;
        }

        var threat = new ThreatFound(TestThreatId, TestThreatName, TestRuleId, _ScanObjectType.SCAN_OBJECT_TYPE_FILE, file,
            Guid.NewGuid().ToString("B").ToUpperInvariant(), string.Empty);
        lock (Sync)
        {
            _threats.Add(threat);
        }

        Raise("ThreatDetectedCallback", threat.ThreatId, threat.ThreatName, threat.RuleId, threat.ObjectName, threat.ObjectType,
            0u, threat.TraceId, threat.ParentTraceId);
    }

    private static bool StartsWithSignature(Stream stream)
    {
        var head = new byte[TestSignature.Length];
        return stream.ReadAtLeast(head, head.Length, false) == head.Length && head.AsSpan().SequenceEqual(TestSignature);
    }

    private static bool ArchiveHoldsSignature(string file)
    {
        using var archive = ZipFile.OpenRead(file);
        return archive.Entries.Any(entry =>
        {
            using var stream = entry.Open();
            return StartsWithSignature(stream);
        });
    }

    private DateTime _lastProgress;

    /// <summary>Reports a new phase always, and the items within it at most once per report interval.</summary>
    private void Progress(bool isNewPhase, int estimatedPhaseProgress, string currentScanObject)
    {
        DateTime now = DateTime.UtcNow;
        if (!isNewPhase && (now - _lastProgress).TotalMilliseconds < _progressFrequencyMs)
        {
            return;
        }

        _lastProgress = now;
        Raise("ScanProgressCallback", _phase, _objectsScanned, (uint)_threats.Count, isNewPhase, estimatedPhaseProgress, currentScanObject);
    }

    private void WaitWhilePaused()
    {
        _running.Wait(_cancel.Token);
        _cancel.Token.ThrowIfCancellationRequested();
    }

    public void GetScanState(out _ScanState scanState)
    {
        lock (Sync)
        {
            scanState = _state;
        }
    }

    public void PauseScan() => ChangeState(_ScanState.ScanState_Scanning, _ScanState.ScanState_Paused, _running.Reset);

    public void ResumeScan() => ChangeState(_ScanState.ScanState_Paused, _ScanState.ScanState_Scanning, _running.Set);

    private void ChangeState(_ScanState from, _ScanState to, Action apply)
    {
        lock (Sync)
        {
            if (_state != from)
            {
                throw new COMException($"The scan is not {from}.", E_UNEXPECTED);
            }

            _state = to;
            apply();
        }

        Raise("ScanStateChangedCallback", to);
    }

    /// <summary>Stops a running or paused scan; the scan reports itself cancelled.</summary>
    public void CancelScan()
    {
        _cancel.Cancel();
        _running.Set();
    }

    /// <summary>Cancels the scan and waits for it to end; waiting never throws, as the scan itself reports how it ended.</summary>
    public void Shutdown(int timeoutInSecs)
    {
        CancelScan();
        ((IAsyncResult)_scan).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(timeoutInSecs));
    }

    public object GetActiveScanParams() => _parametersProxy;

    public void GetScanID(out string scanID) => scanID = _scanId;

    public void GetClientDetails(out string clientID, out _ClientType clientType)
    {
        clientID = _clientId;
        clientType = _clientType;
    }

    public void SetScanProgressReportFrequency(uint frequency) => _progressFrequencyMs = frequency;

    public long GetElapsedScanTimeMs() => _elapsed.ElapsedMilliseconds;

    public void GetScanDetails(out _ScanPhase scanPhase, out int numObjectsScanned, out int numThreatsDetected, out long elapsedScanTimeMs)
    {
        lock (Sync)
        {
            scanPhase = _phase;
            numObjectsScanned = (int)_objectsScanned;
            numThreatsDetected = _threats.Count;
            elapsedScanTimeMs = _elapsed.ElapsedMilliseconds;
        }
    }

    public void GetThreatDetails(uint index, out uint threatId, out string threatName, out uint ruleId, out _ScanObjectType objectType,
        out string objectName, out string traceId, out string parentTraceId)
    {
        ThreatFound threat;
        lock (Sync)
        {
            threat = index < _threats.Count ? _threats[(int)index] : throw new COMException($"No threat {index}.", E_INVALIDARG);
        }

        (threatId, threatName, ruleId, objectType, objectName, traceId, parentTraceId) =
            ((uint)threat.ThreatId, threat.ThreatName, (uint)threat.RuleId, threat.ObjectType, threat.ObjectName, threat.TraceId, threat.ParentTraceId);
    }

    /// <summary>The path of the detection results file, written afresh from the results so far.</summary>
    public string GetIntermediateScanResults() => WriteResults();

    /// <summary>The scan's report for the history log: what it found, none of it acted on yet.</summary>
    private string HistoryJson()
    {
        lock (Sync)
        {
            return JsonSerializer.Serialize(new
            {
                Id = _scanId,
                DetectionDateTime = _startTime.ToUniversalTime(),
                ClientType = _clientType.ToString(),
                FilesDetected = _threats.Count,
                Detections = _threats.Count,
                ObjectsQuarantined = 0,
                SourceDetails = SourceDetails(),
                Threats = _threats.Select(threat => new
                {
                    ThreatID = threat.ThreatId,
                    threat.ThreatName,
                    threat.RuleId,
                    MainTrace = new { ObjectType = "file", ObjectPath = threat.ObjectName, ActionTaken = "noActionByUser" },
                }),
            });
        }
    }

    /// <summary>The detection results so far, as the JSON the results file holds.</summary>
    private string ResultsJson()
    {
        lock (Sync)
        {
            return JsonSerializer.Serialize(new
            {
                ScanId = _scanId,
                ClientId = _clientId,
                ClientType = _clientType.ToString(),
                StartTime = _startTime,
                ThreatsDetected = _threats.Count,
                SourceDetails = SourceDetails(),
                Threats = _threats.Select(threat => new
                {
                    threat.ThreatId,
                    threat.ThreatName,
                    threat.RuleId,
                    ObjectType = threat.ObjectType.ToString(),
                    threat.ObjectName,
                    threat.TraceId,
                    threat.ParentTraceId,
                }),
            });
        }
    }

    private object SourceDetails() => new
    {
        Type = "scan",
        ScanResult = _state switch
        {
            _ScanState.ScanState_Completed => "completed",
            _ScanState.ScanState_Cancelled => "cancelled",
            _ScanState.ScanState_Error => "failed",
            _ => "scanning",
        },
        ObjectsScanned = _objectsScanned,
        ScanDurationSecs = _elapsed.ElapsedMilliseconds / 1000,
        ScanOptions = _parameters == null ? null : new
        {
            ScanType = _parameters.GetTypeV2() switch
            {
                _ScanType.CustomScan => "custom",
                _ScanType.QuickScan => "hyper",
                _ScanType.ScanType_Full => "deep",
                _ => "threat",
            },
            ScanMemoryObjects = _parameters.Option("ScanMemory"),
            ScanStartupAndRegistry = _parameters.Option("ScanStartup") || _parameters.Option("ScanRegistry"),
            ScanFileSystem = _parameters.Option("ScanFileSystem"),
            ScanArchives = _parameters.Option("ScanArchives"),
            ScanRookits = _parameters.Option("ScanRootkit"),
            FilesToScan = _parameters.GetCustomScanPaths(),
        },
    };

    /// <summary>The path of the detection results file of the scan.</summary>
    public string GetScanResults() => WriteResults();

    private string WriteResults()
    {
        Directory.CreateDirectory(_controller.ResultsDir);
        string path = Path.Combine(_controller.ResultsDir, $"{_scanId.Trim('{', '}')}.json");
        lock (Sync)
        {
            File.WriteAllText(path, ResultsJson());
        }

        return path;
    }
}
