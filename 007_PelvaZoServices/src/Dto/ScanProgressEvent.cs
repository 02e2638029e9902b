/*
 * One scan progress update: phase, unsigned counters, new-phase flag, estimated progress and
 * current object.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Dto;
public record ScanProgressEvent
{
  public _ScanPhase ScanPhase;
  public uint ObjectsScanned;
  public uint ThreatsDetected;
  public bool IsNewPhase;
  public int EstimatedPhaseProgress;
  public string CurrentScanObject;
}
