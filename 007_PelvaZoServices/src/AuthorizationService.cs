/*
 * Runs an interactive OpenID Connect sign-in through the system browser, using a local HTTP
 * listener to catch the redirect. SignInAsync fetches the discovery document and picks a redirect
 * URL by OS version. It builds an OidcClient from both and prepares the login state. It then opens
 * the start URL in the browser, waits for the single redirect request, and passes that request's
 * raw URL to ProcessResponseAsync. No failure is thrown to the caller: each one becomes a
 * _ReturnCode. Discovery and protocol errors map to SSO_GATEWAY_ERROR, while cancellation,
 * listener or unexpected errors map to PROCESSING_ABORTED_APP.
 */
using Duende.IdentityModel.Client;
using Duende.IdentityModel.OidcClient;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using System.Net;

namespace PelvaZo.Services;

public class AuthorizationService(
    IEnvironmentService environmentService,
    IOSFacilities osFacilities,
    ILoggerFactory loggerFactory)
    : IAuthorizationService
{
    private readonly IEnvironmentService _environmentService = environmentService;
    private readonly IOSFacilities _osFacilities = osFacilities;
    private readonly ILogger<AuthorizationService> _logger = loggerFactory.CreateLogger<AuthorizationService>();

    public async Task<ApiResponse<SignInResponse, _ReturnCode>> SignInAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            var discoveryPolicy = new DiscoveryPolicy
            {
                ValidateIssuerName = false,
                ValidateEndpoints = false,
            };

            // A new cache is built on every call, so each sign-in fetches the discovery document
            // again instead of reusing an earlier one.
            var discoveryCache = new DiscoveryCache(_environmentService.DiscoveryDocumentUrl, discoveryPolicy);

            var discoveryDocument = await discoveryCache.GetAsync();
            if (discoveryDocument.IsError)
            {
                // Exception is only set for transport-level failures, so protocol errors are
                // wrapped from their Error text to give the logger an exception.
                _logger.Warning(discoveryDocument.Exception ?? new Exception(discoveryDocument.Error), "Failed to retrieve the discovery document");
                return new()
                {
                    Error = _ReturnCode.SSO_GATEWAY_ERROR,
                    Success = false
                };
            }

            // The same URL goes to the client and to the listener; if they differed, the browser's
            // redirect would not reach the waiting listener.
            var redirectUrl = GetRedirectUrl();
            var client = CreateClient(discoveryDocument, redirectUrl);

            var prepareLoginResult = await client.PrepareLoginAsync(cancellationToken: cancellationToken);
            if (prepareLoginResult.IsError)
            {
                _logger.Warning(new Exception(prepareLoginResult.Error), $"SSO prepare login failed: [{prepareLoginResult.ErrorDescription}]");
                return new()
                {
                    Error = _ReturnCode.SSO_GATEWAY_ERROR,
                    Success = false
                };
            }

            string? data;
            try
            {
                // The listener is started before the browser opens, so the redirect cannot arrive
                // before anything is listening. The using releases the port once the one request
                // has been read.
                using var listener = CreateHttpListener(redirectUrl);
                _osFacilities.OpenUrl(new Uri(prepareLoginResult.StartUrl));
                data = await GetDataAsync(listener, cancellationToken);
            }
            catch (OperationCanceledException e)
            {
                _logger.Info($"SSO sign in was cancelled by user: {e.Message}");
                return new()
                {
                    Error = _ReturnCode.PROCESSING_ABORTED_APP,
                    Success = false
                };
            }
            catch (Exception e)
            {
                _logger.Warning(e, "Failed to retrieve authorization response from browser");
                return new()
                {
                    Error = _ReturnCode.PROCESSING_ABORTED_APP,
                    Success = false
                };
            }

            // data holds the request's path and query, which carry the authorization response; it
            // is checked against the state saved by PrepareLoginAsync.
            var loginResult = await client.ProcessResponseAsync(data, prepareLoginResult, cancellationToken: cancellationToken);
            if (loginResult.IsError)
            {
                _logger.Warning(new Exception(loginResult.Error), $"SSO login failed: [{loginResult.ErrorDescription}]");
                return new()
                {
                    Error = _ReturnCode.SSO_GATEWAY_ERROR,
                    Success = false
                };
            }

            return new()
            {
                Response = new()
                {
                    AccessToken = loginResult.AccessToken,
                    RefreshToken = loginResult.RefreshToken,
                    AccessTokenExpiration = loginResult.AccessTokenExpiration,
                    TokenUrl = discoveryDocument.TokenEndpoint ?? default!,
                },
                Success = true
            };

        }
        catch (Exception e)
        {
            _logger.Warning(e, "Signin process failed");
            return new()
            {
                Error = _ReturnCode.PROCESSING_ABORTED_APP,
                Success = false
            };
        }
    }

    private OidcClient CreateClient(DiscoveryDocumentResponse discoveryDocument, string redirectUrl)
    {
        var client = new OidcClient(new OidcClientOptions
        {
            Authority = discoveryDocument.Issuer,
            ClientId = "YOUR_CLIENT_ID",
            RedirectUri = redirectUrl,
            Scope = "openid profile",
            DisablePushedAuthorization = true,
        });

        return client;
    }

    /// <summary>
    /// Start throws if the prefix is malformed or cannot be bound; HttpListener requires prefixes
    /// to end in "/". SignInAsync's inner catch turns that into PROCESSING_ABORTED_APP.
    /// </summary>
    private HttpListener CreateHttpListener(string url)
    {
        var httpListener = new HttpListener
        {
            Prefixes = { url }
        };
        httpListener.Start();
        return httpListener;
    }

    private async Task<string> GetDataAsync(HttpListener listener, CancellationToken cancellationToken)
    {
        try
        {
#pragma warning disable CA1416 // Validate platform compatibility
            // Stopping the listener on cancellation makes the pending GetContextAsync fail with
            // HttpListenerException, which the filtered catch below turns into
            // OperationCanceledException.
            using var _ = cancellationToken.Register(listener.Stop);

            var context = await listener.GetContextAsync();

            var data = context.Request.RawUrl;

            var response = context.Response;
            // Sends the browser on to the account page so the user sees a real page. Disposing the
            // output stream ends the response.
            response.Redirect(_environmentService.MyAccountURL);

            await response.OutputStream.DisposeAsync();
#pragma warning restore CA1416 // Validate platform compatibility

            return data;
        }
        catch (HttpListenerException) when (cancellationToken.IsCancellationRequested)
        {
            throw new OperationCanceledException(cancellationToken);
        }
    }

    /// <summary>
    /// Picks between the two configured redirect URLs by whether the OS reports Windows 10 or
    /// later.
    /// </summary>
    private string GetRedirectUrl()
    {
        var supportsTld = _osFacilities.IsWindows10OrHigher();

        // Windows 10 is only OS version to support TLD like domainName.local
        if (supportsTld)
        {
            return _environmentService.SsoRedirectUrl;
        }

        return _environmentService.DeprecatedSsoRedirectUrl;
    }
}
