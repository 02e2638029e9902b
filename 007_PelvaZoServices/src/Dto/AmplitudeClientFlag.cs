using System.Text.Json;

namespace PelvaZo.Services.Dto;

/// <summary>
/// Represents a client flag from the Amplitude Flags API response, with optional payload.
/// </summary>
public class AmplitudeClientFlag
{
    /// <summary>
    /// Gets the flag key.
    /// </summary>
    public string? Key { get; init; }

    /// <summary>
    /// Gets the flag variant (e.g., "on", "off", "a", "b", etc.).
    /// </summary>
    public string? Variant { get; init; }

    /// <summary>
    /// Gets the optional payload associated with this flag.
    /// </summary>
    public JsonElement? Payload { get; init; }

    /// <summary>
    /// Gets the payload deserialized to a specific type, or null if deserialization fails or payload is absent.
    /// </summary>
    /// <typeparam name="T">The target type to deserialize the payload to.</typeparam>
    /// <returns>The deserialized payload object, or the default value of the target type.</returns>
    public T? GetPayload<T>()
    {
        // An absent payload gives default(T), for example 0 for int, not null.
        if (!this.Payload.HasValue)
        {
            return default;
        }

        try
        {
            // Only JsonException is caught. Other deserialization errors, such as
            // NotSupportedException, propagate.
            return JsonSerializer.Deserialize<T>(this.Payload.Value);
        }
        catch (JsonException)
        {
            // Malformed or mismatched JSON gives default(T) rather than an exception.
            return default;
        }
    }

    /// <summary>
    /// Gets the payload as a string representation, or empty string if payload is absent.
    /// </summary>
    /// <returns>The payload as a string, or string.Empty if payload is not present.</returns>
    public string PayloadAsString()
    {
        if (!this.Payload.HasValue)
        {
            return string.Empty;
        }

        JsonElement payload = this.Payload.Value;

        // A JSON string is returned unquoted, so "on" becomes on. Numbers, objects and arrays are
        // returned as raw JSON text.
        return payload.ValueKind == JsonValueKind.String
            ? payload.GetString()!
            : payload.GetRawText();
    }
}
