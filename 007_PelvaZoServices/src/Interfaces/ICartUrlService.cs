namespace PelvaZo.Services.Interfaces;

public interface ICartUrlService
{
    /// <summary>
    /// Appends additionalQueryParameters to baseUrl; the dictionary may be null.
    /// </summary>
    string BuildUrlWithQueryParameters(
        string baseUrl,
        Dictionary<string, string>? additionalQueryParameters = null);

    /// <summary>
    /// Builds url for buying Anti-Malware app based on multiple inputs like existing customization and the arguments.
    /// </summary>
    /// <param name="varId">The VAR ID. If null or empty, it will be detected (see remarks for more info).</param>
    /// <param name="additionalQueryParameters">
    /// Optional additional query parameters that will be added in appropriate order.
    /// </param>
    /// <returns>The buy url.</returns>
    /// <remarks>
    /// The URL has to include the VAR ID which depends on customization and detection.
    /// "varId" argument takes precedence over existing customization i.e. if both exist, the explicitly passed value will be used.
    /// The value customized with VAR ID customizer has the lowest priority and will be used to build url only if both an explicitly passed variable and customized value are missing.
    ///
    /// The method will insert "ac.premium_plan=Desktop" key/value pair as the first query parameter
    /// which serves as a device/license identifier on Checkout Cart side.
    ///
    /// Additional query parameters are considered optional and an error is logged,
    /// but no exception is thrown if there is an overflow or conflict with a mandatory parameter.
    ///
    /// Other mandatory query parameters include:
    /// - "ac.pricing_template"
    /// - "customer.cma"
    /// - "customer.userguid"
    /// - "order.billing_term"
    /// - "utm_campaign" ("Assist..." variants)
    /// - "utm_content" ("Assist..." variants)
    /// - "utm_medium" ("Assist..." variants)
    /// - "utm_rt" ("Assist..." variants)
    /// - "utm_source" ("Assist..." variants)
    /// </remarks>
    string BuildBuyAppUrl(string varId, Dictionary<string, string>? additionalQueryParameters = null);

    /// <summary>
    /// Builds url for buying Identity app based on multiple inputs like existing customization and the arguments.
    /// </summary>
    /// <param name="varId">The VAR ID. If null or empty, it will be detected (see remarks for more info).</param>
    /// <param name="additionalQueryParameters">
    /// Optional additional query parameters that will be added in appropriate order.
    /// </param>
    /// <returns>The buy url.</returns>
    /// <remarks>
    /// The URL has to include the VAR ID which depends on customization and detection.
    /// "varId" argument takes precedence over existing customization i.e. if both exist, the explicitly passed value will be used.
    /// The value customized with VAR ID customizer has the lowest priority and will be used to build url only if both an explicitly passed variable and customized value are missing.
    ///
    /// The method will insert "ac.premium_plan=Identity" key/value pair as the first query parameter
    /// which serves as a device/license identifier on Checkout Cart side.
    ///
    /// Additional query parameters are considered optional and an error is logged,
    /// but no exception is thrown if there is an overflow or conflict with a mandatory parameter.
    ///
    /// Other mandatory query parameters include:
    /// - "ac.pricing_template"
    /// - "customer.cma"
    /// - "customer.userguid"
    /// - "order.billing_term"
    /// - "utm_campaign" ("Assist..." variants)
    /// - "utm_content" ("Assist..." variants)
    /// - "utm_medium" ("Assist..." variants)
    /// - "utm_rt" ("Assist..." variants)
    /// - "utm_source" ("Assist..." variants)
    /// </remarks>
    string BuildBuyIdentityUrl(string varId, Dictionary<string, string>? additionalQueryParameters = null);
}
