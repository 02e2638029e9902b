using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Dto;

public class StatisticalTelemetrySettings : ICymeTroModel
{
  public DateTime LastPushTimestamp { get; set; }

  public DateTime LastCumulativeValueUpdate { get; set; }

  public int DefaultPushIntervalInSeconds { get; set; }

  public int MaxStorageAgeInDays { get; set; }

  public bool TrialSummaryTesting { get; set; }

  public bool EnableLogging { get; set; }

  public string ScanId { get; set; }

  public int AdvisorDebounceIntervalInSeconds { get; set; }

  public int AdvisorPeriodicIntervalInSeconds { get; set; }

  public DateTime LastManualScanTime { get; set; }

  public DateTime LastScanDetectionTime { get; set; }

  public DateTime LastScheduleScanTime { get; set; }

  public DateTime LastBlockTime { get; set; }

  /// <summary>
  /// True once the daily statistic values have been migrated from the
  /// common database to the settings, if present.  New installations should start out with
  /// this value set to True.
  /// </summary>
  public bool CumulativeValuesMigratedFromDb {  get; set; }

  public int SettingId { get; } = 7;

  /// <summary>
  /// DateTime.MinValue in these timestamps stands for an event or push that has not happened yet.
  /// </summary>
  public StatisticalTelemetrySettings()
  {
    LastPushTimestamp = DateTime.MinValue;
    LastCumulativeValueUpdate = DateTime.MinValue;
    DefaultPushIntervalInSeconds = 60 * 60 * 24; // = 24 hours
    // Stored data is kept for up to 60 days.
    MaxStorageAgeInDays = 60;
    TrialSummaryTesting = false;
    EnableLogging = false;
    // Null means no scan id has been recorded.
    ScanId = null;
    // The 30-second debounce is far shorter than the 86400-second periodic interval below.
    AdvisorDebounceIntervalInSeconds = 30;
    AdvisorPeriodicIntervalInSeconds = 60 * 60 * 24; // = 24 hours
    LastManualScanTime = DateTime.MinValue;
    LastScanDetectionTime = DateTime.MinValue;
    LastScheduleScanTime = DateTime.MinValue;
    LastBlockTime = DateTime.MinValue;

    CumulativeValuesMigratedFromDb = false;
  }
}
