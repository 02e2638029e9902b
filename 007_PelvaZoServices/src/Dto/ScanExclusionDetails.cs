using Draberia.Protection.Interop;

namespace PelvaZo.Services.Dto;
/// <summary>
/// Defines a scanner exclusion/exception.
/// </summary>
public record ScanExclusionDetails
{
  /// <summary>
  /// These are fields, and record equality still compares all three of ID, ExclusionType and Path.
  /// </summary>
  public string ID;
  public _ScanExclusionType ExclusionType;
  public string Path;
}
