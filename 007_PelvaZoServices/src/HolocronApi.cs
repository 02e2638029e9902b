/*
 * Posts a GraphQL query and its variables as JSON to the environment's endpoint and reads the JSON
 * answer into a typed response. The user agent is always set; device and user authorization
 * headers are added by the back-end HTTP client service when asked. Transport, JSON and
 * unsupported-content failures are logged and turned into null, while a parsed response carries a
 * Succeeded flag computed here.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PelvaZo.Core;
using PelvaZo.Services.Dto.Holocron;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services
{
    /// <summary>
    /// Sends GraphQL requests to the account back end that the environment names, with the user's
    /// and the device's authorization as asked.
    /// </summary>
    public class HolocronApi : IHolocronApi
    {
        private readonly ILogger _logger;
        private readonly IEnvironmentService _environmentService;
        private readonly IBackendHttpClientService _backendHttpClientService;
        /// <summary>
        /// Taken once from the provider at construction and shared by every request.
        /// </summary>
        private readonly HttpClient _httpClient;

        public HolocronApi(ILoggerFactory loggerFactory, IEnvironmentService environmentService, IHttpClientProvider httpClientProvider,
            IBackendHttpClientService backendHttpClientService)
        {
            _logger = loggerFactory.CreateLogger<HolocronApi>();
            _environmentService = environmentService;
            _backendHttpClientService = backendHttpClientService;
            _httpClient = httpClientProvider.GetHttpClient();
        }

        /// <summary>
        /// Null when the back end could not be reached or answered with an error status; a
        /// response whose errors are listed comes back with Succeeded false.
        /// </summary>
        public async Task<Response<TData>?> DoRequestAsync<TData, TVariables>(string graphQlQuery,
            TVariables? variables = null,
            bool userAuthorization = true,
            bool deviceAuthorization = true,
            CancellationToken cancellationToken = default)
            where TData : class
            where TVariables : Variables, new()
        {
            try
            {
                // The request and the response are both disposed at the end of each call.
                using var request = new HttpRequestMessage(HttpMethod.Post, _environmentService.HolocronGraphQLURL)
                {
                    Content = JsonContent.Create(new Request<TVariables> { Query = graphQlQuery, Variables = variables ?? Variables.Default<TVariables>() })
                };
                _backendHttpClientService.SetupUserAgentHeader(request.Headers);
                if (deviceAuthorization)
                {
                    _backendHttpClientService.SetupDeviceAuthorizationHeader(request.Headers);
                }

                if (userAuthorization)
                {
                    await _backendHttpClientService.SetupUserAuthorizationHeaderAsync(request.Headers);
                }

                using var response = await _httpClient.SendAsync(request, cancellationToken);
                // A non-success status returns null without reading the body, and only the numeric
                // status code is logged.
                if (!response.IsSuccessStatusCode)
                {
                    _logger.Warning($"Holocron request refused with {(int)response.StatusCode}.");
                    return null;
                }

                var result = await response.Content.ReadFromJsonAsync<Response<TData>>(cancellationToken);
                if (result != null)
                {
                    // Succeeded is computed here, not read from the JSON. It is true only when
                    // data is present and the errors list is absent or empty, so data together
                    // with one error gives false.
                    result.Succeeded = result.Data != null && !(result.Errors?.Any() ?? false);
                }

                return result;
            }
            catch (Exception ex) when (ex is HttpRequestException or System.Text.Json.JsonException or NotSupportedException)
            {
                _logger.Warning(ex, "Holocron request failed.");
                return null;
            }
        }
    }
}
