/*
 * Wraps an array of campaign name-value pairs for message telemetry.
 */
namespace PelvaZo.Services.Iris.TelemetryModels;

public class IrisClientFlagExperimentsTelemetry
{
    public IrisCampaignExperimentsTelemetry[] CampaignExperiments { get; set; }
}
