namespace PelvaZo.Core;

/// <summary>
/// A container of flag Keys used in MB5.x-UI-Extensions that require querying the status off using amplitude IsFeatureEnabledAsync.
/// </summary>
public static class AmplitudeClientFlagKeys
{
    /// <summary>
    /// Amplitude flagKey for A/A testing keep protected feature
    /// </summary>
    public const string KeepProtectedAaTest = "experiment-solsalix13889";
}
