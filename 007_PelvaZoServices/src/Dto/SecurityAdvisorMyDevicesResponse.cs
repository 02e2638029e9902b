/*
 * Reads the devices query result, where data.devices splits into the current device, a list of
 * other devices and the license volume. Every level is a nested record, so callers walk Data, then
 * Devices, before reaching any value.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto
{
    public record class SecurityAdvisorMyDevicesResponse
    {
        [JsonPropertyName("data")]
        public DataContent? Data { get; set; }
        
        // Nested publicly available type definitions

        public record class DataContent
        {
            [JsonPropertyName("devices")]
            public DevicesContent? Devices { get; set; }

            // Nested definitions

            public record class DevicesContent
            {
                [JsonPropertyName("current")]
                public SecurityAdvisorDeviceInfo? Current { get; set; }
                [JsonPropertyName("other")]
                public List<SecurityAdvisorDeviceInfo> Other { get; set; } = null!;
                [JsonPropertyName("volume")]
                public VolumeInfo? Volume { get; set; }
            }
        }
    }
}
