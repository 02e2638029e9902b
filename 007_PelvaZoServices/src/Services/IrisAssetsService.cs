using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Net.Http;
using PelvaZo.Core;
using PelvaZo.Services.Iris.Interfaces;
using PelvaZo.Services.Iris.Models.ControlStatementChain;

namespace PelvaZo.Services.Services;

/// <summary>
/// Implements <see cref="IIrisAssetsService"/>
/// </summary>
public class IrisAssetsService : IIrisAssetsService
{
    private readonly ILogger<IrisAssetsService> _logger;
    private readonly HttpClient _httpClient;
    private readonly ConcurrentDictionary<string, byte[]> _cache = new();
    private readonly IIrisLocalAssetsManager _localAssetsManager;

    /// <summary>
    /// Initializes a new instance of the <see cref="IrisAssetsService"/> class.
    /// </summary>
    public IrisAssetsService(
        ILoggerFactory loggerFactory,
        IHttpClientProvider httpClientProvider,
        IIrisLocalAssetsManager localAssetsManager)
    {
        _logger = loggerFactory.CreateLogger<IrisAssetsService>();
        _httpClient = httpClientProvider.GetHttpClient();
        _localAssetsManager = localAssetsManager;
    }

    /// <summary>
    /// Cache assets using Message info and downloads the
    /// images of its templates if we don't have them already
    /// </summary>
    public async Task CacheAssetsForMessageAsync(Message message, CancellationToken cancellationToken)
    {
        // A null message, metadata or template map yields no images rather than throwing.
        var imagesToCache = message?.Metadata?.Templates?.Values.SelectMany(x => x.Images) ?? Enumerable.Empty<Image>();
        // Images are fetched concurrently; a cancelled token stops the loop and surfaces as a
        // cancellation to the caller.
        await Parallel.ForEachAsync(imagesToCache, cancellationToken, CacheImageDataAsync);
    }

    /// <summary>
    /// Tries to find an asset in the local resources first
    /// and if not present there tries to find it in the cache
    /// </summary>
    /// <param name="id">id of the asset to find</param>
    /// <param name="asset">asset reference</param>
    /// <returns>bool if found or not, assest is the asset</returns>
    public bool TryGetAsset(string id, out object? asset)
    {
        //order matters
        //if we have local copy then return
        if (_localAssetsManager.TryGetLocalAsset(id, out asset))
        {
            return true;
        }
        //if we have cached copy in service cache
        if (_cache.TryGetValue(id, out var resultByte))
        {
            // Cached bytes are turned into a resource on every lookup, so each call produces a new
            // object from the same data.
            asset = _localAssetsManager.CreateResourceFromXaml(resultByte);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Tries to find the an asset in the service scope cache
    /// and remove it if found from there
    /// </summary>
    /// <param name="id">id of the asset to find</param>
    /// <returns>bool if found or not</returns>
    public bool TryRemoveAsset(string id)
    {
        // Only the download cache is touched; local assets cannot be removed here.
        return _cache.TryRemove(id, out var _);
    }

    private async ValueTask CacheImageDataAsync(Image image, CancellationToken cancellationToken)
    {
        // Skips URLs already cached or available locally; the check is not atomic, so two images
        // sharing a URL may both download it, and the later result overwrites the earlier.
        var urlsToRefresh = new[] { image.LightUrl, image.DarkUrl }
            .Where(x => !string.IsNullOrEmpty(x) && !_cache.ContainsKey(x) && !_localAssetsManager.IsResourceAvailable(x));
        var refreshTasks = urlsToRefresh.Select(x => LoadImageDataAsync(x, cancellationToken));
        await Task.WhenAll(refreshTasks);
    }

    private async Task LoadImageDataAsync(string imageUrl, CancellationToken cancellationToken)
    {
        try
        {
            using var response = await _httpClient.GetAsync(new Uri(imageUrl), cancellationToken);
            response.EnsureSuccessStatusCode();
            var data = await response.Content.ReadAsByteArrayAsync(cancellationToken);
            _cache.AddOrUpdate(imageUrl, data, (_, _) => data);
        }
        catch (Exception ex)
        {
            // Download failures, including cancellation, are only logged, so one bad image never
            // stops the others from caching.
            _logger.Warning(ex, $"Failed to download Iris asset from [{imageUrl}]");
        }
    }
}
