/*
 * Holds an experiment ID and a variant, both as strings.
 */
namespace PelvaZo.Services.Iris.Models;

public class IrisTelemetryAdditions
{
    public string ExperimentId { get; set; }
    public string Variant { get; set; }
}
