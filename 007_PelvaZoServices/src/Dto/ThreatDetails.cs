/*
 * Describes one detected threat: identifiers, rule, scanned object type and name, and trace IDs.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Dto;
public record ThreatDetails
{
  public uint ThreatId;
  public string ThreatName;
  public uint RuleId;
  public _ScanObjectType ObjectType;
  public string ObjectName;
  public string TraceId;
  public string ParentTraceId;
}
