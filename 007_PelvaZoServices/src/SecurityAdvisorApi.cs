/*
 * Sends JSON POST requests to one configured endpoint and records the outcome in ConnectionState.
 * Both request methods follow the same path. Each serializes a request DTO and posts it to the
 * base address with the device header. A 200 reply is deserialized and marks the state Connected.
 * A non-200 reply or a body that fails to parse marks it Standby and returns an empty response
 * object. An exception while sending or reading marks it Error and returns null. The two methods
 * share ConnectionState, so the most recent call decides its value.
 */
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services
{
    public class SecurityAdvisorApi : ISecurityAdvisorApi
    {
        /// <summary>
        /// The logger's category is SecurityAdvisorService rather than this class, so its entries
        /// are filed under that name.
        /// </summary>
        private readonly ILogger<SecurityAdvisorService> _logger;

        private readonly HttpClient _httpClient;
        private const string JSON_CONTENT = "application/json";

        /// <summary>
        /// Callers can read this to tell the three outcomes apart: Standby for a reply the code
        /// could not use, Error for a failed exchange, Connected for a parsed reply.
        /// </summary>
        public ConnectionState ConnectionState { get; private set; }

        public SecurityAdvisorApi(
            ILicenseService licenseService,
            IEnvironmentService environmentService,
            ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<SecurityAdvisorService>();

            // Joins the two values with a pipe, so a token "T" and a machine id "M" produce the
            // header value "T|M".
            var installationToken = $"{licenseService.InstallationToken}|{licenseService.MachineId}";
            var securityAdvisorUrl = environmentService.HolocronGraphQLURL;

            // Uri's constructor throws if the configured URL is null or not a valid absolute URI,
            // so a bad setting fails here at construction.
            _httpClient = new HttpClient
            {
                BaseAddress = new System.Uri(securityAdvisorUrl)
            };
            // Because the header is added to the default headers once, every request sent by this
            // client carries it.
            _httpClient.DefaultRequestHeaders.Add("X-Device-Bearer", installationToken);
        }

        public async Task<SecurityAdvisorScoreResponse> PostSecurityAdvisorInfo(SecurityAdvisorItemsStates securityAdvisorItemsStates)
        {
            var requestPayload = new SecurityAdvisorScoreRequest(securityAdvisorItemsStates);
            // PropertyNameCaseInsensitive only affects reading JSON, so property names are written
            // exactly as the request type declares them.
            var bodyDeserialized = JsonSerializer.Serialize(requestPayload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

            // No RequestUri is set, so the request goes to the client's BaseAddress itself.
            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                Content = new StringContent(bodyDeserialized, Encoding.UTF8, JSON_CONTENT),
            };

            // This empty object is what callers receive when the reply is not 200 or cannot be
            // parsed; only a thrown exception turns it into null.
            var result = new SecurityAdvisorScoreResponse();

            try
            {
                ConnectionState = ConnectionState.Connecting;
                using var response = await _httpClient.SendAsync(message);

                // Only exactly 200 counts as success; other 2xx codes such as 204 take the Standby
                // branch.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var jsonPayload = await response.Content.ReadAsStringAsync();
                    try
                    {
                        // This uses default options, so property matching is case-sensitive; a
                        // body of "null" yields a null result while the state still becomes
                        // Connected.
                        result = JsonSerializer.Deserialize<SecurityAdvisorScoreResponse>(jsonPayload);
                        ConnectionState = ConnectionState.Connected;
                    }
                    catch (System.Exception e)
                    {
                        _logger?.LogError(e, "Failed to deserialize json data containing Security Advisor score response.");
                        ConnectionState = ConnectionState.Standby;
                    }
                }
                else
                {
                    _logger?.LogError($"Failed to post Security Advisor information and request score. Status code {response.StatusCode}");
                    ConnectionState = ConnectionState.Standby;
                }
            }
            catch (System.Exception e)
            {
                _logger?.LogError(e, "Failed to post Security Advisor information and request score.");
                ConnectionState = ConnectionState.Error;
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Same flow and outcomes as PostSecurityAdvisorInfo, but the request body is built without
        /// arguments and parsed as a my-devices response.
        /// </summary>
        public async Task<SecurityAdvisorMyDevicesResponse> GetSecurityAdvisorMyDevices()
        {
            var requestPayload = new SecurityAdvisorMyDevicesRequest();
            var bodyDeserialized = JsonSerializer.Serialize(requestPayload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                Content = new StringContent(bodyDeserialized, Encoding.UTF8, JSON_CONTENT)
            };

            var result = new SecurityAdvisorMyDevicesResponse();

            try
            {
                ConnectionState = ConnectionState.Connecting;
                using var response = await _httpClient.SendAsync(message);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var jsonPayload = await response.Content.ReadAsStringAsync();
                    try
                    {
                        result = JsonSerializer.Deserialize<SecurityAdvisorMyDevicesResponse>(jsonPayload);
                        ConnectionState = ConnectionState.Connected;
                    }
                    catch (System.Exception e)
                    {
                        _logger?.LogError(e, "Failed to deserialize json data containing Security Advisor my devices response.");
                        ConnectionState = ConnectionState.Standby;
                    }
                }
                else
                {
                    _logger?.LogError($"Failed to post Security Advisor information and request score. Status code {response.StatusCode}");
                    ConnectionState = ConnectionState.Standby;
                }
            }
            catch (System.Exception e)
            {
                _logger?.LogError(e, "Failed to get Security Advisor my devices information.");
                ConnectionState = ConnectionState.Error;
                result = null;
            }

            return result;
        }
    }
}
