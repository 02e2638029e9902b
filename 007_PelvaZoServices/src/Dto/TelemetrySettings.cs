/*
 * Telemetry batching, retention and request-retry limits with inline defaults, tagged with a fixed
 * SettingId of 12.
 */
using PelvaZo.Services.Interfaces;
using System;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto;

public class TelemetrySettings : ICymeTroModel
{
  /// <summary>
  /// Excluded from JSON serialization, so ID does not round-trip through JSON.
  /// </summary>
  [JsonIgnore]
  public Guid ID { get; set; }

  public int BatchTimerIntervalMinutes { get; set; } = 5;
  public int StoredEventMaxAgeDays { get; set; } = 30;
  public int RequestMaxBatchSizeMB { get; set; } = 1;
  public int RequestMaxBatchCount { get; set; } = 1000;
  public int RequestTimeoutSeconds { get; set; } = 100;
  public int RequestRetryIntervalSeconds { get; set; } = 1;
  public int RequestMaxRetryAttempts { get; set; } = 5;

  public int SettingId { get; } = 12;
}
