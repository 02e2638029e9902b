/*
 * One dated count in a telemetry series. Date, Value, Id and license state go to JSON, while Name
 * and StoreOnFailedSend stay out; StoreOnFailedSend defaults to true.
 */
using System;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models;

public class StatisticalTelemetryDailyMeasurement
{
    [JsonIgnore]
    public MeasurementName Name { get; set; }

    [JsonPropertyName("date")]
    public DateOnly Date { get; set; }

    [JsonPropertyName("value")]
    public int Value { get; set; }

    [JsonPropertyName("id")]
    public Guid Id { get; set; }

    [JsonPropertyName("license_state_premium")]
    public string LicenseStatePremium { get; set; }

    [JsonIgnore]
    public bool StoreOnFailedSend { get; set; } = true;
}
