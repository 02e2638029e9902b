// Stand-in for the protection service's root (ValreTec) controller: its settings and the controllers it hands out.
using System.Reflection;
using System.Text.Json;
using Draberia.Protection.Interop;
using PelvaZo.Services.Interfaces.Controllers;

namespace Draberia.ProtectionService;

public class ValreTecControllerStandIn : ControllerBase
{
    private readonly Dictionary<_ControllerId, ControllerBase> _controllers;

    public ValreTecControllerStandIn(string dataDir, string installDir) : base(null)
    {
        Directory.CreateDirectory(dataDir);
        Set(nameof(DataDir), dataDir);
        Set(nameof(InstallDir), installDir);
        Set("ProductVersion", typeof(ValreTecControllerStandIn).Assembly.GetName().Version?.ToString());
        // The telemetry push URLs carry the product code in their host name.
        Set("ProductCode", "pelvazo");
        Set("ProductBuild", typeof(ValreTecControllerStandIn).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion);
        Set(nameof(LogLevel), default(_SCLogLevel));

        Scan = new ScanControllerStandIn(this);
        _controllers = new()
        {
            [_ControllerId.CID_Policies] = new PoliciesControllerStandIn(this),
            [_ControllerId.CID_License] = new LicenseControllerStandIn(this),
            [_ControllerId.CID_Scan] = Scan,
            [_ControllerId.CID_Remediation] = new CleanControllerStandIn(this),
            [_ControllerId.CID_Update] = new UpdateControllerStandIn(this),
            [_ControllerId.CID_Cloud] = new CloudControllerStandIn(this),
            [_ControllerId.CID_Telemetry] = new TelemetryControllerStandIn(this),
            [_ControllerId.CID_SelfProtection] = new SPControllerStandIn(this),
            [_ControllerId.CID_VPN] = new VPNControllerStandIn(this),
            [_ControllerId.CID_RTP] = new RTPControllerStandIn(this),
            [_ControllerId.CID_MWAC] = new MWACControllerStandIn(this),
            [_ControllerId.CID_ARW] = new ArwControllerStandIn(this),
            [_ControllerId.CID_AE] = new AEControllerStandIn(this),
        };
        Log = new LogControllerStandIn(this);
    }

    protected override Type ComInterface => typeof(IValreTecControllerX);

    internal bool IsStopped { get; private set; }

    internal ScanControllerStandIn Scan { get; }

    internal LogControllerStandIn Log { get; }

    internal CleanControllerStandIn Clean => (CleanControllerStandIn)_controllers[_ControllerId.CID_Remediation];

    /// <summary>
    /// What the licence controller's module data says of a module: its licence state ("free",
    /// "licensed", "trial", ...) and, for the privacy module, the free VPN status.
    /// </summary>
    internal (string LicenseState, string FreeStatus) Licence(_LicenseModule module)
    {
        using var data = JsonDocument.Parse(((ILicenseControllerStandIn)LicenseController).GetModuleData(module));
        string Text(string name) => data.RootElement.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        return (Text("LicenseState"), Text("FreeStatus"));
    }

    /// <summary>The premium layers run only on a licence, a trial or a licence in its grace days.</summary>
    internal bool IsPremiumEntitled => Licence(_LicenseModule.kPremium).LicenseState is "licensed" or "trial" or "licenseGrace";

    public string DataDir => Get<string>(nameof(DataDir));

    public string InstallDir => Get<string>(nameof(InstallDir));

    public object PoliciesController => _controllers[_ControllerId.CID_Policies].Proxy;
    public object LicenseController => _controllers[_ControllerId.CID_License].Proxy;
    public object ScanController => Scan.Proxy;
    public object CleanController => _controllers[_ControllerId.CID_Remediation].Proxy;
    public object UpdateController => _controllers[_ControllerId.CID_Update].Proxy;
    public object CloudController => _controllers[_ControllerId.CID_Cloud].Proxy;
    public object TelemetryController => _controllers[_ControllerId.CID_Telemetry].Proxy;
    public object SPController => _controllers[_ControllerId.CID_SelfProtection].Proxy;
    public object VPNController => _controllers[_ControllerId.CID_VPN].Proxy;
    public object RTPController => _controllers[_ControllerId.CID_RTP].Proxy;
    public object MWACController => _controllers[_ControllerId.CID_MWAC].Proxy;
    public object ArwController => _controllers[_ControllerId.CID_ARW].Proxy;
    public object AeController => _controllers[_ControllerId.CID_AE].Proxy;
    public object LogController => Log.Proxy;

    /// <summary>True for each controller this service holds and has loaded.</summary>
    public bool IsControllerLoaded(_ControllerId controllerId) => _controllers.ContainsKey(controllerId);

    /// <summary>The settings below are kept and reported back to every client by their Changed events.</summary>
    public bool DelayedStart
    {
        get => Get<bool>(nameof(DelayedStart));
        set
        {
            Set(nameof(DelayedStart), value);
            Raise("DelayedStartChanged", value);
        }
    }

    public int DelayInterval
    {
        get => Get<int>(nameof(DelayInterval));
        set
        {
            Set(nameof(DelayInterval), value);
            Raise("DelayIntervalChanged", value);
        }
    }

    public _SCLogLevel LogLevel
    {
        get => Get<_SCLogLevel>(nameof(LogLevel));
        set
        {
            Set(nameof(LogLevel), value);
            Raise("LogLevelChanged", value);
        }
    }

    /// <summary>Whether the system is idle; nothing reports power idleness to the stand-in, so it is not.</summary>
    public bool IsSystemIdle() => false;

    /// <summary>The UI lets an update of its components go on: the update controller puts the new UI in place.</summary>
    public void ProceedWithUIUpdate(uint sessionID) => ((UpdateControllerStandIn)_controllers[_ControllerId.CID_Update]).ReplaceUI(sessionID);

    /// <summary>
    /// Tells the clients the service is stopping, then stops it: controllers handed out no longer
    /// answer, and new connections fail until the service is started again.
    /// </summary>
    public void Stop(bool isShuttingDown)
    {
        Raise("ServiceStopping");
        if (isShuttingDown)
        {
            Raise("ShutdownUI");
        }

        Scan.CancelAll();
        IsStopped = true;
        ProtectionServiceHost.Stopped(this);
    }
}
