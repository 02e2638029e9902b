/*
 * Converted as strings by JsonStringEnumConverter; the lowercase aliases url, email and
 * phone_number equal Url, Email and Phone.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Core;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum IndicatorType
{
    [JsonPropertyName("url")]
    Url,

    [JsonPropertyName("email")]
    Email,

    [JsonPropertyName("phone")]
    Phone,
    url = Url,
    phone_number = Phone,
    email = Email
}
