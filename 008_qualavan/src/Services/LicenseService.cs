/*
 * Holds one shared licence record for the process and fills it from a JSON configuration file. In
 * that file, the premium and privacy modules are JSON text stored as string values. Initialize
 * reads the file, blanks its first line and passes the rest to GetLicenseData. GetLicenseData sets
 * ProductCode and the two raw module states, then derives LicenseState, ExpirationDate and
 * AutoRenewal from the premium module alone. The view models read Current when they are built, so
 * Initialize has to run first; until it does, the constructor defaults apply. Failures are logged,
 * and fields keep whatever was assigned before the failure.
 */
using System;
using System.IO;
using System.Text.Json.Nodes;
using System.Text.Json;
using System.Windows.Controls;
using System.Windows;

namespace qualavan.Services;

public enum LicenseState
{
    Uninitialized,
    Free,
    Trial,
    Paid,
}

public class LicenseService
{
    /// <summary>
    /// Upper bound for GetDaysRemainingInTrial, so an expiry far in the future, such as
    /// DateTime.MaxValue, reports 14 days.
    /// </summary>
    private const int MAX_TRIAL_DAYS = 14;

    public LicenseState LicenseState { get; set; }
    public bool AutoRenewal { get; set; }
    public DateTime ExpirationDate { get; set; }
    /// <summary>
    /// The private constructor means this is the only instance, but every property has a public
    /// setter, so any caller can change the shared state.
    /// </summary>
    public static readonly LicenseService Current = new LicenseService();

    public string ProductCode { get; set; }

    public string PremiumLicenseState { get; set; }
    public string PrivacyLicenseState { get; set; }

    private LicenseService()
    {
        // Defaults stay in force when the file is missing or unreadable. With DateTime.MinValue as
        // the expiry, GetDaysRemainingInTrial returns 0 until a state is parsed.
        LicenseState = LicenseState.Free;
        AutoRenewal = false;
        ExpirationDate = DateTime.MinValue;
        ProductCode = string.Empty;
        PremiumLicenseState = string.Empty;
        PrivacyLicenseState = string.Empty;
    }

    /// <summary>
    /// Builds the default configuration path under the machine-wide CommonApplicationData folder
    /// and delegates to the path overload.
    /// </summary>
    public void Initialize() => Initialize(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Draberia", "ValreTec", "config", "licenseConfig.json"));

    /// <summary>
    /// A missing or empty file is only logged and leaves every property unchanged. An unreadable
    /// file makes File.ReadAllLines throw, and nothing here catches it.
    /// </summary>
    internal void Initialize(string licenseConfigPath)
    {
        if (!File.Exists(licenseConfigPath)) {
            Utilities.Log($"Can't find '{licenseConfigPath}'");
            return;
        }

        var licenseConfigTextLines = File.ReadAllLines(licenseConfigPath);
        if (licenseConfigTextLines.Length == 0)
        {
            Utilities.Log($"Can't read '{licenseConfigPath}'");
            return;
        }
        // The first line is replaced by an empty string, so JSON parsing only sees lines two
        // onward. A file whose JSON starts on its first line would lose that line.
        licenseConfigTextLines[0] = string.Empty;
        var cleanedText = string.Join("\n", licenseConfigTextLines);

        GetLicenseData(cleanedText);
    }

    /// <summary>
    /// Works from ExpirationDate whatever the state. For example, 2.3 days left rounds up to 3, 20
    /// days left is capped at 14, and a past expiry gives 0.
    /// </summary>
    public int GetDaysRemainingInTrial(DateTime currentUtcDateTime)
    {
        var timeRemaining = ExpirationDate - currentUtcDateTime;
        if (timeRemaining <= TimeSpan.Zero)
        {
            return 0;
        }

        var remainingDays = (int)Math.Ceiling(timeRemaining.TotalDays);
        return Math.Min(MAX_TRIAL_DAYS, remainingDays);
    }

    internal void GetLicenseData(string licenseConfigText)
    {
        try
        {
            // Parse returns null only for the literal null. Malformed text throws and ends in the
            // catch below.
            var root = JsonNode.Parse(licenseConfigText);
            if (root == null)
            {
                Utilities.Log($"Can't parse license configuration");
                return;
            }

#pragma warning disable CS8602 // Dereference of a possibly null reference.
            // Assigned before the modules are parsed, so it keeps its value even if a later step
            // fails.
            ProductCode = root["productCode"]?.ToString() ?? string.Empty;

            // The module value is a JSON string holding JSON. ToJsonString gives the quoted form,
            // Deserialize<string> unescapes it, and Parse reads the inner object. If the key is
            // missing, Deserialize receives an empty string and throws into the catch.
            var modules = JsonNode.Parse(JsonSerializer.Deserialize<string>(root["premiumModule"]?.ToJsonString() ?? string.Empty) ?? string.Empty);
            if (modules == null)
            {
                Utilities.Log($"Can't parse premium module in license configuration");
                return;
            }
            var privacyModules = JsonNode.Parse(JsonSerializer.Deserialize<string>(root["privacyModule"]?.ToJsonString() ?? string.Empty) ?? string.Empty);
            if (privacyModules == null)
            {
                Utilities.Log($"Can't parse privacy module in license configuration");
                return;
            }

            // The privacy state is only stored; the switch below uses the premium state alone.
            PremiumLicenseState = modules["licenseState"]?.ToString() ?? string.Empty;
            PrivacyLicenseState = privacyModules["licenseState"]?.ToString() ?? string.Empty;

            // Lower-casing makes the match case-insensitive, so "Trial" and "TRIAL" both take the
            // trial branch.
            switch (PremiumLicenseState.ToLowerInvariant())
            {
                case "trial":
                    // With InvariantCulture and AdjustToUniversal, the parsed date comes back as
                    // UTC, which matches the UtcNow value callers pass to GetDaysRemainingInTrial.
                    // A missing key gives null, which TryParse rejects.
                    if (!DateTime.TryParse(modules["trialEndDate"]?.ToString(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out var trialExpiration))
                    {
                        Utilities.Log($"Can't parse trial end date '{modules["trialEndDate"]}', defaulting to free");
                        // An unparsable date falls back to Free with an expiry that never passes,
                        // and the return skips the rest of the method.
                        ExpirationDate = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
                        LicenseState = LicenseState.Free;
                        return;
                    }
                    ExpirationDate = trialExpiration;
                    LicenseState = LicenseState.Trial;
                    break;
                case "licensed":
                    if (!DateTime.TryParse(modules["entitlementEndDate"]?.ToString(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out var paidExpiration))
                    {
                        Utilities.Log($"Can't parse premium entitlement end date '{modules["entitlementEndDate"]}', defaulting to free");
                        ExpirationDate = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
                        LicenseState = LicenseState.Free;
                        return;
                    }
                        ExpirationDate = paidExpiration;
                    LicenseState = LicenseState.Paid;

                    // AutoRenewal is written only in this branch, so in other states it keeps its
                    // earlier value. "failed" counts as renewing in the same way as "yes".
                    var autoRenew = modules["entitlementAutoRenew"]?.ToString() ?? string.Empty;
                    AutoRenewal = autoRenew.Equals("yes", StringComparison.OrdinalIgnoreCase)
                               || autoRenew.Equals("failed", StringComparison.OrdinalIgnoreCase);
                    break;
                case "free":
                    ExpirationDate = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
                    LicenseState = LicenseState.Free;
                    break;
                default:
                    // Any other value, including an empty or missing licenseState, is treated as
                    // free with a never-passing expiry.
                    Utilities.Log($"Unknown license state '{PremiumLicenseState.ToLowerInvariant()}', defaulting to 'free'");
                    ExpirationDate = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
                    LicenseState = LicenseState.Free;
                    break;
            }
        }
        catch (Exception exception)
        {
            // Exceptions are logged, not rethrown, so a bad file never stops the caller, and the
            // properties keep their partly updated values.
            Utilities.Log($"Caught an exception trying to read license configuration: '{exception}'");
        }
    }
}
