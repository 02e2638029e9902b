/*
 * Turns ScamGuard failures into one ScamGuardErrorInfo shape that tells the caller the error
 * category, whether to retry, how long to wait and what text to show. Transport failures go
 * through AnalyzeHttpError, which works everything out from the HTTP status code alone. Parsed
 * error bodies go through AnalyzeApiError, which looks the machine code up in the static
 * s_errorCodeMap table and falls back to generic settings for empty or unlisted codes. Both paths
 * get display text from TranslationService, using keys of the form "SGError.<code>".
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using PelvaZo.Services;
using PelvaZo.Services.Dto.ScamGuard;

namespace PelvaZo.Data.Services.ScamGuard;

/// <summary>
/// Detailed error information with recommended actions
/// </summary>
public class ScamGuardErrorInfo
{
    /// <summary>
    /// Holds the machine code from the table or the API. AnalyzeApiError puts in "unknown_error"
    /// when the incoming code is null or empty, and AnalyzeHttpError leaves it null.
    /// </summary>
    public string? Code { get; set; }
    public string? Message { get; set; }
    public ScamGuardErrorCategory Category { get; set; }
    public ScamGuardErrorAction RecommendedAction { get; set; }
    public bool IsRetryable { get; set; }
    /// <summary>
    /// Null when no wait is set. AnalyzeApiError leaves it null for every mapped code except
    /// rate_limited (two minutes) and internal_error (one second), while AnalyzeHttpError always
    /// fills it, even for non-retryable statuses.
    /// </summary>
    public TimeSpan? RetryDelay { get; set; }
    public string? UserFriendlyMessage { get; set; }
    /// <summary>
    /// Becomes true only through the rate_limited entry of the code table. The HTTP path never sets
    /// it, not even for status 429.
    /// </summary>
    public bool IsRateLimited { get; set; }
    /// <summary>
    /// Null for every AnalyzeHttpError result, and when AnalyzeApiError receives a null error.
    /// </summary>
    public ResponseError? OriginalError { get; set; }
}

/// <summary>
/// Service for classifying ScamGuard API errors and determining recovery actions.
/// </summary>
public static class ScamGuardErrorClassifier
{
    /// <summary>
    /// Builds display text in three tiers: the translation of the error's code, then the raw API
    /// message, then the generic unknown_error translation.
    /// </summary>
    private static string GetUserFriendlyMessage(ResponseError? error)
    {
        if (error == null)
        {
            return TranslationService.GetValue("SGError.unknown_error");
        }

        // For example, code "rate_limited" becomes the lookup key "SGError.rate_limited".
        var userMessage = TranslationService.GetValue($"SGError.{error.Code}");

        // Fall back to the raw message when no translation exists
        if (userMessage == "STRING-NOT-ADDED")
        {
            // "STRING-NOT-ADDED" is the value treated as a missing translation. An empty raw
            // message would leave nothing to show, so the generic text is used instead.
            return string.IsNullOrEmpty(error.Message) ? TranslationService.GetValue("SGError.unknown_error") : error.Message;
        }

        // Check if template requires special parameters
        if (error.Code == "file_context_length_exceeded")
        {
            // Try to extract filename from error details dictionary
            if (error.Details != null &&
                error.Details.TryGetValue("filename", out object? filenameObj) &&
                filenameObj != null)
            {
                // The details value is an untyped object, so ToString turns whatever was
                // deserialized into text. If that text is empty, formatting is skipped and the
                // unfilled template is returned.
                var filename = filenameObj.ToString();
                if (!string.IsNullOrEmpty(filename))
                {
                    try
                    {
                        // The template is expected to hold a {0} placeholder for the file name. A
                        // template without placeholders comes back unchanged, while malformed
                        // braces or a higher index such as {1} raise FormatException.
                        return string.Format(userMessage, filename);
                    }
                    catch (FormatException)
                    {
                        // A template that cannot be formatted falls back to the raw message, the
                        // same way a missing translation does.
                        return string.IsNullOrEmpty(error.Message)
                            ? TranslationService.GetValue("SGError.unknown_error")
                            : error.Message;
                    }
                }
            }
        }

        // For other codes or if parameters not available, return template as-is
        return userMessage;
    }

    /// <summary>
    /// Analyze an HTTP response to determine error type and recovery action
    /// </summary>
    public static ScamGuardErrorInfo AnalyzeHttpError(HttpResponseMessage response, string? correlationId = null)
    {
        // Statuses 500 through 504 map to ServerError, and 400, 401, 403, 404 and 429 map to
        // ClientError. Every other status, such as 408, 505 or a 2xx, becomes NetworkError, and
        // only that category gets the network_error text.
        var category = GetCategoryFromStatusCode(response.StatusCode);
        var message = category == ScamGuardErrorCategory.NetworkError
            ? TranslationService.GetValue("SGError.network_error")
            : TranslationService.GetValue("SGError.unknown_error");

        // Only 500, 502, 503, 504 and 429 are retryable and get RetryWithBackoff; everything else,
        // 501 included, gets Fail. For example, 503 gives ServerError, retryable, a two-second
        // delay and the unknown_error text, while 404 gives ClientError and Fail with the
        // one-second default delay still filled in. Code, Message and OriginalError stay null on
        // this path.
        return new ScamGuardErrorInfo
        {
            Category = category,
            IsRetryable = IsRetryableStatusCode(response.StatusCode),
            RecommendedAction = IsRetryableStatusCode(response.StatusCode) ? ScamGuardErrorAction.RetryWithBackoff : ScamGuardErrorAction.Fail,
            RetryDelay = GetRetryDelay(response.StatusCode),
            UserFriendlyMessage = message
        };
    }

    /// <summary>
    /// Analyze a parsed error response to determine error type and recovery action.
    /// </summary>
    public static ScamGuardErrorInfo AnalyzeApiError(ResponseError? error)
    {
        // Handle null or empty error responses
        if (error == null || string.IsNullOrEmpty(error.Code))
        {
            // A missing code cannot be looked up, so the error is treated as a non-retryable
            // server error. The raw message is still kept when the error object exists.
            return new ScamGuardErrorInfo
            {
                Code = "unknown_error",
                Message = error?.Message,
                Category = ScamGuardErrorCategory.ServerError,
                RecommendedAction = ScamGuardErrorAction.Fail,
                IsRetryable = false,
                UserFriendlyMessage = GetUserFriendlyMessage(error)!,
                OriginalError = error
            };
        }

        // Look up error code in our mapping
        if (s_errorCodeMap.TryGetValue(error.Code, out ScamGuardErrorInfo? mapping))
        {
            // A fresh object is built instead of returning the table entry. The entries are shared
            // static instances with public setters, so writing Message or OriginalError onto them
            // would carry over into later calls. The lookup uses the dictionary's default,
            // case-sensitive string comparison. For example, "rate_limited" yields ClientError,
            // RetryWithBackoff, retryable, a two-minute delay and IsRateLimited. Codes not in the
            // table fall through to a non-retryable ClientError that keeps the incoming code.
            return new ScamGuardErrorInfo
            {
                Code = mapping.Code,
                Message = error.Message,
                Category = mapping.Category,
                RecommendedAction = mapping.RecommendedAction,
                IsRetryable = mapping.IsRetryable,
                RetryDelay = mapping.RetryDelay,
                IsRateLimited = mapping.IsRateLimited,
                UserFriendlyMessage = GetUserFriendlyMessage(error)!,
                OriginalError = error
            };
        }

        // Unknown error code - treat as client error by default
        return new ScamGuardErrorInfo
        {
            Code = error.Code,
            Message = error.Message,
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.Fail,
            IsRetryable = false,
            UserFriendlyMessage = GetUserFriendlyMessage(error)!,
            OriginalError = error
        };
    }

    /// <summary>
    /// Determines the error category based on HTTP status code
    /// </summary>
    private static ScamGuardErrorCategory GetCategoryFromStatusCode(HttpStatusCode statusCode) => statusCode switch
    {
        >= HttpStatusCode.InternalServerError and <= HttpStatusCode.GatewayTimeout => ScamGuardErrorCategory.ServerError,
        HttpStatusCode.BadRequest or
        HttpStatusCode.Unauthorized or
        HttpStatusCode.Forbidden or
        HttpStatusCode.NotFound or
        HttpStatusCode.TooManyRequests => ScamGuardErrorCategory.ClientError,
        _ => ScamGuardErrorCategory.NetworkError
    };

    /// <summary>
    /// Determines if an HTTP status code indicates a transient error that might succeed on retry
    /// </summary>
    private static bool IsRetryableStatusCode(HttpStatusCode statusCode) => statusCode switch
    {
        HttpStatusCode.InternalServerError => true, // 500
        HttpStatusCode.BadGateway => true, // 502
        HttpStatusCode.ServiceUnavailable => true, // 503
        HttpStatusCode.GatewayTimeout => true, // 504
        HttpStatusCode.TooManyRequests => true, // 429
        _ => false
    };

    /// <summary>
    /// Determines recommended retry delay based on error type
    /// </summary>
    private static TimeSpan GetRetryDelay(HttpStatusCode statusCode)
    {
        // The delay only matters for retryable statuses: 429 waits two minutes, 503 two seconds
        // and 504 five seconds. 500 and 502 fall to the one-second default, which is also returned
        // for non-retryable codes.
        return statusCode switch
        {
            HttpStatusCode.TooManyRequests => TimeSpan.FromMinutes(2), // Rate limiting - wait longer
            HttpStatusCode.ServiceUnavailable => TimeSpan.FromSeconds(2), // Service overload - moderate wait
            HttpStatusCode.GatewayTimeout => TimeSpan.FromSeconds(5), // Timeout - longer wait
            _ => TimeSpan.FromSeconds(1) // Default - quick retry
        };
    }

    /// <summary>
    /// Maps ScamGuard machine error codes to their recovery actions and metadata
    /// </summary>
    private static readonly IReadOnlyDictionary<string, ScamGuardErrorInfo> s_errorCodeMap = new Dictionary<string, ScamGuardErrorInfo>
    {
        // Client Errors
        ["invalid_request"] = new()
        {
            Code = "invalid_request",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.Fail,
            IsRetryable = false
        },

        ["response_not_found"] = new()
        {
            Code = "response_not_found",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.ResendFullHistory,
            IsRetryable = true
        },

        ["rate_limited"] = new()
        {
            Code = "rate_limited",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.RetryWithBackoff,
            IsRetryable = true,
            RetryDelay = TimeSpan.FromMinutes(2),
            IsRateLimited = true
        },

        ["max_image_count_exceeded"] = new()
        {
            Code = "max_image_count_exceeded",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.UserIntervention,
            IsRetryable = false
        },

        ["max_context_length_exceeded"] = new()
        {
            Code = "max_context_length_exceeded",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.UserIntervention,
            IsRetryable = false
        },

        ["file_size_exceeded"] = new()
        {
            Code = "file_size_exceeded",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.UserIntervention,
            IsRetryable = false
        },

        ["file_context_length_exceeded"] = new()
        {
            Code = "file_context_length_exceeded",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.UserIntervention,
            IsRetryable = false
        },

        ["total_image_size_exceeded"] = new()
        {
            Code = "total_image_size_exceeded",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.UserIntervention,
            IsRetryable = false
        },

        ["total_pdf_size_exceeded"] = new()
        {
            Code = "total_pdf_size_exceeded",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.UserIntervention,
            IsRetryable = false
        },

        ["invalid_image_url"] = new()
        {
            Code = "invalid_image_url",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.UserIntervention,
            IsRetryable = false
        },

        ["invalid_base64_image"] = new()
        {
            Code = "invalid_base64_image",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.UserIntervention,
            IsRetryable = false
        },

        ["invalid_pdf_file"] = new()
        {
            Code = "invalid_pdf_file",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.UserIntervention,
            IsRetryable = false
        },

        ["invalid_pdf_url"] = new()
        {
            Code = "invalid_pdf_url",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.UserIntervention,
            IsRetryable = false
        },

        ["password_protected_pdf"] = new()
        {
            Code = "password_protected_pdf",
            Category = ScamGuardErrorCategory.ClientError,
            RecommendedAction = ScamGuardErrorAction.UserIntervention,
            IsRetryable = false
        },

        // Server Errors
        ["internal_error"] = new()
        {
            Code = "internal_error",
            Category = ScamGuardErrorCategory.ServerError,
            RecommendedAction = ScamGuardErrorAction.RetryWithBackoff,
            IsRetryable = true,
            RetryDelay = TimeSpan.FromSeconds(1)
        }
    };
}
