/*
 * Holds user scan and reminder preferences, tagged with a fixed SettingId of 1; the constructor
 * fills defaults and leaves the unset flags false.
 */
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Dto;
public class ScanSettings : ICymeTroModel
{
  public bool ScanReminder { get; set; }
  public int ScanReminderInterval { get; set; }
  public bool ScansCompleteWithoutThreats { get; set; }
  public bool SecuritySummary { get; set; }
  public DateTime NextScanReminderTimeUtc { get; set; }
  public string DefaultReportSaveLocation { get; set; }
  public bool MonthlyScanActivationPrompted { get; set; }
  public bool SilentProtectionEnabled { get; set; }
  public bool MassUnquarantineMigrated { get; set; }
  public bool DefaultWeeklyScheduledScanMigrated { get; set; }

  public int SettingId { get; } = 1;

  public ScanSettings()
  {
    // set defaults
    ScanReminder = true;
    ScanReminderInterval = 30;
    // Computed from the interval set just before, so with 30 it falls 30 days after construction;
    // if this line came first, the interval would still be 0 and the reminder would be due
    // immediately.
    NextScanReminderTimeUtc = DateTime.UtcNow.AddDays(ScanReminderInterval);
    ScansCompleteWithoutThreats = true;
    SecuritySummary = true;
    DefaultReportSaveLocation = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
  }
}
