/*
 * Maps a nested JSON scan report onto plain classes. The root carries the email, reputation, two
 * scores and two reason lists, and its details object branches into online presence, accounts,
 * email history, security, domain and IP sections. Every member has an init-only setter and an
 * explicit snake_case key, so System.Text.Json fills the members during deserialization and they
 * stay fixed afterwards. Value-typed members are nullable, so a key that is missing or null in the
 * payload reads as null instead of false or zero.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.Dto.Identity;

/// <summary>
/// Root of the report. Because it is a class rather than a record, two instances compare equal only
/// when they are the same object.
/// </summary>
public class IdentityScanResultsDto
{
    [JsonPropertyName("email")]
    public string Email { get; init; }

    [JsonPropertyName("reputation")]
    public string Reputation { get; init; }

    [JsonPropertyName("event")]
    public string Event { get; init; }

    /// <summary>
    /// Both scores are nullable ints, so a JSON number with a fractional part makes deserialization
    /// throw rather than round.
    /// </summary>
    [JsonPropertyName("risk_score")]
    public int? RiskScore { get; init; }

    [JsonPropertyName("impostor_score")]
    public int? ImpostorScore { get; init; }

    /// <summary>
    /// A missing or null list stays null, not empty, so callers must check it before iterating.
    /// </summary>
    [JsonPropertyName("risk_reasons")]
    public List<RiskReason> RiskReasons { get; init; }

    [JsonPropertyName("impostor_reasons")]
    public List<ImpostorReason> ImpostorReasons { get; init; }
    
    [JsonPropertyName("details")]
    public Details Details { get; init; }
}

public class Breach
{
    [JsonPropertyName("piis")]
    public Piis Piis { get; init; }

    [JsonPropertyName("databreach")]
    public DataBreach DataBreach { get; init; }
}

public class CompromisedCredential
{
    [JsonPropertyName("password")]
    public string Password { get; init; }

    [JsonPropertyName("count")]
    public int? Count { get; init; }

    /// <summary>
    /// DateTime? members accept only ISO 8601 text, and any other string format throws
    /// JsonException during deserialization.
    /// </summary>
    [JsonPropertyName("first_seen")]
    public System.DateTime? FirstSeen { get; init; }

    [JsonPropertyName("last_seen")]
    public System.DateTime? LastSeen { get; init; }
}

public class DataBreach
{
    [JsonPropertyName("name")]
    public string Name { get; init; }

    [JsonPropertyName("description")]
    public string Description { get; init; }

    /// <summary>
    /// Follows the same ISO 8601 rule as the credential timestamps, and a JSON null leaves it null.
    /// </summary>
    [JsonPropertyName("date")]
    public System.DateTime? Date { get; init; }

    [JsonPropertyName("source")]
    public string Source { get; init; }

    [JsonPropertyName("provider")]
    public string Provider { get; init; }

    [JsonPropertyName("breach_main_category")]
    public string BreachMainCategory { get; init; }

    /// <summary>
    /// Holds free-form strings, unlike the typed Piis list below it.
    /// </summary>
    [JsonPropertyName("dataclasses")]
    public List<string> DataClasses { get; init; }

    [JsonPropertyName("piis")]
    public List<Piis> Piis { get; init; }

    [JsonPropertyName("logo")]
    public string Logo { get; init; }
}

/// <summary>
/// Groups the sub-reports. Any section absent from the payload stays null, so each one must be
/// null-checked before its fields are read.
/// </summary>
public class Details
{
    [JsonPropertyName("online_presence")]
    public List<string> OnlinePresence { get; init; }

    [JsonPropertyName("online_accounts")]
    public List<OnlineAccount> OnlineAccounts { get; init; }

    [JsonPropertyName("email")]
    public Email Email { get; init; }

    [JsonPropertyName("security")]
    public Security Security { get; init; }

    [JsonPropertyName("domain")]
    public Domain Domain { get; init; }

    [JsonPropertyName("ip")]
    public Ip Ip { get; init; }
}

public class Domain
{
    [JsonPropertyName("domain_reputation")]
    public string DomainReputation { get; init; }

    [JsonPropertyName("domain_exists")]
    public bool? DomainExists { get; init; }

    /// <summary>
    /// Declared as a double, so fractional ranks are kept, and no range is enforced here.
    /// </summary>
    [JsonPropertyName("domain_page_rank")]
    public double? DomainPageRank { get; init; }

    [JsonPropertyName("blacklisted")]
    public bool? Blacklisted { get; init; }

    [JsonPropertyName("is_known_spam")]
    public bool? IsKnownSpam { get; init; }

    [JsonPropertyName("is_risky_asn")]
    public bool? IsRiskyAsn { get; init; }

    [JsonPropertyName("is_new_domain")]
    public bool? IsNewDomain { get; init; }

    /// <summary>
    /// Nullable count of days, so a JSON 0 and a missing key stay distinct (0 versus null).
    /// </summary>
    [JsonPropertyName("domain_age_days")]
    public int? DomainAgeDays { get; init; }

    [JsonPropertyName("is_suspicious_tld")]
    public bool? IsSuspiciousTld { get; init; }

    [JsonPropertyName("is_phishing_tld")]
    public bool? IsPhishingTld { get; init; }

    [JsonPropertyName("is_malware_tld")]
    public bool? IsMalwareTld { get; init; }

    [JsonPropertyName("is_spam_tld")]
    public bool? IsSpamTld { get; init; }

    [JsonPropertyName("spf_enabled")]
    public bool? SpfEnabled { get; init; }

    [JsonPropertyName("dkim_enabled")]
    public bool? DkimEnabled { get; init; }

    [JsonPropertyName("disposable")]
    public bool? Disposable { get; init; }

    [JsonPropertyName("accept_all")]
    public bool? AcceptAll { get; init; }

    [JsonPropertyName("valid_mx")]
    public bool? ValidMx { get; init; }
}

/// <summary>
/// Describes the history of the email address itself, kept separate from the domain section.
/// </summary>
public class Email
{
    [JsonPropertyName("first_seen")]
    public System.DateTime? FirstSeen { get; init; }

    [JsonPropertyName("last_seen")]
    public System.DateTime? LastSeen { get; init; }

    [JsonPropertyName("seen_references")]
    public int? SeenReferences { get; init; }

    [JsonPropertyName("known_spam")]
    public bool? KnownSpam { get; init; }

    [JsonPropertyName("blacklisted")]
    public bool? Blacklisted { get; init; }
}

public class ImpostorReason
{
    [JsonPropertyName("reason")]
    public string Reason { get; init; }

    [JsonPropertyName("score")]
    public int? Score { get; init; }

    /// <summary>
    /// Typed as object, so System.Text.Json stores whatever JSON value arrives, whether number,
    /// string or other, as a JsonElement that callers must inspect themselves.
    /// </summary>
    [JsonPropertyName("code")]
    public object Code { get; init; }
}

/// <summary>
/// Every IP flag is typed object, so each one arrives as a JsonElement or null. Reading one as a
/// bool needs a ValueKind check, for example against JsonValueKind.True.
/// </summary>
public class Ip
{
    [JsonPropertyName("is_tor")]
    public object IsTor { get; init; }

    [JsonPropertyName("location")]
    public object Location { get; init; }

    [JsonPropertyName("is_vpn")]
    public object IsVpn { get; init; }

    [JsonPropertyName("is_proxy")]
    public object IsProxy { get; init; }

    [JsonPropertyName("is_hosting")]
    public object IsHosting { get; init; }

    [JsonPropertyName("is_i2p")]
    public object IsI2p { get; init; }
}

/// <summary>
/// Username is a list, so one site can report several names for the same account.
/// </summary>
public class OnlineAccount
{
    [JsonPropertyName("site_name")]
    public string SiteName { get; init; }

    [JsonPropertyName("site_domain")]
    public string SiteDomain { get; init; }

    [JsonPropertyName("username")]
    public List<string> Username { get; init; }
}
