/*
 * Holds a scan's phase, object and threat counts, and elapsed milliseconds.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Dto;
public record ScanDetails
{
  public _ScanPhase ScanPhase;
  public int NumObjectsScanned;
  public int NumThreatsDetected;
  public long ElapsedScanTimeMs;
}
