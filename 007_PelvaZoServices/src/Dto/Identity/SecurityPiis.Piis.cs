/*
 * Flat record of personal data fields for one exposure entry, mapped from snake_case JSON keys.
 * Every property is nullable and init-only, so a field missing from the payload is null and the
 * object cannot change after deserialization or initialization. Most fields are strings even where
 * the value looks numeric or boolean; dates are DateTime?, and IP addresses and social handles are
 * lists.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Identity;

public class Piis
{
    [JsonPropertyName("username")]
    public string? Username { get; init; }
    /// <summary>
    /// Password, PasswordType, PasswordPlaintext and Salt hold credential material exactly as
    /// received, so serializing or logging a Piis instance writes them out as well.
    /// </summary>
    [JsonPropertyName("password")]
    public string? Password { get; init; }
    [JsonPropertyName("password_type")]
    public string? PasswordType { get; init; }
    [JsonPropertyName("password_plaintext")]
    public string? PasswordPlaintext { get; init; }
    /// <summary>
    /// Expects a JSON array; with default options, a single string under "ip_addresses" fails to
    /// bind to List&lt;string&gt;.
    /// </summary>
    [JsonPropertyName("ip_addresses")]
    public List<string>? IpAddresses { get; init; }
    [JsonPropertyName("email")]
    public string? Email { get; init; }
    /// <summary>
    /// A string rather than a number, so a value such as "0042" keeps its leading zeros; CcLastFour
    /// below works the same way.
    /// </summary>
    [JsonPropertyName("ssn_last_four")]
    public string? SSNLastFour { get; init; }
    /// <summary>
    /// DateTime? fields parse JSON date strings; with default options, a value that is not an ISO
    /// 8601 date makes deserialization throw instead of yielding null.
    /// </summary>
    [JsonPropertyName("date_of_birth")]
    public DateTime? DateOfBirth { get; init; }
    [JsonPropertyName("record_modification_date")]
    public DateTime? RecordModificationDate { get; init; }
    [JsonPropertyName("severity")]
    public string? Severity { get; init; }
    [JsonPropertyName("salt")]
    public string? Salt { get; init; }
    [JsonPropertyName("account_signup_time")]
    public DateTime? AccountSignupTime { get; init; }
    [JsonPropertyName("full_name")]
    public string? FullName { get; init; }
    [JsonPropertyName("first_name")]
    public string? FirstName { get; init; }
    [JsonPropertyName("last_name")]
    public string? LastName { get; init; }
    [JsonPropertyName("homepage")]
    public string? Homepage { get; init; }
    [JsonPropertyName("record_addition_date")]
    public DateTime? RecordAdditionDate { get; init; }
    [JsonPropertyName("vehicle_make")]
    public string? VehicleMake { get; init; }
    [JsonPropertyName("vehicle_model")]
    public string? VehicleModel { get; init; }
    /// <summary>
    /// Age, NetWorth, EstimatedIncome and the owner and card flags below are strings, so "42" or
    /// "true" arrive as text and need parsing before any comparison or arithmetic; with default
    /// options, a bare JSON number or boolean here fails to bind.
    /// </summary>
    [JsonPropertyName("age")]
    public string? Age { get; init; }
    [JsonPropertyName("net_worth")]
    public string? NetWorth { get; init; }
    [JsonPropertyName("estimated_income")]
    public string? EstimatedIncome { get; init; }
    [JsonPropertyName("passport_number")]
    public string? PassportNumber { get; init; }
    [JsonPropertyName("dog_owner")]
    public string? DogOwner { get; init; }
    [JsonPropertyName("cat_owner")]
    public string? CatOwner { get; init; }
    [JsonPropertyName("marital_status")]
    public string? MaritalStatus { get; init; }
    [JsonPropertyName("number_children")]
    public string? NumberChildren { get; init; }
    [JsonPropertyName("has_amex_card")]
    public string? HasAmexCard { get; init; }
    [JsonPropertyName("has_discover_card")]
    public string? HasDiscoverCard { get; init; }
    [JsonPropertyName("has_visa_card")]
    public string? HasVisaCard { get; init; }
    [JsonPropertyName("source_file")]
    public string? SourceFile { get; init; }
    [JsonPropertyName("record_cracked_date")]
    public DateTime? RecordCrackedDate { get; init; }
    [JsonPropertyName("language")]
    public string? Language { get; init; }
    [JsonPropertyName("city")]
    public string? City { get; init; }
    [JsonPropertyName("country")]
    public string? Country { get; init; }
    [JsonPropertyName("country_code")]
    public string? CountryCode { get; init; }
    [JsonPropertyName("social_twitter")]
    public List<string>? SocialTwitter { get; init; }
    [JsonPropertyName("account_image_url")]
    public string? AccountImageUrl { get; init; }
    [JsonPropertyName("driving_license")]
    public string? DrivingLicense { get; init; }
    [JsonPropertyName("driving_license_state_code")]
    public string? DrivingLicenseStateCode { get; init; }
    [JsonPropertyName("phone")]
    public string? Phone { get; init; }
    [JsonPropertyName("voter_id")]
    public string? VoterId { get; init; }
    [JsonPropertyName("address_1")]
    public string? Address1 { get; init; }
    [JsonPropertyName("address_2")]
    public string? Address2 { get; init; }
    [JsonPropertyName("county")]
    public string? County { get; init; }
    [JsonPropertyName("vehicle_identification_number")]
    public string? VehicleIdentificationNumber { get; init; }
    [JsonPropertyName("credit_rating")]
    public string? CreditRating { get; init; }
    [JsonPropertyName("has_mastercard")]
    public string? HasMastercard { get; init; }
    [JsonPropertyName("cc_last_four")]
    public string? CcLastFour { get; init; }
}
