using PelvaZo.Services.Dto;

namespace PelvaZo.Services.Interfaces;

/// <summary>
/// Evaluates Amplitude client-side feature flags (variants) for the current user and exposes them to the UI.
/// </summary>
public interface IAmplitudeClientFlagService
{
    /// <summary>
    /// Raised whenever the flag variants have been refreshed and the cached state changed, and also when flags are cleared.
    /// </summary>
    event Action ActiveFlagsChanged;

    /// <summary>
    /// Sets the service up; call before the other members.
    /// </summary>
    void Configure();

    /// <summary>
    /// Records that the user was exposed to the given flag.
    /// </summary>
    void TrackExposure(string flagKey);

    /// <summary>
    /// Returns false when the flag is not present in the cached state.
    /// </summary>
    bool TryGetClientFlag(string flagKey, out AmplitudeClientFlag flag);
}
