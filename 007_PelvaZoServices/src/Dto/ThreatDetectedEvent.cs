/*
 * Record of public fields for one detection: threat and rule ids, threat name, object name and
 * type, process id, and trace and parent trace ids.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Dto;
public record ThreatDetectedEvent
{
    public int ThreatID;

    public string ThreatName;

    public int RuleID;

    public string ObjectName;

    public _ScanObjectType ObjectType;

    public uint ProcessId;

    public string TraceId;

    public string ParentTraceId;
}
