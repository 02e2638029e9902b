/*
 * Fetches flag variants for a device or user from an HTTP evaluation endpoint and returns the raw
 * response body as a string. GetClientFlagVariantsAsync checks the identifiers and the deployment
 * key, builds the query string through BuildRequestUri, and logs the URL only after
 * MaskIdentifiers has hidden the identifiers. It then sends a GET with an Api-Key authorization
 * header under a 30-second timeout that is linked to the caller's token. Missing input,
 * cancellation, timeout, a non-success status and any exception all produce an empty string
 * instead of throwing, so callers must treat empty as no result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using PelvaZo.Core;
using PelvaZo.Core.Builders;
using PelvaZo.Data.Serialization;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Data.Services
{
    /// <summary>
    /// Implementation of <see cref="IAmplitudeClientFlagApi"/> that calls the Amplitude
    /// Client Evaluation API using a client-side deployment key (<c>Api-Key</c> header).
    /// </summary>
    public class AmplitudeClientFlagApi : IAmplitudeClientFlagApi
    {
        /// <summary>
        /// Covers both sending the request and reading the body, because the same linked token is
        /// passed to each.
        /// </summary>
        private const int REQUEST_TIMEOUT_SECONDS = 30;

        private const string DEVICE_ID_PARAM = "device_id";
        private const string USER_ID_PARAM = "user_id";
        private const string FLAG_KEYS_PARAM = "flag_keys";
        private const string CONTEXT_PARAM = "context";

        private readonly ILogger _logger;
        private readonly IEnvironmentService _environmentService;
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="AmplitudeClientFlagApi"/> class.
        /// </summary>
        /// <param name="loggerFactory">Factory for creating loggers.</param>
        /// <param name="environmentService">Service providing environment-specific URLs and configuration.</param>
        /// <param name="httpClientProvider">Provider for HTTP client instances.</param>
        public AmplitudeClientFlagApi(
            ILoggerFactory loggerFactory,
            IEnvironmentService environmentService,
            IHttpClientProvider httpClientProvider)
        {
            _logger = loggerFactory.CreateLogger<AmplitudeClientFlagApi>();
            _environmentService = environmentService;
            // Fetched once at construction and reused for every request; this class never disposes
            // it.
            _httpClient = httpClientProvider.GetHttpClient();
        }

        /// <inheritdoc/>
        public async Task<string> GetClientFlagVariantsAsync(
            string deviceId,
            string userId = null,
            AmplitudeUserProperties userProperties = null,
            IEnumerable<string> flagKeys = null,
            CancellationToken cancellationToken = default)
        {
            // Either identifier is enough; the request is skipped only when both are null or
            // whitespace.
            if (string.IsNullOrWhiteSpace(deviceId) && string.IsNullOrWhiteSpace(userId))
            {
                _logger.Warning("AmplitudeClientFlagApi: no device ID or user ID provided, skipping evaluation request.");
                return string.Empty;
            }

            // Read on every call, so a key changed in the environment service applies to the next
            // request.
            var deploymentKey = _environmentService.AmplitudeEvaluationDeploymentKey;

            if (string.IsNullOrWhiteSpace(deploymentKey))
            {
                _logger.Warning("AmplitudeClientFlagApi: no deployment key configured, skipping evaluation request.");
                return string.Empty;
            }

            try
            {
                var requestUri = BuildRequestUri(deviceId, userId, flagKeys, userProperties);
                // The query string carries the raw identifiers, so the URL is masked before it is
                // logged.
                _logger.Debug($"Fetching Amplitude client flags from '{MaskIdentifiers(requestUri, deviceId, userId)}'");

                using var request = new HttpRequestMessage(HttpMethod.Get, requestUri);
                request.Headers.Authorization = new AuthenticationHeaderValue("Api-Key", deploymentKey);

                using var timeoutCts = new CancellationTokenSource(TimeSpan.FromSeconds(REQUEST_TIMEOUT_SECONDS));
                // Cancels when either the 30-second timer fires or the caller cancels, and both
                // cases reach the OperationCanceledException handler, so a timeout is logged as a
                // cancellation rather than as a failure.
                using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(timeoutCts.Token, cancellationToken);

                var response = await _httpClient.SendAsync(request, linkedCts.Token);
                // A non-2xx status throws HttpRequestException, which the general handler below
                // logs as a warning before returning empty.
                response.EnsureSuccessStatusCode();

                var content = await response.Content.ReadAsStringAsync(linkedCts.Token);
                _logger.Debug($"AmplitudeClientFlagApi: evaluation request successful ({content?.Length ?? 0} bytes).");

                return content ?? string.Empty;
            }
            catch (OperationCanceledException)
            {
                _logger.Info("AmplitudeClientFlagApi: evaluation request was cancelled.");
                return string.Empty;
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "AmplitudeClientFlagApi: evaluation request failed.");
                return string.Empty;
            }
        }

        private string BuildRequestUri(
            string deviceId,
            string userId,
            IEnumerable<string> flagKeys,
            AmplitudeUserProperties userProperties)
        {
            var urlBuilder = new UrlBuilder(_environmentService.AmplitudeEvaluationApiURL);

            urlBuilder.AddQueryParameter(DEVICE_ID_PARAM, deviceId);
            urlBuilder.AddQueryParameter(USER_ID_PARAM, userId);

            // Blank keys are dropped, so ["a", " ", "b"] becomes flag_keys=a,b; if the sequence is
            // null or every key is blank, the parameter is omitted.
            var keys = flagKeys?.Where(key => !string.IsNullOrWhiteSpace(key)).ToList();
            if (keys != null && keys.Count > 0)
            {
                urlBuilder.AddQueryParameter(FLAG_KEYS_PARAM, string.Join(",", keys));
            }

            if (userProperties != null)
            {
                // Pass user properties through the dedicated context query parameter
                // so the server uses the provided user properties.
                var context = new AmplitudeEvaluationContext { UserProperties = userProperties };
                // Uses the source-generated serializer context, and the resulting JSON text is
                // passed as the value of the context query parameter.
                var contextJson = JsonSerializer.Serialize(context, AmplitudeJsonSerializerContext.Default.AmplitudeEvaluationContext);
                urlBuilder.AddQueryParameter(CONTEXT_PARAM, contextJson);
            }

            return urlBuilder.Build();
        }

        /// <summary>
        /// Replaces occurrences of <paramref name="deviceId"/> and <paramref name="userId"/> in a URL with asterisk characters
        /// so that user identifiers are not written to log files.
        /// </summary>
        private static string MaskIdentifiers(string url, string deviceId, string userId)
        {
            var masked = url;

            foreach (var identifier in new[] { deviceId, userId })
            {
                if (string.IsNullOrWhiteSpace(identifier))
                {
                    continue;
                }

                // The mask length follows the raw identifier, so "a@b" becomes "***" in both its
                // raw form and its "a%40b" form, and the longer encoded length is not preserved.
                var asterisks = new string('*', identifier.Length);
                // Mask both raw and URL-encoded forms (e.g. @ -> %40 in query values).
                masked = masked.Replace(identifier, asterisks);
                // Runs after the raw replacement; for an identifier with no characters that need
                // escaping the encoded form equals the raw one, so this step changes nothing.
                masked = masked.Replace(Uri.EscapeDataString(identifier), asterisks);
            }

            return masked;
        }
    }
}
