/*
 * Sends chat requests to the ScamGuard backend and reads the replies as a stream of server-sent
 * events. The three conversation methods build a JSON body and pass it to a retry wrapper, which
 * posts it and parses each event into a StreamingEvent. Each event goes to a
 * ScamGuardResponseBuilder and to the caller's callback until the stream completes, fails or ends.
 * HTTP and API failures become classified ScamGuardApiExceptions, which are then retried or turned
 * into an error ScamGuardResponse. Title and report requests are single POSTs that return null or
 * false on failure, and all calls share one preconfigured HttpClient.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using PelvaZo.Core;
using PelvaZo.Data.Converters;
using PelvaZo.Data.Services.ScamGuard;
using PelvaZo.Services;
using PelvaZo.Services.Converters;
using PelvaZo.Services.Dto.ScamGuard;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Data.Services;

public class ScamGuardApi : IScamGuardApi
{
    private readonly ILogger _logger;
    private readonly IEnvironmentService _environmentService;
    private readonly IBackendHttpClientService _backendHttpClientService;
    private readonly IPoliciesService _policiesService;
    private readonly HttpClient _httpClient;
    /// <summary>
    /// Shared by every serialize and deserialize call in this class: property names are read
    /// case-insensitively, null properties are left out of request bodies, and the two custom
    /// converters handle enum values and BaseOutputItem values.
    /// </summary>
    private readonly JsonSerializerOptions _serializerOptions = new()
    {
        PropertyNameCaseInsensitive = true,
        WriteIndented = false,
        DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
        Converters = { new JsonPropertyNameEnumConverterFactory(), new BaseOutputItemJsonConverter() }
    };

    /// <summary>
    /// Used both as HttpClient.Timeout and as the per-request cancellation timer, so a
    /// non-streaming call or the wait for streaming headers is cut off after 120 seconds.
    /// </summary>
    private const int REQUEST_TIMEOUT_SECONDS = 120;
    /// <summary>
    /// Applies to each single event read in ParseServerSentEventAsync, not to the whole stream, so
    /// a long response keeps going as long as each event arrives within 60 seconds.
    /// </summary>
    private const int SSE_READ_TIMEOUT_SECONDS = 60;

    public ScamGuardApi(
        ILoggerFactory loggerFactory,
        IEnvironmentService environmentService,
        IHttpClientProvider httpClientProvider,
        IBackendHttpClientService backendHttpClientService,
        IPoliciesService policiesService)
    {
        _environmentService = environmentService;
        _backendHttpClientService = backendHttpClientService;
        _policiesService = policiesService;
        _httpClient = httpClientProvider.GetHttpClient();
        _logger = loggerFactory.CreateLogger<ScamGuardApi>();

        // Must run after _httpClient and _backendHttpClientService are assigned, because it writes
        // the timeout and default headers on that client through that service.
        ConfigureHttpClient();
    }

    public async Task<ScamGuardResponse?> StartNewConversationWithContentAsync(string threadId, List<IInputContent> content, Action<StreamingEvent>? onStreamingEvent, CancellationToken cancellationToken)
    {
        // Sends a body with a thread id and the user's content but no previous response id; an
        // empty or null content list leaves Input unset.
        var content1 = CreateNewConversationRequestBody(threadId, content);
        return await HandleStreamingResponseWithErrorHandlingAsync(content1, onStreamingEvent, cancellationToken);
    }

    public async Task<ScamGuardResponse?> ContinueConversationWithContentAsync(string threadId, string previousResponseId, List<IInputContent> content, Action<StreamingEvent>? onStreamingEvent, CancellationToken cancellationToken)
    {
        // PreviousResponseId lets the server link to a cached earlier response, so only the new
        // user content is sent.
        var content1 = CreateContinueConversationWithContentRequestBody(threadId, previousResponseId, content);
        return await HandleStreamingResponseWithErrorHandlingAsync(content1, onStreamingEvent, cancellationToken);
    }

    public async Task<ScamGuardResponse?> ContinueConversationWithHistoryAsync(string threadId, List<IConversationItem> conversationHistory, Action<StreamingEvent>? onStreamingEvent, CancellationToken cancellationToken)
    {
        // Sends the full history as Input with no previous response id, for when the server cannot
        // rely on a cached response.
        var content1 = CreateContinueConversationWithHistoryRequestBody(threadId, conversationHistory);
        return await HandleStreamingResponseWithErrorHandlingAsync(content1, onStreamingEvent, cancellationToken);
    }
    public async Task<string?> GetConversationTitleAsync(string responseId, string threadId, CancellationToken cancellationToken)
    {
        var content = CreateTitleRequestBody(responseId, threadId);

        // The 120-second timer is linked with the caller's token, so either a timeout or the
        // caller's cancellation stops the send and the read.
        using var requestTimeoutCts = new CancellationTokenSource(TimeSpan.FromSeconds(REQUEST_TIMEOUT_SECONDS));
        using var combinedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, requestTimeoutCts.Token);

        try
        {
            var apiUri = new Uri(_environmentService.ScamGuardTitleApiUrl);
            var request = new HttpRequestMessage(HttpMethod.Post, apiUri)
            {
                Content = content
            };

            var response = await _httpClient.SendAsync(request, combinedCts.Token);

            // HandleHttpErrorAsync throws on every path, so a failed status ends up in one of the
            // catch blocks below and the method returns null.
            if (!response.IsSuccessStatusCode)
            {
                await HandleHttpErrorAsync(response);
                return null;
            }
            var responseContent = await response.Content.ReadAsStringAsync(combinedCts.Token);

            var responseData = JsonSerializer.Deserialize<ConversationTitleResponse>(responseContent, _serializerOptions);
            return responseData?.Title;
        }
        catch (ScamGuardApiException ex)
        {
            _logger.Warning(ex, $"ScamGuard API error during title generation: {ex.ErrorInfo.UserFriendlyMessage}");
            return null;
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "ScamGuardApi: Title Generation failed");
            return null;
        }
    }

    /// <summary>
    /// Gives each request at most maxRetries attempts. Timeouts return a network error at once.
    /// Caller cancellation is rethrown. Other HttpRequestExceptions, API errors marked Retry, and
    /// unexpected exceptions are retried after a delay. Every other outcome is returned as a
    /// ScamGuardResponse with Status error rather than thrown.
    /// </summary>
    private async Task<ScamGuardResponse?> HandleStreamingResponseWithErrorHandlingAsync(
       StringContent content,
       Action<StreamingEvent>? onStreamingEvent,
       CancellationToken cancellationToken)
    {
        const int maxRetries = 3;
        var retryCount = 0;

        while (retryCount < maxRetries)
        {
            try
            {
                return await HandleStreamingResponseAsync(content, onStreamingEvent, cancellationToken);
            }
            catch (TaskCanceledException ex) when (ex.InnerException is TimeoutException)
            {
                _logger.Warning("HTTP client timeout");
                return CreateNetworkErrorResponse();
            }
            catch (NetworkTimeoutException ex)
            {
                _logger.Warning(ex, "Network timeout during streaming response");
                return CreateNetworkErrorResponse();
            }
            catch (HttpRequestException ex) when (ex.Message.Contains("timeout", StringComparison.OrdinalIgnoreCase))
            {
                _logger.Warning(ex, "HTTP timeout during streaming response");
                return CreateNetworkErrorResponse();
            }
            catch (HttpRequestException ex)
            {
                _logger.Warning(ex, "");

                // With maxRetries 3, the first two failures wait 2^0 = 1 s and 2^1 = 2 s, and the
                // third failure returns a network error without waiting.
                retryCount++;
                if (retryCount >= maxRetries)
                {
                    return CreateNetworkErrorResponse();
                }
                await Task.Delay(GetExponentialBackoffDelay(retryCount - 1), cancellationToken);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (ScamGuardApiException ex)
            {
                // The classifier's recommended action decides the outcome: only Retry loops again,
                // and every other action returns the error to the caller at once.
                switch (ex.ErrorInfo.RecommendedAction)
                {
                    case ScamGuardErrorAction.Retry:
                        retryCount++;
                        if (retryCount >= maxRetries)
                        {
                            _logger.Warning($"ScamGuard API error: All {maxRetries} retry attempts failed for {ex.ErrorInfo.Code}");
                            return CreateErrorResponse(ex.ErrorInfo);
                        }

                        _logger.Warning(
                            $"ScamGuard API error (attempt {retryCount}/{maxRetries}): {ex.ErrorInfo.Code} - {ex.ErrorInfo.Message}. Retrying...");

                        // A server-supplied delay (set from Retry-After for rate limiting) takes
                        // precedence; otherwise the delay is 1 s after the first failure and 2 s
                        // after the second.
                        await Task.Delay(ex.ErrorInfo.RetryDelay ?? GetExponentialBackoffDelay(retryCount - 1), cancellationToken);
                        break;

                    case ScamGuardErrorAction.Authenticate:
                    case ScamGuardErrorAction.WaitAndContinue:
                    case ScamGuardErrorAction.ModifyRequest:
                    default:
                        return CreateErrorResponse(ex.ErrorInfo);
                }
            }
            catch (Exception ex)
            {
                // The attempt number shown is the one that just failed, counted from 1, because
                // retryCount is incremented only after logging.
                _logger.Warning(ex, $"Unexpected error during streaming response (attempt {retryCount + 1}/{maxRetries})");

                retryCount++;
                if (retryCount >= maxRetries)
                {
                    return CreateExceptionErrorResponse();
                }

                await Task.Delay(GetExponentialBackoffDelay(retryCount - 1), cancellationToken);
            }
        }
        // Reached only if the loop exits without returning, which the catch blocks above do not
        // allow once retryCount hits maxRetries.
        return CreateExceptionErrorResponse();
    }

    /// <summary>
    /// Posts one request and builds a ScamGuardResponse from its event stream. A completed event or
    /// the end of the stream returns the builder's result. A failed event carrying an error throws
    /// a classified ScamGuardApiException for the retry wrapper. Cancellation while streaming
    /// returns whatever has been built so far.
    /// </summary>
    private async Task<ScamGuardResponse?> HandleStreamingResponseAsync(
        StringContent content,
        Action<StreamingEvent>? onStreamingEvent,
        CancellationToken cancellationToken)
    {
        using var requestTimeoutCts = new CancellationTokenSource(TimeSpan.FromSeconds(REQUEST_TIMEOUT_SECONDS));
        using var combinedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, requestTimeoutCts.Token);

        var apiUri = new Uri(_environmentService.ScamGuardResponsesApiUrl);

        var request = new HttpRequestMessage(HttpMethod.Post, apiUri)
        {
            Content = content
        };

        // ResponseHeadersRead returns once the headers arrive, so the body can be read event by
        // event as the server writes it instead of being buffered whole.
        var response = await _httpClient.SendAsync(request,
            HttpCompletionOption.ResponseHeadersRead, combinedCts.Token);

        if (!response.IsSuccessStatusCode)
        {
            // Always throws, so the stream reading below runs only for success status codes.
            await HandleHttpErrorAsync(response);
        }

        // Process the streaming response
        var stream = await response.Content.ReadAsStreamAsync(cancellationToken);

        // Kept only to report how many events were processed in the debug messages below.
        var eventList = new List<StreamingEvent>();

        var responseBuilder = new ScamGuardResponseBuilder();

        try
        {
            // The read loop runs on a thread-pool thread; the ScamGuardApiException thrown inside
            // it comes back through this await to the retry wrapper.
            var finalResponse = await Task.Run(async () =>
            {
                // The reader is disposed when the loop ends, which also releases the response
                // stream.
                using var reader = new StreamReader(stream, Encoding.UTF8, false, 1024);

                await foreach (var streamingEvent in ReadServerSentEventsAsync(reader, cancellationToken))
                {
                    // Check for cancellation before processing each event
                    cancellationToken.ThrowIfCancellationRequested();

                    if (streamingEvent != null)
                    {
                        eventList.Add(streamingEvent);

                        // Process through the unified response builder
                        responseBuilder.ProcessEvent(streamingEvent);

                        // Call the event callback for real-time updates
                        try
                        {
                            // Callback exceptions are logged and swallowed so a UI handler cannot
                            // abort the stream or trigger a retry.
                            onStreamingEvent?.Invoke(streamingEvent);
                        }
                        catch (Exception ex)
                        {
                            _logger.Warning(ex, "Error in streaming event callback");
                        }

                        // Log important events
                        _logger.Debug($"Streaming event: {streamingEvent.Type} (sequence: {streamingEvent.SequenceNumber})");

                        // Handle completion or error events
                        if (streamingEvent.Type == "response.completed")
                        {
                            break;
                        }
                        else if (streamingEvent.Type == "response.failed")
                        {
                            // With an error object, for example code "server_error" and message
                            // "busy", the log reads "server_error: busy".
                            var errorMessage = streamingEvent.Error != null ?
                                $"{streamingEvent.Error.Code}: {streamingEvent.Error.Message}" :
                                "Unknown error";

                            _logger.Warning($"*** ScamGuardApi: Response failed - {errorMessage} ***");

                            if (streamingEvent.Error != null)
                            {
                                var errorInfo = ScamGuardErrorClassifier.AnalyzeApiError(streamingEvent.Error);
                                throw new ScamGuardApiException($"Streaming response failed: {errorMessage}", errorInfo);
                            }
                            // A failed event without an error object just stops reading, and the
                            // partial builder result is returned as if the stream had ended.
                            break;
                        }
                    }
                }

                return responseBuilder.GetFinalResponse();
            }, cancellationToken);

            _logger.Debug($"Streaming completed. Processed {eventList.Count} events.");

            return finalResponse;
        }
        catch (OperationCanceledException)
        {
            // This covers caller cancellation during streaming, so the caller gets a partial
            // ScamGuardResponse instead of an exception.
            _logger.Debug($"Streaming cancelled. Processed {eventList.Count} events. Returning partial response.");
            // Return a partial response with what we've accumulated so far
            return responseBuilder.GetFinalResponse();
        }
    }

    /// <summary>
    /// Turns the raw stream into a sequence of parsed events, one per blank-line-terminated block.
    /// It stops at the end of the stream and skips blocks whose data is empty or fails to parse.
    /// The EnumeratorCancellation attribute lets a token passed through WithCancellation reach this
    /// method.
    /// </summary>
    private async IAsyncEnumerable<StreamingEvent?> ReadServerSentEventsAsync(
        StreamReader reader,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken)
    {
        StreamingEvent? evt = null;
        while (!cancellationToken.IsCancellationRequested)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // Reset per block so a block that fails to parse is not confused with the previous
            // event.
            evt = null;

            var eventData = await ParseServerSentEventAsync(reader, cancellationToken);

            if (eventData == null)
            {
                // End of stream reached
                yield break;
            }

            if (eventData.Data != null)
            {
                evt = ParseServerSentEventData(eventData.EventType, eventData.Data);
            }

            if (evt != null)
            {
                yield return evt;
            }
        }

        // If the loop ended because of cancellation, the enumeration ends with an
        // OperationCanceledException rather than looking like a normal end of stream.
        cancellationToken.ThrowIfCancellationRequested();
    }

    /// <summary>
    /// Reads lines until a blank line and returns one event. "event:" sets the type, each "data:"
    /// line is appended with a newline, and "id:" and "retry:" are kept when they parse as
    /// integers. Null is returned at end of stream. If no line arrives within
    /// SSE_READ_TIMEOUT_SECONDS and the caller has not cancelled, a NetworkTimeoutException is
    /// thrown.
    /// </summary>
    private async Task<ServerSentEvent?> ParseServerSentEventAsync(StreamReader reader, CancellationToken cancellationToken)
    {
        var serverSentEvent = new ServerSentEvent();
        var dataBuilder = new StringBuilder();

        cancellationToken.ThrowIfCancellationRequested();

        // A new 60-second timer is created on every call, so the limit covers all lines of one
        // event rather than the whole response.
        using var readTimeoutCts = new CancellationTokenSource(TimeSpan.FromSeconds(SSE_READ_TIMEOUT_SECONDS));
        using var combinedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, readTimeoutCts.Token);

        try
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                string? line = null;
                // Use ContinueWith to properly observe exceptions from the task
                // This prevents unobserved TaskCanceledException when connection is aborted
                var readLineTask = reader.ReadLineAsync();
                readLineTask.ContinueWith(t =>
                {
                    if (t.IsFaulted && t.Exception != null)
                    {
                        // Exception is observed - connection was likely aborted
                        _logger.Info("Observed exception from ReadLineAsync task. Connection was aborted during streaming processing.");
                    }
                }, TaskScheduler.Default);
                // WaitAsync abandons the wait when the timer or the caller's token fires; the read
                // itself keeps running, which is why the continuation above observes its
                // exception.
                line = await readLineTask.WaitAsync(combinedCts.Token);

                if (line == null)
                {
                    // End of stream
                    return null;
                }

                if (line == string.Empty)
                {
                    // Empty line indicates end of event
                    serverSentEvent.Data = dataBuilder.ToString().TrimEnd('\n', '\r');
                    return serverSentEvent;
                }

                var colonIndex = line.IndexOf(':');
                // Lines without a colon are ignored; a comment line such as ": keep-alive" has its
                // colon at index 0, so the empty field name matches no case and it is ignored as
                // well.
                if (colonIndex == -1)
                {
                    continue; // Invalid line format
                }

                var fieldName = line.Substring(0, colonIndex);
                // Only leading whitespace is removed, so "data: {...}" and "data:{...}" give the
                // same value.
                var fieldValue = line.Substring(colonIndex + 1).TrimStart();

                // Field names are matched case-insensitively, and unknown fields are dropped.
                switch (fieldName.ToLowerInvariant())
                {
                    case "event":
                        serverSentEvent.EventType = fieldValue;
                        break;
                    case "data":
                        dataBuilder.AppendLine(fieldValue);
                        break;
                    case "id":
                        if (int.TryParse(fieldValue, out var id))
                        {
                            serverSentEvent.Id = id;
                        }
                        break;
                    case "retry":
                        if (int.TryParse(fieldValue, out var retry))
                        {
                            serverSentEvent.Retry = retry;
                        }
                        break;
                }
            }
        }
        catch (OperationCanceledException) when (readTimeoutCts.Token.IsCancellationRequested && !cancellationToken.IsCancellationRequested)
        {
            // Timeout occurred, not user cancellation
            throw new NetworkTimeoutException("Network read timeout occurred while parsing server-sent event");
        }

        return null; // Stream ended without complete event
    }

    /// <summary>
    /// Always ends by throwing a ScamGuardApiException. If the body holds a JSON error object, it
    /// is classified from that object and, for a rate-limited 429, gets a Retry-After delay.
    /// Otherwise, when the body is empty, has no error, or is not valid JSON, it falls back to
    /// classifying the status code and correlation id.
    /// </summary>
    private async Task HandleHttpErrorAsync(HttpResponseMessage response)
    {
        var correlationId = GetCorrelationId(response);
        _logger.Warning($"HTTP Error {(int)response.StatusCode} {response.StatusCode}. Correlation ID: {correlationId ?? "N/A"}");

        // Try to parse error response body
        try
        {
            var responseContent = await response.Content.ReadAsStringAsync();
            if (!string.IsNullOrEmpty(responseContent))
            {
                var errorResponse = JsonSerializer.Deserialize<ScamGuardErrorResponse>(responseContent, _serializerOptions);
                if (errorResponse?.Error != null)
                {
                    var errorInfo = ScamGuardErrorClassifier.AnalyzeApiError(errorResponse.Error);

                    if (errorInfo.IsRateLimited && response.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        errorInfo.RetryDelay = GetRetryAfterDelay(response);
                    }

                    // This exception is not a JsonException, so it escapes the catch below and
                    // skips the fallback.
                    throw new ScamGuardApiException($"API Error: {errorResponse.Error.Message}", errorInfo);
                }
            }
        }
        catch (JsonException ex)
        {
            _logger.Warning(ex, "Failed to parse error response JSON");
        }

        var fallbackErrorInfo = ScamGuardErrorClassifier.AnalyzeHttpError(response, correlationId);
        throw new ScamGuardApiException($"HTTP {(int)response.StatusCode}: {response.ReasonPhrase}", fallbackErrorInfo);
    }

    /// <summary>
    /// Only the integer-seconds form of Retry-After is used: "30" gives 30 seconds. A missing
    /// header, or any value that does not parse as an integer, such as an HTTP date, gives a fixed
    /// 2 minutes.
    /// </summary>
    private TimeSpan GetRetryAfterDelay(HttpResponseMessage response)
    {
        if (response.Headers.TryGetValues("Retry-After", out var values))
        {
            var retryAfterValue = values.FirstOrDefault();
            if (!string.IsNullOrEmpty(retryAfterValue) && int.TryParse(retryAfterValue, out var seconds))
            {
                return TimeSpan.FromSeconds(seconds);
            }
        }

        return TimeSpan.FromMinutes(2);
    }

    private string? GetCorrelationId(HttpResponseMessage response)
    {
        // When the header is missing, values comes back null, so the null-conditional access
        // returns null and the log shows "N/A".
        response.Headers.TryGetValues("X-Correlation-Id", out var values);
        return values?.FirstOrDefault();
    }

    /// <summary>
    /// Turns one event's data into a StreamingEvent. The eight scan and report tool event names go
    /// through ParseToolEvent; any other name is deserialized directly. If the JSON has no type,
    /// the SSE event name is used. Whitespace-only data or invalid JSON gives null, and the reader
    /// then skips the event.
    /// </summary>
    private StreamingEvent? ParseServerSentEventData(string eventType, string eventDataJson)
    {
        try
        {
            var trimmedData = eventDataJson.Trim();
            if (string.IsNullOrEmpty(trimmedData))
            {
                return null;
            }

            var parsedEvent = eventType switch
            {
                "response.scan_url_tool.in_progress" or
                "response.scan_phone_tool.completed" or
                "response.scan_email_tool.completed" or
                "response.scan_url_tool.completed" or
                "response.scan_phone_tool.in_progress" or
                "response.scan_email_tool.in_progress" or
                "response.report_indicator_tool.in_progress" or
                "response.report_indicator_tool.completed" =>
                    ParseToolEvent(eventType, trimmedData),

                _ => JsonSerializer.Deserialize<StreamingEvent>(trimmedData, _serializerOptions)
            };

            if (parsedEvent != null && string.IsNullOrEmpty(parsedEvent.Type))
            {
                parsedEvent.Type = eventType;
            }
            return parsedEvent;
        }
        catch (JsonException ex)
        {
            _logger.Warning(ex, $"Failed to parse streaming event data. Type: {eventType}, Data: {eventDataJson}");
            return null;
        }
    }

    /// <summary>
    /// Deserializes the common event fields, forces Type to the SSE event name, and, when the event
    /// has an item, wraps the typed tool output in a one-element Response.Output so the builder can
    /// handle it like any other output. Any exception yields null, so a bad tool event is skipped
    /// rather than failing the stream.
    /// </summary>
    private StreamingEvent? ParseToolEvent(string eventType, string jsonData)
    {
        try
        {
            var baseEvent = JsonSerializer.Deserialize<StreamingEvent>(jsonData, _serializerOptions);
            if (baseEvent == null)
                return null;
            baseEvent.Type = eventType;

            if (baseEvent.Item != null)
            {
                var toolOutput = DeserializeToolOutput(eventType, baseEvent.Item);
                if (toolOutput != null)
                {
                    baseEvent.Response = new ScamGuardResponse
                    {
                        Output = [toolOutput]
                    };
                }
            }
            return baseEvent;
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, $"Failed to parse tool event. Type: {eventType}");
            return null;
        }
    }

    private BaseOutputItem? DeserializeToolOutput(string eventType, JsonElement? itemElement)
    {
        if (itemElement == null)
            return null;

        // Both the in_progress and completed events of a tool map to the same output type, for
        // example either scan_url_tool event gives a ScanURLToolOutput; unknown names give null,
        // so no Response is attached.
        return eventType switch
        {
            "response.scan_url_tool.in_progress" or
            "response.scan_url_tool.completed" =>
                JsonSerializer.Deserialize<ScanURLToolOutput>(itemElement.Value, _serializerOptions),

            "response.scan_phone_tool.completed" or
            "response.scan_phone_tool.in_progress" =>
                JsonSerializer.Deserialize<ScanPhoneToolOutput>(itemElement.Value, _serializerOptions),

            "response.scan_email_tool.completed" or
            "response.scan_email_tool.in_progress" =>
                JsonSerializer.Deserialize<ScanEmailToolOutput>(itemElement.Value, _serializerOptions),

            "response.report_indicator_tool.in_progress" or
            "response.report_indicator_tool.completed" =>
                JsonSerializer.Deserialize<ReportIndicatorToolOutput>(itemElement.Value, _serializerOptions),

            _ => null
        };
    }

    /// <summary>
    /// Returns true only for a success status whose body deserializes to Status Submitted. Any
    /// other status, any other reported status, a timeout, or an exception gives false;
    /// cancellation is caught here as well.
    /// </summary>
    public async Task<bool> SendReportConfirmationAsync(string indicatorType, string indicatorValue, string threadId, CancellationToken cancellationToken)
    {
        var content = CreateReportConfirmationRequestBody(indicatorType, indicatorValue, threadId);

        using var requestTimeoutCts = new CancellationTokenSource(TimeSpan.FromSeconds(REQUEST_TIMEOUT_SECONDS));
        using var combinedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, requestTimeoutCts.Token);

        try
        {
            var apiUri = new Uri(_environmentService.ScamGuardReportApiUrl);
            var request = new HttpRequestMessage(HttpMethod.Post, apiUri)
            {
                Content = content
            };

            var response = await _httpClient.SendAsync(request, combinedCts.Token);

            if (!response.IsSuccessStatusCode)
            {
                return false;
            }
            var responseContent = await response.Content.ReadAsStringAsync(combinedCts.Token);
            var responseData = JsonSerializer.Deserialize<ReportResult>(responseContent, _serializerOptions);

            if (responseData?.Status == ReportIndicatorStatus.Submitted)
            {
                return true;
            }
            return false;
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "ScamGuardApi: Sending indicator report confirmation failed");
            return false;
        }
    }

    private StringContent CreateTitleRequestBody(string responseId, string threadId)
    {
        var requestBody = new ConversationTitleRequestBody
        {
            ResponseId = responseId,
            ThreadId = threadId
        };

        var json = JsonSerializer.Serialize(requestBody, _serializerOptions);
        return new StringContent(json, Encoding.UTF8, "application/json");
    }

    private StringContent CreateNewConversationRequestBody(string threadId, List<IInputContent> content)
    {
        var requestBody = CreateBaseRequestBody();
        requestBody.ThreadId = threadId;
        // The null-conditional check treats a null list like an empty one, so no input message is
        // added in either case.
        if (content?.Count > 0)
        {
            requestBody.Input = new List<object>
            {
                new InputMessageItem
                {
                    // All supplied content items go into a single user-role message.
                    Role = Role.user,
                    Content = content.Cast<object>().ToList()
                }
            };
        }
        var json = JsonSerializer.Serialize(requestBody, _serializerOptions);
        _logger.Debug($"New conversation with content: {json}");
        return new StringContent(json, Encoding.UTF8, "application/json");
    }
    private StringContent CreateContinueConversationWithContentRequestBody(
        string threadId,
        string previousResponseId,
        List<IInputContent> content)
    {
        var requestBody = CreateBaseRequestBody();
        requestBody.ThreadId = threadId;
        requestBody.PreviousResponseId = previousResponseId;
        if (content?.Count > 0)
        {
            requestBody.Input = new List<object>
            {
                new InputMessageItem
                {
                    Role = Role.user,
                    Content = content.Cast<object>().ToList()
                }
            };
        }
        var json = JsonSerializer.Serialize(requestBody, _serializerOptions);
        _logger.Debug($"Continue conversation with cached response (previousResponseId: {previousResponseId}): {json}");
        return new StringContent(json, Encoding.UTF8, "application/json");
    }

    private StringContent CreateContinueConversationWithHistoryRequestBody(
        string threadId,
        List<IConversationItem> conversationHistory)
    {
        var requestBody = CreateBaseRequestBody();
        requestBody.ThreadId = threadId;
        // Set to null explicitly so that, with nulls omitted from the JSON, the server gets no
        // previous response id and relies only on the full history in Input.
        requestBody.PreviousResponseId = null;
        requestBody.Input = conversationHistory.Cast<object>().ToList();
        var json = JsonSerializer.Serialize(requestBody, _serializerOptions);
        _logger.Debug($"Continue conversation with full history: {json}");
        return new StringContent(json, Encoding.UTF8, "application/json");
    }

    /// <summary>
    /// Builds the fields shared by every conversation request: the four capabilities the client
    /// supports, streaming turned on to match the text/event-stream Accept header, and the device
    /// time zone and display language. Each call creates a new body, so callers can set the thread,
    /// previous response and input fields without affecting other requests.
    /// </summary>
    private ScamGuardRequestBody CreateBaseRequestBody()
    {
        return new ScamGuardRequestBody
        {
            Capabilities =
            [
                new Capability
                {
                    Type = CapabilityType.scan_url
                },
                new Capability
                {
                    Type = CapabilityType.scan_phone_number
                },
                new Capability
                {
                    Type = CapabilityType.scan_email
                },
                new Capability
                {
                    Type = CapabilityType.report_indicator,
                    AutoConfirm = false,
                    SupportedIndicatorTypes =
                    [
                        IndicatorType.url,
                        IndicatorType.phone_number,
                        IndicatorType.email
                    ]
                }],
            Stream = true,
            Metadata = new RequestMetadata
            {
                ClientTimezone = TimeZoneInfo.Local.Id,
                PreferredLanguages = [_policiesService.DisplayLanguage],
            }
        };
    }

    private StringContent CreateReportConfirmationRequestBody(string indicatorType, string indicatorValue, string threadId)
    {
        var requestBody = new ReportConfirmationRequestBody
        {
            IndicatorType = indicatorType,
            IndicatorValue = indicatorValue,
            ThreadId = threadId
        };

        var json = JsonSerializer.Serialize(requestBody, _serializerOptions);
        return new StringContent(json, Encoding.UTF8, "application/json");
    }

    /// <summary>
    /// The server's original error is preferred; without one, an error is built from the classified
    /// code and its user-friendly message. Output is an empty list rather than null in every error
    /// response here.
    /// </summary>
    private ScamGuardResponse CreateErrorResponse(ScamGuardErrorInfo errorInfo)
    {
        return new ScamGuardResponse
        {
            Status = ResponseStatus.error,
            Error = errorInfo.OriginalError ?? new ResponseError
            {
                Code = errorInfo.Code,
                Message = errorInfo.UserFriendlyMessage
            },
            Output = []
        };
    }

    private ScamGuardResponse CreateNetworkErrorResponse()
    {
        return new ScamGuardResponse
        {
            Status = ResponseStatus.error,
            Error = new ResponseError
            {
                Code = "network_error",
                Message = TranslationService.GetValue("SGError.network_error")
            },
            Output = []
        };
    }

    private ScamGuardResponse CreateExceptionErrorResponse()
    {
        return new ScamGuardResponse
        {
            Status = ResponseStatus.error,
            Error = new ResponseError
            {
                Code = "unknown_error",
                Message = TranslationService.GetValue("SGError.unknown_error")
            },
            Output = []
        };
    }

    /// <summary>
    /// The delay doubles with each attempt: 0 gives 1 s, 1 gives 2 s, 2 gives 4 s.
    /// </summary>
    private TimeSpan GetExponentialBackoffDelay(int attempt)
    {
        return TimeSpan.FromSeconds(Math.Pow(2, attempt));
    }

    /// <summary>
    /// These settings go on the client's default headers, so they apply to every request this
    /// instance sends, including the title and report POSTs.
    /// </summary>
    private void ConfigureHttpClient()
    {
        _httpClient.Timeout = TimeSpan.FromSeconds(REQUEST_TIMEOUT_SECONDS);
        _httpClient.DefaultRequestHeaders.Accept.ParseAdd("text/event-stream");
        _httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
        _backendHttpClientService.SetupUserAgentHeader(_httpClient.DefaultRequestHeaders);
        _backendHttpClientService.SetupDeviceAuthorizationHeader(_httpClient.DefaultRequestHeaders);
    }
}
