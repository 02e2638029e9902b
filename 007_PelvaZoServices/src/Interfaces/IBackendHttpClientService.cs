/*
 * Fills backend request headers: user agent and device authorization synchronously, user
 * authorization asynchronously.
 */
using System.Net.Http.Headers;

namespace PelvaZo.Services.Interfaces;

public interface IBackendHttpClientService
{
    void SetupUserAgentHeader(HttpRequestHeaders headers);
    void SetupDeviceAuthorizationHeader(HttpRequestHeaders headers);
    Task SetupUserAuthorizationHeaderAsync(HttpRequestHeaders headers);
}
