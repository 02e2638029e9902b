using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using PelvaZo.Core;
using PelvaZo.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// Fetches the release-notes feed of one language from the web site: the English feed from its
/// base URL, the others from the URL that takes the language.
/// </summary>
public class WhatsNewApi : IWhatsNewApi
{
    private const string DEFAULT_LANGUAGE = "en-US";

    private readonly ILogger _logger;
    private readonly IEnvironmentService _environmentService;
    private readonly HttpClient _httpClient;

    public WhatsNewApi(ILoggerFactory loggerFactory, IEnvironmentService environmentService, IHttpClientProvider httpClientProvider)
    {
        _logger = loggerFactory.CreateLogger<WhatsNewApi>();
        _environmentService = environmentService;
        _httpClient = httpClientProvider.GetHttpClient();
    }

    /// <summary>Null when the feed can't be fetched or read.</summary>
    public async Task<WhatsNewFeedModel> GetEndpointResponseForLanguageAsync(string language)
    {
        string url = language == DEFAULT_LANGUAGE
            ? _environmentService.WhatsNewBaseUrl
            : string.Format(_environmentService.WhatsNewNonEnglishUrl, language);
        try
        {
            return await _httpClient.GetFromJsonAsync<WhatsNewFeedModel>(url, new JsonSerializerOptions(JsonSerializerDefaults.Web));
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or JsonException)
        {
            _logger.LogWarning(ex, "Could not fetch the what's new feed for {Language}.", language);
            return null;
        }
    }
}
