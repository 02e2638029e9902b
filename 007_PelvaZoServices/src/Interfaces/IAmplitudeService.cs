/*
 * Adds Amplitude events by event type, optionally with event properties or with caller-supplied
 * user properties.
 */
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.Services.Interfaces;

public interface IAmplitudeService
{
    void AddEvent(string eventType, AmplitudeEventProperties? eventProperties = null);

    void AddEventWithCustomUserProperties(
        string eventType, AmplitudeUserProperties userProperties, AmplitudeEventProperties? eventProperties = null);

    void Configure();
}
