/*
 * Sends batches of Amplitude events and returns a bool; also has Configure.
 */
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.Services.Interfaces;

public interface IAmplitudeApi
{
    Task<bool> SendEventBatchAsync(List<AmplitudeEvent> amplitudeEvents);
    void Configure();
}
