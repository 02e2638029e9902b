/*
 * Sends HTTP requests to an identity service to trigger an email verification code, check that
 * code, and order full and light scans, then poll until the scan results are ready. Each public
 * method turns the outcome into an ApiResponse that holds either a Response with Success set, or
 * an error-state value; it catches exceptions and logs them instead of throwing. Endpoint URLs
 * come from the environment service on every call, and all requests go through one HttpClient
 * created in the constructor. The two scan methods first POST an order and read a RequestId from
 * the reply. They then hand that id to a private polling loop that GETs the result URL once a
 * second, treats 204 as still in progress, and gives up after 30 attempts.
 */
using System.Net.Http.Headers;

using PelvaZo.Core.Identity;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Identity;
using PelvaZo.Services.Interfaces;

using Microsoft.Extensions.Logging;

namespace PelvaZo.Services
{
    /// <inheritdoc/>
    public class IdentityApi : IIdentityApi
    {
        /// <summary>
        /// Supplies every endpoint URL. It is read each time a request is built and never cached
        /// here, so whatever it returns at call time is used.
        /// </summary>
        private readonly IEnvironmentService _environmentService;
        private readonly ILogger<IdentityApi> _logger;
        /// <summary>
        /// One HttpClient per IdentityApi instance, reused by every request including each polling
        /// attempt. It has no base address or default headers, so each request carries a full URI
        /// and sets its own headers.
        /// </summary>
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Header name and value added only to the two scan-order POSTs, full and light. The
        /// email-code, code-verification and polling requests are sent without it.
        /// </summary>
        private const string REQUEST_PARAM = "X-Mb-Source";
        private const string REQUEST_SOURCE = "mbwin";

        /// <inheritdoc/>
        public IdentityApi(IEnvironmentService environmentService, ILoggerFactory loggerFactory)
        {
            _environmentService = environmentService;
            _logger = loggerFactory.CreateLogger<IdentityApi>();
            _httpClient = new HttpClient();
        }

        /// <inheritdoc/>
        public async Task<ApiResponse<IdentityTriggerEmailVerificationCodeResponse, TriggerEmailVerificationCodeErrorState>>
            PostTriggerEmailVerificationCode(IdentityTriggerEmailVerificationCode identityTriggerEmailVerificationCode)
        {
            // The outer handlers separate transport failures from everything else.
            // HttpRequestException, which also covers the non-2xx status thrown at
            // EnsureSuccessStatusCode, becomes Http. Any other exception, such as a null or
            // malformed URL making new Uri throw, becomes Unexpected.
            try
            {
                string requestJson = System.Text.Json.JsonSerializer.Serialize(identityTriggerEmailVerificationCode, new System.Text.Json.JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });
                // This request carries only the JSON body: no bearer token and no source header.
                var request = new HttpRequestMessage
                {
                    RequestUri = new Uri(_environmentService.CyrusIdentitySendRegisterCodeUrl),
                    Method = HttpMethod.Post,
                    Content = new StringContent(requestJson, System.Text.Encoding.UTF8, "application/json")
                };
                using (var resp = await _httpClient.SendAsync(request))
                {
                    // Any status outside 200-299 throws here, before the body is read, and lands
                    // in the HttpRequestException handler as Http. Unlike PostCodeVerification,
                    // this method never looks at error bodies.
                    resp.EnsureSuccessStatusCode();
                    string content = await resp.Content.ReadAsStringAsync();
                    try
                    {
                        // A 2xx reply whose body is not valid JSON for this type is reported as
                        // JsonDeserialization rather than Http. A body holding the JSON literal
                        // null deserializes to null and still returns Success with a null
                        // Response.
                        var responseObj = System.Text.Json.JsonSerializer.Deserialize<IdentityTriggerEmailVerificationCodeResponse>(content);
                        return new ApiResponse<IdentityTriggerEmailVerificationCodeResponse, TriggerEmailVerificationCodeErrorState>()
                        {
                            Response = responseObj,
                            Success = true
                        };
                    }
                    catch (Exception ex)
                    {
                        _logger.LogWarning(ex, "Failed to deserialize json data containing Identity trigger email verification code response.");
                        return new ApiResponse<IdentityTriggerEmailVerificationCodeResponse, TriggerEmailVerificationCodeErrorState>()
                        {
                            Success = false,
                            Error = TriggerEmailVerificationCodeErrorState.JsonDeserialization
                        };
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                _logger.LogWarning(ex, "Failed to post Identity trigger email verification code.");
                return new ApiResponse<IdentityTriggerEmailVerificationCodeResponse, TriggerEmailVerificationCodeErrorState>()
                {
                    Success = false,
                    Error = TriggerEmailVerificationCodeErrorState.Http
                };
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to post Identity trigger email verification code.");
                return new ApiResponse<IdentityTriggerEmailVerificationCodeResponse, TriggerEmailVerificationCodeErrorState>()
                {
                    Success = false,
                    Error = TriggerEmailVerificationCodeErrorState.Unexpected
                };
            }
        }

        /// <inheritdoc/>
        public async Task<ApiResponse<IdentityCodeVerificationResponse, CodeVerificationErrorState>>
            PostCodeVerification(IdentityCodeVerification identityCodeVerification)
        {
            // Every failure outside the BadRequest branch, whether transport, URI or anything
            // unexpected, collapses into GenericFailure. Only that branch yields the two specific
            // code errors.
            try
            {
                var requestJson = System.Text.Json.JsonSerializer.Serialize(identityCodeVerification, new System.Text.Json.JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });
                var request = new HttpRequestMessage
                {
                    RequestUri = new Uri(_environmentService.CyrusIdentityVerifyRegisterCodeUrl),
                    Method = HttpMethod.Post,
                    Content = new StringContent(requestJson, System.Text.Encoding.UTF8, "application/json")
                };

                using (var resp = await _httpClient.SendAsync(request))
                {
                    // The body is read before the status is checked because the BadRequest branch
                    // needs its text to tell why the code was rejected.
                    var content = await resp.Content.ReadAsStringAsync();
                    switch (resp.StatusCode)
                    {
                        // Only exactly 200 counts as success. Other 2xx codes such as 201 or 204
                        // fall out of the switch to GenericFailure.
                        case System.Net.HttpStatusCode.OK:
                            try
                            {
                                var responseObj = System.Text.Json.JsonSerializer.Deserialize<IdentityCodeVerificationResponse>(content);
                                return new ApiResponse<IdentityCodeVerificationResponse, CodeVerificationErrorState>()
                                {
                                    Response = responseObj,
                                    Success = true
                                };
                            }
                            catch (Exception ex)
                            {
                                _logger.LogWarning(ex, "Failed to deserialize json data containing Identity code verification response.");
                                return new ApiResponse<IdentityCodeVerificationResponse, CodeVerificationErrorState>()
                                {
                                    Success = false,
                                    Error = CodeVerificationErrorState.JsonDeserialization
                                };
                            }
                        case System.Net.HttpStatusCode.BadRequest:
                            // Matching is a case-sensitive substring search on the raw body, so
                            // the server's wording must match exactly. If both phrases appear,
                            // this check runs first and wins. An expired code is reported as
                            // InvalidCode, while a wrong code gets MismatchedCode.
                            if (content.Contains("Code expired"))
                            {
                                _logger.LogInformation("Identity code verification failed, reason: code expired.");
                                return new ApiResponse<IdentityCodeVerificationResponse, CodeVerificationErrorState>()
                                {
                                    Success = false,
                                    Error = CodeVerificationErrorState.InvalidCode
                                };
                            }
                            if (content.Contains("Wrong code"))
                            {
                                _logger.LogInformation("Identity code verification failed, reason: wrong code.");
                                return new ApiResponse<IdentityCodeVerificationResponse, CodeVerificationErrorState>()
                                {
                                    Success = false,
                                    Error = CodeVerificationErrorState.MismatchedCode
                                };
                            }
                            // A BadRequest whose body has neither phrase leaves the switch and
                            // gets the generic failure below, the same as any unlisted status.
                            break;
                    }
                    return new ApiResponse<IdentityCodeVerificationResponse, CodeVerificationErrorState>()
                    {
                        Success = false,
                        Error = CodeVerificationErrorState.GenericFailure
                    };
                }
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to post Identity code verification.");
                return new ApiResponse<IdentityCodeVerificationResponse, CodeVerificationErrorState>()
                {
                    Success = false,
                    Error = CodeVerificationErrorState.GenericFailure
                };
            }
        }

        /// <inheritdoc/>
        public async Task<ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>>
            GetScanResults(IdentityGetScanResults identityGetScanResults)
        {
            // The order and its polling run under this handler, but the inner catch and the
            // polling method's own handler absorb their errors. Exceptions that reach here come
            // from building or sending the order request or from reading its reply.
            try
            {
                // The order is a POST with no body. The caller's access token goes in the
                // Authorization header with the scheme written as lowercase "bearer", and the same
                // token is passed on for every poll.
                var request = new HttpRequestMessage
                {
                    RequestUri = new Uri(_environmentService.CyrusIdentityOrderScanUrl),
                    Method = HttpMethod.Post,
                    Headers = { Authorization = new AuthenticationHeaderValue("bearer", identityGetScanResults.AccessToken) }
                };

                // Marks the scan order with the source header; the polling requests that follow do
                // not repeat it.
                request.Headers.Add(REQUEST_PARAM, REQUEST_SOURCE);

                using (var resp = await _httpClient.SendAsync(request))
                {
                    // The body is read whatever the status, but only the OK branch uses it.
                    var content = await resp.Content.ReadAsStringAsync();
                    switch (resp.StatusCode)
                    {
                        case System.Net.HttpStatusCode.OK:
                            try
                            {
                                // The reply must carry the RequestId that the polling URL is built
                                // from. If deserialization returns null, the RequestId access
                                // throws and the catch below reports it as JsonDeserialization as
                                // well. The polling outcome, whether success, Timeout,
                                // JsonDeserialization or Http, is returned unchanged.
                                var responseObj = System.Text.Json.JsonSerializer.Deserialize<IdentityOrderScanResponse>(content);
                                var identityScanResultsResponse = await StartPollingForScanResults(identityGetScanResults.AccessToken, responseObj.RequestId);
                                return identityScanResultsResponse;
                            }
                            catch (Exception ex)
                            {
                                _logger.LogWarning(ex, "Failed to deserialize json data containing Identity scan results response.");
                                return new ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>()
                                {
                                    Success = false,
                                    Error = GetScanResultsErrorState.JsonDeserialization
                                };
                            }
                        // Both 401 and 403 are treated as an invalid token, so callers can tell a
                        // rejected token apart from other HTTP failures.
                        case System.Net.HttpStatusCode.Unauthorized:
                        case System.Net.HttpStatusCode.Forbidden:
                            _logger.LogWarning("Failed to order a DFP scan, authorization failed, invalid token.");
                            return new ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>()
                            {
                                Success = false,
                                Error = GetScanResultsErrorState.AuthenticationInvalid
                            };
                        default:
                            break;
                    }
                    // Any other status, including 2xx codes other than 200, is logged with its
                    // value and reported as Http.
                    _logger.LogWarning($"Failed to get Identity scan results. Status code {resp.StatusCode}");
                    return new ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>()
                    {
                        Success = false,
                        Error = GetScanResultsErrorState.Http
                    };
                }
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to get Identity scan results.");
                return new ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>()
                {
                    Success = false,
                    Error = GetScanResultsErrorState.Http
                };
            }
        }

        /// <inheritdoc/>
        public async Task<ApiResponse<IdentityGetLightScanResultsResponse, GetLightScanResultsErrorState>>
            GetLightScanResults(IdentityLightScanRequest identityLightScanRequest)
        {
            // The light-scan order sends the caller's request object as JSON and, unlike the full
            // scan, no bearer token. The order POST and the later polling GETs both use
            // CyrusIdentityLightScanUrl.
            try
            {
                var requestJson = System.Text.Json.JsonSerializer.Serialize(identityLightScanRequest, new System.Text.Json.JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });

                var request = new HttpRequestMessage
                {
                    RequestUri = new Uri(_environmentService.CyrusIdentityLightScanUrl),
                    Method = HttpMethod.Post,
                    Content = new StringContent(requestJson, System.Text.Encoding.UTF8, "application/json")
                };

                request.Headers.Add(REQUEST_PARAM, REQUEST_SOURCE);

                using (var resp = await _httpClient.SendAsync(request))
                {
                    var content = await resp.Content.ReadAsStringAsync();

                    // Only 200 moves on to polling. Every other status, 204 included, ends here as
                    // Http after its code is logged.
                    if (resp.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        _logger.LogWarning($"Failed to post Identity light scan. Status code {resp.StatusCode}");
                        return new ApiResponse<IdentityGetLightScanResultsResponse, GetLightScanResultsErrorState>()
                        {
                            Success = false,
                            Error = GetLightScanResultsErrorState.Http
                        };
                    }

                    try
                    {
                        // Here a parse failure or a null reply object, which makes the RequestId
                        // access throw, yields Unexpected. Errors from polling come back from
                        // StartPollingForLightScanResults as its own Http, Timeout or Unexpected
                        // values and are returned as they are.
                        var orderScanResponse = System.Text.Json.JsonSerializer.Deserialize<IdentityOrderScanResponse>(content);
                        var identityScanResultsResponse = await StartPollingForLightScanResults(orderScanResponse.RequestId);
                        return identityScanResultsResponse;
                    }
                    catch (Exception ex)
                    {
                        _logger.LogWarning(ex, "Failed to deserialize json data containing Identity light scan response.");
                        return new ApiResponse<IdentityGetLightScanResultsResponse, GetLightScanResultsErrorState>()
                        {
                            Success = false,
                            Error = GetLightScanResultsErrorState.Unexpected
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to post Identity light scan.");
                return new ApiResponse<IdentityGetLightScanResultsResponse, GetLightScanResultsErrorState>()
                {
                    Success = false,
                    Error = GetLightScanResultsErrorState.Http
                };
            }
        }

        /// <summary>
        /// We need to poll for scan results after a successful scan order.
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="requestId"></param>
        private async Task<ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>> StartPollingForScanResults(string accessToken, string requestId)
        {
            // Polls at most 30 times with a one-second pause after each in-progress reply. The
            // total wait is therefore about 30 seconds plus the time the 30 requests themselves
            // take.
            try
            {
                int timer = 0;
                // The post-increment compares before adding. Passing checks see timer at 0 through
                // 29, giving 30 attempts; on the 31st check timer is 30 and the loop ends.
                while (timer++ < 30)
                {
                    // A fresh request message is built every round because HttpClient will not
                    // send the same HttpRequestMessage twice. Both the request and the response
                    // are disposed at the end of each round.
                    using (var incidentsRequest = new HttpRequestMessage
                    {
                        RequestUri = new Uri(_environmentService.CyrusIdentityGetScanResultsUrl + requestId),
                        Method = HttpMethod.Get,
                        Headers = { Authorization = new AuthenticationHeaderValue("bearer", accessToken) }
                    })
                    using (var incidentsResponse = await _httpClient.SendAsync(incidentsRequest))
                    {
                        var content = await incidentsResponse.Content.ReadAsStringAsync();

                        switch (incidentsResponse.StatusCode)
                        {
                            case System.Net.HttpStatusCode.OK:
                                try
                                {
                                    var identityScanResultsDto = System.Text.Json.JsonSerializer.Deserialize<IdentityScanResultsDto>(content);
                                    return new ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>()
                                    {
                                        Response = new IdentityGetScanResultsResponse()
                                        {
                                            IdentityScanResultsDto = identityScanResultsDto
                                        },
                                        Success = true
                                    };
                                }
                                catch (Exception ex)
                                {
                                    _logger.LogWarning(ex, "Failed to deserialize json data containing Identity scan results response.");
                                    return new ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>()
                                    {
                                        Success = false,
                                        Error = GetScanResultsErrorState.JsonDeserialization
                                    };
                                }
                            // 204 means the scan is still running. The break leaves only the
                            // switch, so execution reaches the one-second delay and then the next
                            // attempt.
                            case System.Net.HttpStatusCode.NoContent:
                                // In progress, do nothing
                                break;
                            // Gone and every other unlisted status stop polling at once with Http,
                            // without retrying.
                            case System.Net.HttpStatusCode.Gone:
                            default:
                                _logger.LogWarning("Failed to get Identity scan results.");
                                return new ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>()
                                {
                                    Success = false,
                                    Error = GetScanResultsErrorState.Http
                                };
                        }
                    }
                    // This also runs after the 30th unfinished attempt, before the loop check
                    // fails. The timeout is therefore returned about a second after the last
                    // reply.
                    await Task.Delay(TimeSpan.FromSeconds(1));
                }
                // Reached only when all 30 attempts answered 204.
                _logger.LogWarning("Failed to get Identity scan results, timeout after 30 seconds");
                return new ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>()
                {
                    Success = false,
                    Error = GetScanResultsErrorState.Timeout
                };
            }
            catch (Exception ex)
            {
                // A network error or a URL that fails to parse ends polling immediately as Http.
                // No further attempts are made, even for a transient fault.
                _logger.LogWarning(ex, "Failed to get Identity scan results.");
                return new ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>()
                {
                    Success = false,
                    Error = GetScanResultsErrorState.Http
                };
            }
        }

        /// <summary>
        /// We need to poll for light scan results after a successful light scan order.
        /// </summary>
        /// <param name="requestId"></param>
        private async Task<ApiResponse<IdentityGetLightScanResultsResponse, GetLightScanResultsErrorState>> StartPollingForLightScanResults(string requestId)
        {
            // Uses the same 30-attempt, one-second loop as StartPollingForScanResults, but sends
            // no Authorization header: only the request id in the URL identifies the scan.
            try
            {
                int timer = 0;
                while (timer++ < 30)
                {
                    using (var request = new HttpRequestMessage
                    {
                        RequestUri = new Uri(_environmentService.CyrusIdentityLightScanUrl + "/" + requestId),
                        Method = HttpMethod.Get
                    })
                    using (var response = await _httpClient.SendAsync(request))
                    {
                        var content = await response.Content.ReadAsStringAsync();

                        switch (response.StatusCode)
                        {
                            // Only exactly 200 ends the loop with results. The body is parsed
                            // straight into the light-scan results type and wrapped in a new
                            // response object.
                            case System.Net.HttpStatusCode.OK:
                                try
                                {
                                    var lightScanResults = System.Text.Json.JsonSerializer.Deserialize<IdentityLightScanResults>(content);
                                    return new ApiResponse<IdentityGetLightScanResultsResponse, GetLightScanResultsErrorState>()
                                    {
                                        Response = new IdentityGetLightScanResultsResponse()
                                        {
                                            IdentityLightScanResultsDto = lightScanResults
                                        },
                                        Success = true
                                    };
                                }
                                catch (Exception ex)
                                {
                                    // A deserialization failure maps to Unexpected, matching how
                                    // GetLightScanResults treats its own parse failures.
                                    _logger.LogWarning(ex, "Failed to deserialize json data containing Identity light scan results response.");
                                    return new ApiResponse<IdentityGetLightScanResultsResponse, GetLightScanResultsErrorState>()
                                    {
                                        Success = false,
                                        Error = GetLightScanResultsErrorState.Unexpected
                                    };
                                }
                            case System.Net.HttpStatusCode.NoContent:
                                // In progress, do nothing
                                break;
                            // Unlike the full-scan poll, there is no separate Gone case. Every
                            // status other than 200 and 204 stops polling with Http, and its value
                            // is logged.
                            default:
                                _logger.LogWarning($"Failed to get Identity light scan results. Status code {response.StatusCode}");
                                return new ApiResponse<IdentityGetLightScanResultsResponse, GetLightScanResultsErrorState>()
                                {
                                    Success = false,
                                    Error = GetLightScanResultsErrorState.Http
                                };
                        }
                    }
                    // Pauses one second only after a 204, since every other status has already
                    // returned from inside the switch.
                    await Task.Delay(TimeSpan.FromSeconds(1));
                }
                // Reached only when all 30 attempts answered 204. The caller receives Timeout,
                // distinct from the Http used for failed requests.
                _logger.LogWarning("Failed to get Identity light scan results, timeout after 30 seconds");
                return new ApiResponse<IdentityGetLightScanResultsResponse, GetLightScanResultsErrorState>()
                {
                    Success = false,
                    Error = GetLightScanResultsErrorState.Timeout
                };
            }
            catch (Exception ex)
            {
                // Network errors and URI failures during polling end at once as Http, with no
                // further attempts.
                _logger.LogWarning(ex, "Failed to get Identity light scan results.");
                return new ApiResponse<IdentityGetLightScanResultsResponse, GetLightScanResultsErrorState>()
                {
                    Success = false,
                    Error = GetLightScanResultsErrorState.Http
                };
            }
        }
    }
}
