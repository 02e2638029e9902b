/*
 * Pairs a campaign name and value, serialized under the keys cmp_name and cmp_value.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Iris.TelemetryModels;

public class IrisCampaignExperimentsTelemetry
{
    [JsonPropertyName("cmp_name")]
    public string CampaignName { get; set; }

    [JsonPropertyName("cmp_value")]
    public string CampaignValue { get; set; }
}
