/*
 * Builds purchase and cart URLs by appending product, install, attribution and license parameters
 * to a base URL through MbUrlBuilder, followed by the caller's own parameters. BuildBuyAppUrl and
 * BuildBuyIdentityUrl differ only in which configured base URL they use, and both add an optional
 * varID before calling BuildUrlWithQueryParameters. Every URL built is logged before it is
 * returned.
 */
using Microsoft.Extensions.Logging;
using PelvaZo.Core.Extensions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Builders;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

public class CartUrlService : ICartUrlService
{
    private readonly ILogger _logger;
    private readonly IRegistryService _registryService;
    private readonly IValreTec _valreTec;
    private readonly IEnvironmentService _environmentService;
    private readonly IEncryptionService _encryptionService;
    private readonly ILicenseService _licenseService;
    private readonly IOSFacilities _osFacilities;

    /// <summary>
    /// Stands in for the license state when the premium module, its properties or the state itself
    /// is missing.
    /// </summary>
    private const string UNKNOWN = "unknown";

    public CartUrlService(
        ILoggerFactory loggerFactory,
        IRegistryService registryService,
        IValreTec valreTec,
        IEnvironmentService environmentService,
        IEncryptionService encryptionService,
        ILicenseService licenseService,
        IOSFacilities osFacilities)
    {
        _logger = loggerFactory.CreateLogger<CartUrlService>();
        _registryService = registryService;
        _valreTec = valreTec;
        _environmentService = environmentService;
        _encryptionService = encryptionService;
        _licenseService = licenseService;
        _osFacilities = osFacilities;
    }

    public string BuildUrlWithQueryParameters(
        string baseUrl,
        Dictionary<string, string> additionalQueryParameters)
    {
        // The null-conditional chain falls back to UNKNOWN if any link is null; otherwise the
        // state is sent in snake case.
        var licenseState = _licenseService.PremiumModule?.Properties?.LicenseState?.ToSnakeCase()
            ?? UNKNOWN;

        var builder = new MbUrlBuilder(baseUrl)
            .AddProductVersion(_valreTec.ProductVersion)
            .AddProductCode(_valreTec.ProductCode)
            .AddAffiliateID(_valreTec.AffiliateId)
            .AddMostRecentSourceParameter(_registryService.GetMostRecentSourceParameter())
            .AddEncryptedInstallationToken(_encryptionService.GetEncryptedInstallationToken())
            .AddMachineId(_licenseService.MachineId)
            .AddUserId(_licenseService.UserId)
            .AddDaysSinceInstall(_osFacilities.GetDaysSinceInstall().ToString())
            .AddSourceMbWin()
            .AddXSource()
            .AddXLicense(licenseState)
            .AddUtmMedium()
            .AddUtmSource()
            .AddAdditionalQueryParameters(additionalQueryParameters);

        var url = builder.Build();

        _logger.Info($"Created external Cart URL: {url}");
        return url;
    }

    public string BuildBuyAppUrl(
        string varId,
        Dictionary<string, string>? additionalQueryParameters = null)
    {
        // A supplied dictionary is used as-is rather than copied, so varID is added into the
        // caller's own instance. Dictionary.Add throws ArgumentException if it already holds
        // "varID".
        var parameters = additionalQueryParameters ?? new Dictionary<string, string>();
        // An empty or null varId leaves varID out of the URL entirely.
        if (!string.IsNullOrEmpty(varId))
            parameters.Add("varID", varId);

        return BuildUrlWithQueryParameters(_environmentService.BuyAppUrl, parameters);
    }
    public string BuildBuyIdentityUrl(
        string varId,
        Dictionary<string, string>? additionalQueryParameters = null)
    {
        // Same handling as BuildBuyAppUrl: the caller's dictionary gets varID added, and a second
        // "varID" key would throw.
        var parameters = additionalQueryParameters ?? new Dictionary<string, string>();
        if (!string.IsNullOrEmpty(varId))
            parameters.Add("varID", varId);

        return BuildUrlWithQueryParameters(_environmentService.BuyIdentityUrl, parameters);
    }
}
