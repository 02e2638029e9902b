/*
 * Security summary for one subject: a breach count and list, for-sale and exposure flags, the
 * aggregated SecurityPiis, compromised credentials, and exposed browser and OS entries.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Identity;

public class Security
{
    /// <summary>
    /// Read separately from "breaches"; nothing here keeps NumBreaches equal to Breaches.Count.
    /// </summary>
    [JsonPropertyName("num_breaches")]
    public int? NumBreaches { get; init; }
    [JsonPropertyName("breaches")]
    public List<Breach>? Breaches { get; init; }
    [JsonPropertyName("ssn_for_sale")]
    public bool? SsnForSale { get; init; }
    [JsonPropertyName("botnet_for_sale")]
    public bool? BotnetForSale { get; init; }
    /// <summary>
    /// Typed as object, so System.Text.Json stores whatever arrives as a JsonElement; callers must
    /// check its ValueKind before treating it as a date.
    /// </summary>
    [JsonPropertyName("botnet_infection_date")]
    public object? BotnetInfectionDate { get; init; }
    [JsonPropertyName("exposed_piis")]
    public List<string>? ExposedPiis { get; init; }
    /// <summary>
    /// Under "piis" the value is the list-based SecurityPiis, not the single-valued Piis.
    /// </summary>
    [JsonPropertyName("piis")]
    public SecurityPiis? SecurityPiis { get; init; }

    [JsonPropertyName("compromised_credentails")]
    public List<CompromisedCredential>? CompromisedCredentials { get; init; }
    [JsonPropertyName("ssn_last_four_exposed")]
    public bool? SsnLastFourExposed { get; init; }
    [JsonPropertyName("national_id_exposed")]
    public bool? NationalIdExposed { get; init; }
    [JsonPropertyName("passport_number_exposed")]
    public bool? PassportNumberExposed { get; init; }
    [JsonPropertyName("tax_id_exposed")]
    public bool? TaxIdExposed { get; init; }
    [JsonPropertyName("driver_license_exposed")]
    public bool? DriverLicenseExposed { get; init; }
    /// <summary>
    /// Each element is likewise a JsonElement, so browser and OS entries can be strings or nested
    /// objects.
    /// </summary>
    [JsonPropertyName("exposed_user_browsers")]
    public List<object>? ExposedUserBrowsers { get; init; }
    [JsonPropertyName("exposed_user_os")]
    public List<object>? ExposedUserOs { get; init; }
}
