/*
 * Fetches control statement text over HTTP from Iris hosts. GetControlStatementChainAsync builds
 * its URL from a server type, an optional control path, a testing flag and a machine id.
 * GetServerControlStatementAsync appends a reference path to the fixed production base instead.
 * Both log their URL with the machine id masked and pass it to FetchFromUrlAsync. That method asks
 * for Brotli, decodes the body when the response is compressed, and turns any failure into a
 * logged warning and an empty string.
 */
using System.Net.Http;
using System.Text;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Iris.Interfaces;

namespace PelvaZo.Services.Services;

/// <summary>
/// Implements a way to fetch from Iris endpoints.
/// </summary>
public class IrisApi : IIrisApi
{
    private readonly ILogger<IrisApi> _logger;
    private readonly HttpClient _httpClient;
    private const string BASE_IRIS_URL = "https://iris.vendor.example";
    public IrisApi(ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<IrisApi>();
        _httpClient = new HttpClient();
        // Brotli is the only encoding advertised, and FetchFromUrlAsync decodes such bodies itself
        // by checking the response's Content-Encoding.
        _httpClient.DefaultRequestHeaders.Add("Accept-Encoding", "br");
    }

    /// <summary>
    /// Gets the control statement chain
    /// </summary>
    public async Task<string> GetControlStatementChainAsync(string serverType, string controlPath, bool testingEnabled, string machineId)
    {
        var url = BuildControlStatementUrl(serverType, controlPath, testingEnabled, machineId);
        // Each occurrence of the machine id in the URL is replaced by the same number of
        // asterisks, so the log keeps the URL's shape without the id; an empty id leaves the URL
        // unchanged.
        var urlToLog = string.IsNullOrEmpty(machineId) ? url : url.Replace(machineId, new string('*', machineId.Length));
        _logger.LogDebug($"Fetching control statement chain from '{urlToLog}'");
        return await FetchFromUrlAsync(url);
    }

    public async Task<string> GetServerControlStatementAsync(string refPath, string machineId)
    {
        // refPath goes directly after the host, so it must supply its own leading slash.
        var url = $"{BASE_IRIS_URL}{refPath}?machine_id={machineId}";
        var urlToLog = string.IsNullOrEmpty(machineId) ? url : url.Replace(machineId, new string('*', machineId.Length));
        _logger.LogDebug($"Fetching server control statement from '{urlToLog}'");
        return await FetchFromUrlAsync(url);
    }

    private async Task<string> FetchFromUrlAsync(string url)
    {
        try
        {
            using var response = await _httpClient.GetAsync(new Uri(url));
            response.EnsureSuccessStatusCode();
            // A br body is read as bytes, inflated through BrotliStream into a second buffer and
            // decoded as UTF-8; any other encoding is read directly with ReadAsStringAsync.
            if (response.Content.Headers.ContentEncoding.Contains("br"))
            {
                var compressedBytes = await response.Content.ReadAsByteArrayAsync();
                using var compressedStream = new MemoryStream(compressedBytes);
                using var resultStream = new MemoryStream();
                using (var brotliStream = new System.IO.Compression.BrotliStream(compressedStream, System.IO.Compression.CompressionMode.Decompress))
                {
                    brotliStream.CopyTo(resultStream);
                }
                var resultBytes = resultStream.ToArray();
                return Encoding.UTF8.GetString(resultBytes);
            }
            // content is not compressed.
            return await response.Content.ReadAsStringAsync();
        }
        catch (Exception ex)
        {
            // Expected failure kinds get a short warning without the exception object, and
            // anything else is logged with the exception attached. No exception reaches the
            // caller.
            var warningMessage = ex switch
            {
                UriFormatException => "Invalid Iris endpoint URL.",
                HttpRequestException => "HTTP error fetching from Iris endpoint.",
                TaskCanceledException => "Request to Iris endpoint timed out.",
                System.IO.InvalidDataException => "Failed to decompress Brotli response from Iris endpoint.",
                _ => null
            };

            if (warningMessage != null)
            {
                _logger.Warning(warningMessage);
            }
            else
            {
                _logger.Warning(ex, "Unexpected error fetching from Iris endpoint.");
            }
        }
        // Reached only after a caught failure, so callers cannot tell an error apart from an empty
        // response body.
        return string.Empty;
    }

    private static string BuildControlStatementUrl(string serverType, string controlPath, bool testingEnabled, string machineId)
    {
        // Example: serverType "qa", controlPath "abc", testing on and machine id "m1" give the qa
        // host's .../control_statements/abc/?machine_id=m1&testing=true, followed by the fixed
        // platform parameter.
        var url = GetBaseUrl(serverType, controlPath) + "?machine_id=" + machineId;
        if (testingEnabled)
        {
            url += "&testing=true";
        }

        url += "&platform=win_mb5";

        return url;
    }

    private static string GetBaseUrl(string serverType, string controlPath)
    {
        // Any other value, including null, selects the production host.
        var subdomain = serverType switch
        {
            "stage" => "iris-ro.vendor-stage.example",
            "qa" => "iris-ro.vendor-qa.example",
            "dev" => "iris-ro.vendor-dev.example",
            _ => "iris.vendor.example",
        };
        var url = $"https://{subdomain}/api/v1/control_statements";
        if (!string.IsNullOrEmpty(controlPath))
        {
            // The path is wrapped in slashes, so the query string follows a trailing slash; a null
            // or empty path leaves the collection URL bare.
            url += $"/{controlPath}/";
        }
        return url;
    }
}
