/*
 * Fetches Amplitude client flag variants for a device as a raw string; the user ID, user
 * properties and flag keys are optional.
 */
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.Services.Interfaces;

public interface IAmplitudeClientFlagApi
{
    Task<string> GetClientFlagVariantsAsync(
        string deviceId,
        string? userId = null,
        AmplitudeUserProperties? userProperties = null,
        IEnumerable<string>? flagKeys = null,
        CancellationToken cancellationToken = default);
}
