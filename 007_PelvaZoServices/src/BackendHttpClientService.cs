/*
 * Fills in headers on outgoing backend requests. The User-Agent is built from the product version,
 * the update controllers version and the Windows version string. The device header joins the
 * installation token and the machine id with "|". The user header is a bearer token from the
 * license service. Each method clears or removes the old value first, so calling it again on the
 * same headers replaces the value rather than adding a second one.
 */
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Interfaces;
using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace PelvaZo.Services;

public class BackendHttpClientService : IBackendHttpClientService
{
    private readonly IValreTec _valreTec;
    private readonly IOSFacilities _osFacilities;
    private readonly IUpdateService _updateService;
    private readonly ILicenseService _licenseService;

    public BackendHttpClientService(IValreTec valreTec, IOSFacilities osFacilities, IUpdateService updateService, ILicenseService licenseService)
    {
        _valreTec = valreTec;
        _osFacilities = osFacilities;
        _updateService = updateService;
        _licenseService = licenseService;
    }

    public void SetupUserAgentHeader(HttpRequestHeaders headers)
    {
        headers.UserAgent.Clear();
        headers.UserAgent.ParseAdd($"SOLSALIX/{_valreTec.ProductVersion} (build: {_updateService.ControllersVersion}; {_osFacilities.GetWindowsVersionString()})");
    }

    public void SetupDeviceAuthorizationHeader(HttpRequestHeaders headers)
    {
        headers.Remove("X-Device-Bearer");
        headers.Add("X-Device-Bearer", $"{_licenseService.InstallationToken}|{_licenseService.MachineId}");
    }

    public async Task SetupUserAuthorizationHeaderAsync(HttpRequestHeaders headers)
    {
        // A null or empty token sets Authorization to null, which removes any bearer left over
        // from an earlier call.
        var token = await _licenseService.GetAuthorizationTokenAsync(false);

        var newAuthValue = !string.IsNullOrEmpty(token)
            ? new AuthenticationHeaderValue("Bearer", token)
            : null;

        headers.Authorization = newAuthValue;
    }
}
