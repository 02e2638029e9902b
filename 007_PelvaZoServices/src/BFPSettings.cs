/*
 * Settings records holding an enable flag and current and default ports per protocol type, attempt
 * and block thresholds, and a container joining both under one switch.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services;

public record class BFPProtocolSettings
{
    public BFPProtocolSettings()
    {
        // Both ports start at 3389, so a new instance has matching current and default ports.
        CurrentPort = 3389;
        DefaultPort = 3389;
    }

    public _BFPProtocolType BFPProtocolType;
    public bool ProtocolEnabled;

    public int CurrentPort;
    public int DefaultPort;
}

public record class BFPTriggerSettings
{
    public BFPTriggerSettings()
    {
        NumberOfAttempts = 5;
        AttemptDurationSecs = 300;
        BlockDurationSecs = 300;
        SkipLocalTraffic = true;
    }

    public int NumberOfAttempts;
    public int AttemptDurationSecs;
    public int BlockDurationSecs;
    public bool SkipLocalTraffic;
}

public record class BFPSettings
{
    public bool IsBFPEnabled;
    /// <summary>
    /// The null! initializer only silences nullable warnings; both properties stay null until a
    /// caller assigns them.
    /// </summary>
    public BFPProtocolSettings ProtocolSettings { get; set; } = null!;
    public BFPTriggerSettings TriggerSettings { get; set; } = null!;
}
