using System.Net.Http;
using System.Net.Http.Json;
using Microsoft.Extensions.Logging;
using PelvaZo.Core;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// Uploads queued analytics events in batches to the analytics endpoint that the environment names,
/// with the environment's API key.
/// </summary>
public class AmplitudeApi : IAmplitudeApi
{
    private readonly ILogger _logger;
    private readonly IEnvironmentService _environmentService;
    private readonly HttpClient _httpClient;
    private string? _batchApiUrl;
    private string? _apiKey;

    public AmplitudeApi(ILoggerFactory loggerFactory, IEnvironmentService environmentService, IHttpClientProvider httpClientProvider)
    {
        _logger = loggerFactory.CreateLogger<AmplitudeApi>();
        _environmentService = environmentService;
        _httpClient = httpClientProvider.GetHttpClient();
    }

    /// <summary>Takes the endpoint and key of the environment; nothing is sent before.</summary>
    public void Configure()
    {
        _batchApiUrl = _environmentService.AmplitudeBatchApiURL;
        _apiKey = _environmentService.AmplitudeApiKey;
    }

    /// <summary>False when nothing could be sent; the caller keeps the events to send again.</summary>
    public async Task<bool> SendEventBatchAsync(List<AmplitudeEvent> amplitudeEvents)
    {
        if (string.IsNullOrWhiteSpace(_batchApiUrl) || string.IsNullOrWhiteSpace(_apiKey))
        {
            _logger.Warning("AmplitudeApi is not configured, no events sent.");
            return false;
        }

        if (amplitudeEvents is not { Count: > 0 })
        {
            return true;
        }

        try
        {
            var body = new AmplitudeRequestBody { ApiKey = _apiKey, Events = amplitudeEvents };
            using var response = await _httpClient.PostAsJsonAsync(_batchApiUrl, body);
            if (!response.IsSuccessStatusCode)
            {
                _logger.Warning($"Amplitude batch of {amplitudeEvents.Count} events refused with {(int)response.StatusCode}.");
            }

            return response.IsSuccessStatusCode;
        }
        catch (Exception ex) when (ex is HttpRequestException or OperationCanceledException)
        {
            _logger.Warning(ex, "Amplitude batch could not be sent.");
            return false;
        }
    }
}
