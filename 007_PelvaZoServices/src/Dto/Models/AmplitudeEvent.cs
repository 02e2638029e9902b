/*
 * Describes one analytics event for Amplitude, mapping its fields to snake_case JSON names. ID and
 * Timestamp are kept out of the JSON, and Timestamp is sent only through the derived time string.
 */
using System;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models
{
    public class AmplitudeEvent
    {
        [JsonIgnore]
        public Guid ID { get; init; } = Guid.NewGuid();

        // UTC date
        [JsonIgnore]
        public DateTime Timestamp { get; init; } = DateTime.UtcNow;

        /// <summary>
        /// Converts Timestamp to Unix epoch milliseconds as a string, so one second after the epoch
        /// in UTC gives "1000". A Timestamp whose Kind is not Utc is converted using the local
        /// offset.
        /// </summary>
        [JsonPropertyName("time")]
        public string UnixTime => new DateTimeOffset(Timestamp).ToUnixTimeMilliseconds().ToString();

        /// <summary>
        /// Always sends the fixed placeholder "$remote" rather than an address stored on the event.
        /// </summary>
        [JsonPropertyName("ip")]
        public string Ip => "$remote";

        [JsonPropertyName("app_version")]
        public string? AppVersion { get; set; }

        [JsonPropertyName("user_id")]
        public string? UserId { get; set; }

        [JsonPropertyName("device_id")]
        public string? DeviceId { get; set; }

        [JsonPropertyName("event_type")]
        public string? EventType { get; set; }

        [JsonPropertyName("os_version")]
        public string? OSVersion { get; set; }

        [JsonPropertyName("platform")]
        public string? Platform { get; set; }

        [JsonPropertyName("language")]
        public string? Language { get; set; }

        [JsonPropertyName("event_properties")]
        public AmplitudeEventProperties? EventProperties { get; set; }

        [JsonPropertyName("user_properties")]
        public AmplitudeUserProperties? UserProperties { get; set; }
    }
}
