/*
 * Aggregated personal data for one subject: each JSON key maps to a list of strings, so a field
 * can hold several values, such as two names or three IPs. Property names are plural while the
 * JSON keys are singular, and several keys match those in Piis but carry lists here.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Identity;
public class SecurityPiis
{
    [JsonPropertyName("username")]
    public List<string>? UserNames { get; init; }
    [JsonPropertyName("images")]
    public List<string>? Images { get; init; }
    [JsonPropertyName("ssn_last_four")]
    public List<string>? SSNsLastFour { get; init; }
    [JsonPropertyName("voter_id")]
    public List<string>? VoterIds { get; init; }
    [JsonPropertyName("name")]
    public List<string>? Names { get; init; }
    [JsonPropertyName("language")]
    public List<string>? Languages { get; init; }
    /// <summary>
    /// Dates of birth stay as strings, unlike Piis.DateOfBirth, so no date parsing happens and any
    /// format is accepted.
    /// </summary>
    [JsonPropertyName("date_of_birth")]
    public List<string>? DatesOfBirth { get; init; }
    [JsonPropertyName("city")]
    public List<string>? Cities { get; init; }
    [JsonPropertyName("country")]
    public List<string>? Countries { get; init; }
    [JsonPropertyName("country_code")]
    public List<string>? CountryCodes { get; init; }
    [JsonPropertyName("social_twitter")]
    public List<string>? SocialTwitters { get; init; }
    /// <summary>
    /// Holds plaintext passwords as received; serializing or logging this object writes them out.
    /// </summary>
    [JsonPropertyName("password_plaintext")]
    public List<string>? PasswordsPlaintext { get; init; }
    [JsonPropertyName("ip")]
    public List<string>? IPs { get; init; }
    [JsonPropertyName("homepage")]
    public List<string>? HomePages { get; init; }
    [JsonPropertyName("car")]
    public List<string>? Cars { get; init; }
    [JsonPropertyName("credit_cards")]
    public List<string>? CreditCards { get; init; }
    [JsonPropertyName("family")]
    public List<string>? Families { get; init; }
}
