// Stand-in for the protection service's scan parameters object: what a scan covers and how it treats what it finds.
using Draberia.Protection.Interop;
using PelvaZo.Services.Interfaces.Controllers;

namespace Draberia.ProtectionService;

public class ScanParametersStandIn : ControllerBase
{
    private static readonly string[] s_controllerSettings = ["AutoClean", "ScanArchives", "ScanExtra", "ScanRootkit", "PumHandling", "PupHandling"];

    private readonly _ScanType _scanType;
    private readonly List<string> _customScanPaths = new();
    private string[] _clientMetadata = [string.Empty, string.Empty, string.Empty];

    /// <summary>
    /// Starts from the controller's settings; every type but a custom scan covers memory,
    /// startup, registry and file system.
    /// </summary>
    public ScanParametersStandIn(ValreTecControllerStandIn service, _ScanType scanType, ScanControllerStandIn controller) : base(service)
    {
        _scanType = scanType;
        foreach (string setting in s_controllerSettings)
        {
            if (controller.Get<object>(setting) is { } value)
            {
                Set(setting, value);
            }
        }

        bool wholeSystem = scanType != _ScanType.CustomScan;
        Set("ScanMemory", wholeSystem);
        Set("ScanStartup", wholeSystem);
        Set("ScanRegistry", wholeSystem);
        Set("ScanFileSystem", wholeSystem);
    }

    protected override Type ComInterface => typeof(IScanParametersStandIn);

    public _ScanType GetTypeV2() => _scanType;

    internal bool Option(string name) => Get<bool>(name);

    public bool AddCustomScanPath(string path)
    {
        lock (Sync)
        {
            if (_customScanPaths.Contains(path))
            {
                return false;
            }

            _customScanPaths.Add(path);
            return true;
        }
    }

    public bool RemoveCustomScanPath(string path)
    {
        lock (Sync)
        {
            return _customScanPaths.Remove(path);
        }
    }

    public bool ClearCustomScanPaths()
    {
        lock (Sync)
        {
            _customScanPaths.Clear();
            return true;
        }
    }

    public string[] GetCustomScanPaths()
    {
        lock (Sync)
        {
            return _customScanPaths.ToArray();
        }
    }

    public void AddClientMetadata(string scheduleName, string clientData, string scanIds)
    {
        _clientMetadata = [scheduleName, clientData, scanIds];
    }

    public void GetClientMetadata(out string scheduleName, out string clientData, out string scanIds)
    {
        (scheduleName, clientData, scanIds) = (_clientMetadata[0], _clientMetadata[1], _clientMetadata[2]);
    }
}
