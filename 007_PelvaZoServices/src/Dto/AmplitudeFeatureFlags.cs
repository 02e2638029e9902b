using System;
using System.Collections.Generic;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Dto;

/// <summary>
/// Persisted Amplitude flag settings. SettingId identifies this model among settings models.
/// </summary>
public class AmplitudeClientFlagSettings : ICymeTroModel
{
    /// <summary>
    /// Gets the id of the settings model.
    /// </summary>
    public int SettingId
    {
        get;
    } = 13;

    public AmplitudeClientFlagSettings()
    {
        // Defaults values set for when we don't have server data.
        this.NextEndpointCheck = DateTime.MinValue;
        // NextEndpointCheck is set to DateTime.MinValue, which is earlier than any real date.
        this.UseCachedFlags = false;
        // Starts empty rather than null, so lookups need no null check.
        this.ClientFlags = [];
    }

    /// <summary>
    /// Gets or sets next date to pull Amplitude Experiment server data.
    /// </summary>
    public DateTime NextEndpointCheck { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to use the cached client flags.
    /// </summary>
    public bool UseCachedFlags { get; set; }

    /// <summary>
    /// Gets or sets the dictionary of client flags keyed by flag name.
    /// </summary>
    public Dictionary<string, SettingAmplitudeClientFlag> ClientFlags { get; set; }
}

/// <summary>
/// Stored form of a flag, with the payload kept as a string rather than a JsonElement.
/// </summary>
public class SettingAmplitudeClientFlag
{
    /// <summary>
    /// Gets or sets the flag value.
    /// Corresponds to Amplitude Flags API 'variant'.
    /// </summary>
    public string? Value { get; set; }

    /// <summary>
    /// Gets or sets the optional payload associated with this flag.
    /// Corresponds to Amplitude Flags API 'payload'.
    /// </summary>
    public string? Payload { get; set; }
}
