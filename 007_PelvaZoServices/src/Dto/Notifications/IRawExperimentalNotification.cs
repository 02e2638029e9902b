/*
 * Experiment notification: variant and experiment ID, settable only during initialization.
 */
namespace PelvaZo.Services.Dto.Notifications;

public interface IRawExperimentalNotification
{
    string Variant { get; init; }

    string ExperimentId { get; init; }
}
