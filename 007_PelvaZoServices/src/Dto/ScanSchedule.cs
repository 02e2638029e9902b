/*
 * Describes a scan schedule; ScanType is init-only, the other properties are mutable, and two
 * computed checks recognize default smart-scan setups.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Dto;
public class ScanSchedule
{
  public _ScanType ScanType { get; init; }
  public DateTime StartTime { get; set; }
  public _ScheduleFrequency Frequency { get; set; }
  public int Recurrence { get; set; }
  public bool RecoveryEnabled { get; set; }
  public bool CheckForUpdates { get; set; }
  public bool CheckLicenseState { get; set; }
  public int SmartScanFlags { get; set; }

  public bool DefaultScheduledScan { get; set; }
  /// <summary>
  /// True for a weekly smart scan with recovery enabled that starts during hour 2, so 02:45 matches
  /// and 03:00 doesn't.
  /// </summary>
  public bool IsDefaultServiceScan => Frequency == _ScheduleFrequency.SCHEDULE_FREQUENCY_WEEKLY &&
    RecoveryEnabled && StartTime.Hour == 2 && ScanType == _ScanType.SCAN_TYPE_SMART;
  /// <summary>
  /// Same test as above, but for monthly frequency.
  /// </summary>
  public bool IsDefaultScan => Frequency == _ScheduleFrequency.SCHEDULE_FREQUENCY_MONTHLY &&
    RecoveryEnabled && StartTime.Hour == 2 && ScanType == _ScanType.SCAN_TYPE_SMART;
}
