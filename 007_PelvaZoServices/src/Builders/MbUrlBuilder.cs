/*
 * Builds a URL with a query string by wrapping one UrlBuilder created from the base URL and adding
 * named parameters to it. Each Add method forwards one key and value to that builder and returns
 * this, so calls can be chained, and Build returns the wrapped builder's result. Some methods take
 * no argument and always add a fixed pair. AddAdditionalQueryParameters passes through whatever
 * pairs it is given.
 */
using System.Collections.Generic;
using PelvaZo.Core.Builders;

namespace PelvaZo.Services.Builders;

public class MbUrlBuilder
{
    // query parameters constants
    private const string PRODUCT_VERSION = "version";
    private const string PRODUCT_CODE = "x-prodcode";
    private const string AFFILIATE_ID = "affiliate";
    private const string MOST_RECENT_SOURCE = "C";
    private const string ENCRYPTED_INSTALLATION_TOKEN = "x-token_secret";
    private const string MACHINE_ID = "ADDITIONAL_machineid";
    private const string USER_ID = "x-user_id";
    private const string DAYS_SINCE_INSTALL = "days_since_install";
    private const string SOURCE = "source";
    /// <summary>
    /// A value, not a key: AddSourceMbWin sends it under the SOURCE key, giving source=mbwin.
    /// </summary>
    private const string SOURCE_MBWIN = "mbwin";
    private const string XSOURCE = "x-source";
    private const string XLICENSE = "x-license";
    /// <summary>
    /// A value shared by two keys: AddXSource yields x-source=inproduct and AddUtmMedium yields
    /// utm_medium=inproduct.
    /// </summary>
    private const string INPRODUCT = "inproduct";
    private const string UTM_MEDIUM = "utm_medium";
    private const string UTM_SOURCE = "utm_source";
    /// <summary>
    /// Value for AddUtmSource, which adds it under utm_source.
    /// </summary>
    private const string SOLSALIX = "solsalix";

    // query parameters constants
    public const string AUDIENCE_ID = "audid";
    public const string EXPERIMENT_ID = "exptid";
    public const string IRIS_MESSAGE_ID = "IRIS-message-id";

    /// <summary>
    /// Holds every parameter added through this instance; it is created once in the constructor and
    /// never replaced.
    /// </summary>
    private readonly UrlBuilder _urlBuilder;

    public MbUrlBuilder(string baseUrl)
    {
        _urlBuilder = new UrlBuilder(baseUrl);
    }

    public string Build()
    {
        return _urlBuilder.Build();
    }

    public MbUrlBuilder AddProductVersion(string productVersion)
    {
        _urlBuilder.AddQueryParameter(PRODUCT_VERSION, productVersion);
        return this;
    }

    public MbUrlBuilder AddProductCode(string productCode)
    {
        _urlBuilder.AddQueryParameter(PRODUCT_CODE, productCode);
        return this;
    }

    public MbUrlBuilder AddAffiliateID(string affiliateId)
    {
        _urlBuilder.AddQueryParameter(AFFILIATE_ID, affiliateId);
        return this;
    }

    public MbUrlBuilder AddMostRecentSourceParameter(string mostRecentSource)
    {
        _urlBuilder.AddQueryParameter(MOST_RECENT_SOURCE, mostRecentSource);
        return this;
    }

    public MbUrlBuilder AddEncryptedInstallationToken(string encryptedInstallationToken)
    {
        _urlBuilder.AddQueryParameter(ENCRYPTED_INSTALLATION_TOKEN, encryptedInstallationToken);
        return this;
    }

    /// <summary>
    /// A null dictionary adds nothing and still returns this, so the chain keeps going. Otherwise
    /// each pair is added in the dictionary's enumeration order, and the keys are not checked
    /// against the fixed names above.
    /// </summary>
    public MbUrlBuilder AddAdditionalQueryParameters(Dictionary<string, string> additionalQueryParameters)
    {
        if (additionalQueryParameters == null)
            return this;

        foreach (var queryParameter in additionalQueryParameters)
            _urlBuilder.AddQueryParameter(queryParameter.Key, queryParameter.Value);
        return this;
    }

    public MbUrlBuilder AddMachineId(string machineId)
    {
        _urlBuilder.AddQueryParameter(MACHINE_ID, machineId);
        return this;
    }

    public MbUrlBuilder AddUserId(string userId)
    {
        _urlBuilder.AddQueryParameter(USER_ID, userId);
        return this;
    }

    /// <summary>
    /// The count is taken as a string and passed through unchanged, so any formatting is up to the
    /// caller.
    /// </summary>
    public MbUrlBuilder AddDaysSinceInstall(string daysSinceInstall)
    {
        _urlBuilder.AddQueryParameter(DAYS_SINCE_INSTALL, daysSinceInstall);
        return this;
    }

    public MbUrlBuilder AddSourceMbWin()
    {
        _urlBuilder.AddQueryParameter(SOURCE, SOURCE_MBWIN);
        return this;
    }

    public MbUrlBuilder AddXSource()
    {
        _urlBuilder.AddQueryParameter(XSOURCE, INPRODUCT);
        return this;
    }

    public MbUrlBuilder AddXLicense(string license)
    {
        _urlBuilder.AddQueryParameter(XLICENSE, license);
        return this;
    }

    public MbUrlBuilder AddUtmMedium()
    {
        _urlBuilder.AddQueryParameter(UTM_MEDIUM, INPRODUCT);
        return this;
    }

    public MbUrlBuilder AddUtmSource()
    {
        _urlBuilder.AddQueryParameter(UTM_SOURCE, SOLSALIX);
        return this;
    }
}
