/*
 * Posts telemetry reports as JSON to backend endpoints and fetches a trial summary report. Both
 * push methods serialize the report, format the endpoint URL from a template using the product
 * code and a dashed version, add a user authorization header only when the report has a user id,
 * and return false on any failure instead of throwing. The pull method posts a small request
 * payload to either a local testing address or the configured pull URL, as chosen by a settings
 * flag. It uses a separate client limited to three seconds and falls back to an empty report on
 * failure. Settings are read through GetModel on every call.
 */
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using PelvaZo.Core;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services;

public class StatisticalTelemetryApi : IStatisticalTelemetryApi
{
    private readonly ILogger<StatisticalTelemetryApi> _logger;
    private readonly IEnvironmentService _environmentService;
    private readonly IValreTec _valreTec;
    private readonly ICymeTro _cymeTro;
    private readonly IBackendHttpClientService _backendHttpClientService;
    private readonly HttpClient _httpClientPush;
    private readonly HttpClient _httpClientPull;
    /// <summary>
    /// Shared by writing and reading: property names match case-insensitively when deserializing,
    /// output is compact, and null properties are left out when writing.
    /// </summary>
    private readonly JsonSerializerOptions _serializerOptions;
    private const string REPORT_TYPE_TRIAL_SUMMARY = "trial";
    private const string TESTING_LOCAL_URL = "http://127.0.0.1:8080";

    public StatisticalTelemetryApi( ILoggerFactory loggerFactory, 
                                    IEnvironmentService environmentService,
                                    IHttpClientProvider httpClientProvider,
                                    IValreTec valreTec,
                                    ICymeTro cymeTro,
                                    IBackendHttpClientService backendHttpClientService)
    {
        _logger = loggerFactory.CreateLogger<StatisticalTelemetryApi>();
        _environmentService = environmentService;
        _httpClientPush = httpClientProvider.GetHttpClient();
        _httpClientPull = httpClientProvider.GetHttpClient();
        // The three-second limit goes on the pull client, which only the trial summary request
        // uses.
        _httpClientPull.Timeout = TimeSpan.FromSeconds(3);
        _valreTec = valreTec;
        _cymeTro = cymeTro;
        _backendHttpClientService = backendHttpClientService;
        _serializerOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            WriteIndented = false,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };
    }
    
    public async Task<bool> SendStatisticalReportAsync(StatisticalTelemetryReport report)
    {
       
        try
        {
            // When this flag is false, neither the payload nor the success message is logged, but
            // failures are still logged as warnings.
            var enableLogging = _cymeTro.GetModel<StatisticalTelemetrySettings>().EnableLogging;
            
            var json = JsonSerializer.Serialize(report, _serializerOptions);
            var requestContent = new StringContent(json, Encoding.UTF8, "application/json");
            
            var url = GeneratePushEndpointUrl(_environmentService.StatisticalTelemetryPushUrl);
            if (enableLogging) { _logger.Info($"Posting StatisticalTelemetry Report: {json}"); }
            
            using var requestMessage = new HttpRequestMessage(HttpMethod.Post, url);
            requestMessage.Content = requestContent;
            
            // Reports with a null or empty UserId are sent with no authorization header.
            await AddAuthorizationHeaderIfNeeded(requestMessage, report.UserId);
            
            var response = await _httpClientPush.SendAsync(requestMessage);
            
            // A non-success status throws here, and the catch below turns it into a false result.
            response.EnsureSuccessStatusCode();
            
            if (enableLogging) { _logger.Info("Post to StatisticalTelemetry Api successful"); }
             
            return true;
        }
        catch (Exception e)
        {
            _logger.Warning(e, "Post to StatisticalTelemetry Api failed");
        }

        return false;
    }
    
    /// <summary>
    /// Works like SendStatisticalReportAsync, except that it uses the advisor URL template and its
    /// own log messages.
    /// </summary>
    public async Task<bool> SendAdvisorTelemetryReportAsync(AdvisorTelemetryReport report)
    {
        try
        {
            var enableLogging = _cymeTro.GetModel<StatisticalTelemetrySettings>().EnableLogging;
            
            var json = JsonSerializer.Serialize(report, _serializerOptions);
            var requestContent = new StringContent(json, Encoding.UTF8, "application/json");
            
            var url = GeneratePushEndpointUrl(_environmentService.AdvisorTelemetryPushUrl);
            if (enableLogging) { _logger.Info($"Posting Advisor Telemetry Report: {json}"); }
            
            using var requestMessage = new HttpRequestMessage(HttpMethod.Post, url);
            requestMessage.Content = requestContent;
            
            await AddAuthorizationHeaderIfNeeded(requestMessage, report.UserId);
            
            var response = await _httpClientPush.SendAsync(requestMessage);
            
            response.EnsureSuccessStatusCode();
            
            if (enableLogging) { _logger.Info("Post to Advisor Telemetry Api successful"); }
             
            return true;
        }
        catch (Exception e)
        {
            _logger.Warning(e, "Post to Advisor Telemetry Api failed");
        }

        return false;
    }
    
    public async Task<StatisticalTelemetryTrialReport> GetStatisticalTrialSummaryReportAsync(string? machineId)
    {
       try
        {
            // Because null properties are skipped when writing, a null machineId leaves MachineId
            // out of the JSON rather than sending null.
            var content = new StringContent(JsonSerializer.Serialize(new StatisticalTelemetrySummaryPayload
            {
                MachineId = machineId!,
                ReportType = REPORT_TYPE_TRIAL_SUMMARY
            }, _serializerOptions), Encoding.UTF8, "application/json");

            var url = GeneratePullEndpointUrl();
           
            var response = await _httpClientPull.PostAsync(url, content);

            response.EnsureSuccessStatusCode();

            var str = await response.Content.ReadAsStringAsync();
            var result = JsonSerializer.Deserialize<StatisticalTelemetryReportRoot>(str, _serializerOptions);
            
            _logger.Info("Get StatisticalTelemetry Trial Summary Report successful");
            // An absent Trial section gives an empty report. A null root object throws, and the
            // catch below returns an empty report.
            return result!.Reports.Trial ?? new StatisticalTelemetryTrialReport();
        }
        catch (Exception e)
        {
            _logger.Warning(e, "Get StatisticalTelemetry Trial Summary Report failed");
            return new StatisticalTelemetryTrialReport();
        }
    }

    private async Task AddAuthorizationHeaderIfNeeded(HttpRequestMessage request, string? userId)
    {
        // The header is added only for a user id that is neither null nor empty.
        if (!string.IsNullOrEmpty(userId))
        {
            await _backendHttpClientService.SetupUserAuthorizationHeaderAsync(request.Headers);
        }
    }
    
    private string GeneratePushEndpointUrl(string url)
    {
        // The template's {0} receives the product code and {1} the dashed version. For example,
        // with code X and version 2.5.1, the template "/{0}/{1}" becomes "/X/2-5-1". A malformed
        // template throws a FormatException, which the calling methods catch.
        var version = _valreTec.ProductVersion.Replace(".", "-");
        return string.Format(url, 
            _valreTec.ProductCode, 
            version);
    }
    
    private string GeneratePullEndpointUrl()
    {
        var settings = _cymeTro.GetModel<StatisticalTelemetrySettings>();
        // When TrialSummaryTesting is on, requests go to the loopback address instead of the
        // environment's pull URL.
        return  settings.TrialSummaryTesting ? TESTING_LOCAL_URL : _environmentService.StatisticalTelemetryPullUrl;
    }
}
