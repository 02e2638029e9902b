using System;
using System.Linq;
using PelvaZo.Core;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Draberia.Protection.Interop;
using PelvaZo.Services.Helpers;

namespace PelvaZo.Services.Services
{
    /// <summary>
    /// A service to manage Amplitude client-side feature flags and experiments (Flags &amp; experiments).
    /// </summary>
    public class AmplitudeClientFlagService : IAmplitudeClientFlagService
    {
        private const int ENDPOINT_CHECK_INTERVAL_HOURS = 24;
        private const int EVALUATION_POLL_INTERVAL_MINUTES = 1;

        private readonly IAmplitudeClientFlagApi _amplitudeClientFlagApi;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ILicenseService _licenseService;
        private readonly ILogger<AmplitudeClientFlagService> _logger;
        private readonly ICymeTro _cymeTro;
        private readonly IDateTimeService _dateTimeService;
        private readonly IValreTec _valreTec;
        private readonly IAmplitudeUserPropertiesService _amplitudeUserPropertiesService;
        private readonly ITelemetryService _telemetryService;
        private readonly ITimerService _timerService;

        /// <summary>
        /// The client flags currently in effect: the last successful evaluation response, or the cached server data
        /// when the last request failed. Keyed by flag key. Empty when no client flag data is available.
        /// </summary>
        private Dictionary<string, AmplitudeClientFlag> _clientFlags = new Dictionary<string, AmplitudeClientFlag>();

        /// <summary>
        /// Exposures already reported this session (variant seen per flag key), so that a client only reports an
        /// exposure the first time the variant is observed for the current enrolment.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _exposuresSent = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Guards a single evaluation at a time: a periodic poll, a license change and a consent change must not
        /// race each other and read/write the client flag settings concurrently.
        /// </summary>
        private readonly SemaphoreSlim _evaluationLock = new SemaphoreSlim(1, 1);

        private CancellationTokenSource? _evaluationTokenSource;
        private readonly object _evaluationContextLock = new object();
        private (_LicenseStateEnum licenseStatePremium, _LicenseStateEnum licenseStatePrivacy, bool isAuthorized) _lastEvaluatedContext;
        private IDisposable? _evaluationTimer;
        private bool _wasIdleLastCheck;

        /// <inheritdoc/>
        public event System.Action? ActiveFlagsChanged;
        
        internal IReadOnlyDictionary<string, AmplitudeClientFlag> ClientFlags => _clientFlags;

        /// <summary>
        /// Triggers an immediate re-evaluation of client flags. Fires the <see cref="ActiveFlagsChanged"/> event when the flags changed.
        /// Used by tests to force a deterministic evaluation.
        /// </summary>
        /// <returns>True if the evaluation succeeded; false otherwise (e.g., the request failed, but will fallback to cached flags if available).</returns>
        internal Task<bool> ExecuteAsync() => EvaluateAsync(bypassSchedule: false, CurrentEvaluationToken);

        public AmplitudeClientFlagService(
            IAmplitudeClientFlagApi amplitudeClientFlagApi,
            IAmplitudeService amplitudeService,
            ILicenseService licenseService,
            ILoggerFactory loggerFactory,
            ICymeTro cymeTro,
            IDateTimeService dateTimeService,
            IValreTec valreTec,
            IUnsubscriptionService unsubscriptionService,
            IAmplitudeUserPropertiesService amplitudeUserPropertiesService,
            ITelemetryService telemetryService,
            ITimerService timerService)
        {
            _amplitudeClientFlagApi = amplitudeClientFlagApi;
            _amplitudeService = amplitudeService;
            _licenseService = licenseService;
            _logger = loggerFactory.CreateLogger<AmplitudeClientFlagService>();
            _cymeTro = cymeTro;
            _dateTimeService = dateTimeService;
            _valreTec = valreTec;
            _amplitudeUserPropertiesService = amplitudeUserPropertiesService;
            _telemetryService = telemetryService;
            _timerService = timerService;

            unsubscriptionService.RegisterForUnsubscription(nameof(AmplitudeClientFlagService), UnsubscribeViewModels);
        }

        /// <inheritdoc/>
        public void Configure()
        {
            // Start or discard the evaluation loop based on the user's telemetry consent, which can change at runtime.
            _telemetryService.AllowDataCollectionChanged += OnAllowDataCollectionChanged;

            if (_telemetryService.AllowDataCollection)
            {
                // With telemetry disallowed the service is paused: cached client flags (if any) are ignored and
                // the variant falls back to the control, the same as the server does for a non-consenting device.
                LoadClientFlags(_cymeTro.GetModel<AmplitudeClientFlagSettings>());
                StartEvaluating();
            }

            _logger.Info("AmplitudeClientFlagService configured.");
        }

        /// <inheritdoc/>
        public bool TryGetClientFlag(string flagKey, out AmplitudeClientFlag flag) => _clientFlags.TryGetValue(flagKey, out flag!);

        /// <inheritdoc/>
        public void TrackExposure(string flagKey)
        {
            if (!_clientFlags.TryGetValue(flagKey, out var flag))
            {
                return;
            }

            // An exposure is reported once per flag and variant; if the variant served for a flag
            // changes, the next call reports again and remembers the new variant.
            if (_exposuresSent.TryGetValue(flagKey, out var lastVariantSent) && lastVariantSent == flag.Variant)
            {
                return;
            }

            // Recorded before the event is added, so a second call for the same variant returns
            // early instead of reporting twice.
            _exposuresSent[flagKey] = flag.Variant;
            _amplitudeService.AddEvent("$exposure", new AmplitudeEventProperties
            {
                FlagKey = flag.Key,
                Variant = flag.Variant
            });
        }

        /// <summary>
        /// Fetches the latest client flags from the Amplitude evaluation endpoint and turns them into <see cref="AmplitudeClientFlag"/> objects.
        /// Falls back to the cached server data from the settings file when the request fails or nothing is fetchable.
        /// </summary>
        /// <param name="bypassSchedule">True when the cached flags should be ignored due to the next endpoint check due time.</param>
        /// <param name="cancellationToken">Cancelled when the evaluation context or the consent change mid-flight, so a superseded evaluation cannot apply stale flags and settings.</param>
        /// <returns>
        /// True if the flags were sourced and can be used; false when the evaluation endpoint is not reachable and no cached flags are available.
        /// </returns>
        private async Task<bool> EvaluateAsync(bool bypassSchedule, CancellationToken cancellationToken)
        {
            // Checked before anything else so that with consent off no request is made and no
            // cached flags are loaded, even when a queued task runs after consent was withdrawn.
            if (!_telemetryService.AllowDataCollection || cancellationToken.IsCancellationRequested)
            {
                return false;
            }

            // A forced evaluation (consent turned on, context changed) runs even while the system
            // is idle; only the periodic pass and ExecuteAsync skip it.
            if (!bypassSchedule && IsSystemIdle())
            {
                return false;
            }

            try
            {
                // Waiting with the token lets a stopped or superseded evaluation leave the queue
                // without ever holding the lock; the finally below is only reached once the lock
                // is held, so every Release matches a successful wait.
                await _evaluationLock.WaitAsync(cancellationToken);
            }
            catch (OperationCanceledException)
            {
                _logger.Info("AmplitudeClientFlagService: evaluation was cancelled while queued behind the previous one.");
                return false;
            }

            try
            {
                var currentSettings = _cymeTro.GetModel<AmplitudeClientFlagSettings>();
                var useCachedFlags = false;

                // UseCachedFlags wins over everything, including bypassSchedule, so with it set
                // the endpoint is never called.
                if (currentSettings.UseCachedFlags)
                {
                    useCachedFlags = true;
                    _logger.Warning("Using cached Amplitude client flags. Make sure to set `UseCachedFlags` to `false` if you want to get updated server data!");
                }
                else if (!bypassSchedule && _dateTimeService.UtcNow < currentSettings.NextEndpointCheck)
                {
                    // Not time yet for the next endpoint check, so the cached flags stay in effect.
                    useCachedFlags = true;
                    _logger.Debug("Not time yet for the next Amplitude client flag check, using cached flags.");
                }

                if (useCachedFlags)
                {
                    LoadClientFlags(currentSettings);
                    // With a cached source, success only means some flags are in effect; an empty
                    // cache counts as a failure.
                    return _clientFlags.Count > 0;
                }

                var userProperties = _amplitudeUserPropertiesService.PopulateDefaultProperties(new AmplitudeUserProperties());
                var rawJson = await _amplitudeClientFlagApi.GetClientFlagVariantsAsync(
                    deviceId: _licenseService.MachineId,
                    userId: _licenseService.UserId,
                    userProperties: userProperties,
                    flagKeys: null,
                    cancellationToken: cancellationToken);

                // Checked after the await and before any write, so a superseded request can
                // neither update the settings nor replace the flags in effect.
                if (cancellationToken.IsCancellationRequested)
                {
                    // A newer evaluation, a license change or a consent change already owns the flags and the settings.
                    _logger.Info("AmplitudeClientFlagService: evaluation was cancelled mid-flight, dropping the response.");
                    return false;
                }

                // An empty or whitespace body is taken as a failed request; NextEndpointCheck is
                // left alone, so the next periodic pass tries the endpoint again.
                if (string.IsNullOrWhiteSpace(rawJson))
                {
                    // Failed to get fresh client flags from the server, so the cached server data stays in effect.
                    _logger.Warning("Failed to get client flags from the Amplitude evaluation endpoint, using cached flags.");
                    LoadClientFlags(currentSettings);
                    // Returns false even though the cached flags have just been reloaded and may
                    // be in effect.
                    return false;
                }

                // A body that is not valid JSON throws here and ends in the general catch below,
                // leaving the previous flags and settings untouched.
                var freshFlags = ParseResponse(rawJson);

                // The response holds the serving variant for every flag enrolled for this consenting device, in the
                // control variant too. The whole thing is cached so that a failed request keeps serving the last
                // successful response.
                _cymeTro.AddOrUpdate<AmplitudeClientFlagSettings>(s =>
                {
                    // Payloads are stored as raw JSON text and parsed back by ParsePayload, since
                    // a JsonElement cannot be kept in the settings file.
                    s.ClientFlags = freshFlags.ToDictionary(
                        pair => pair.Key,
                        pair => new SettingAmplitudeClientFlag
                        {
                            Value = pair.Value.Variant,
                            Payload = pair.Value.Payload?.GetRawText()
                        });
                    // Only a successful response moves the schedule, so the endpoint is asked at
                    // most once per 24 hours, e.g. a fetch at 10:00 UTC makes cached flags serve
                    // until 10:00 UTC the next day.
                    s.NextEndpointCheck = _dateTimeService.UtcNow.AddHours(ENDPOINT_CHECK_INTERVAL_HOURS);
                });

                // The settings are written before the flags in effect change, so a listener
                // reacting to ActiveFlagsChanged already reads the new cache.
                UpdateActiveFlags(freshFlags);

                _logger.Debug($"Updated the Amplitude client flag settings ({freshFlags.Count} enrolled flag(s)).");
                return true;
            }
            catch (OperationCanceledException)
            {
                _logger.Info("AmplitudeClientFlagService: evaluation was cancelled.");
                return false;
            }
            catch (System.Exception e)
            {
                _logger.Warning(e, $"Caught an exception during Amplitude client flag execution: '{e.Message}'");
                return false;
            }
            finally
            {
                _evaluationLock.Release();
            }
        }

        /// <summary>
        /// Reads <see cref="IValreTec.IsSystemIdle"/>. Logs a transition when idleness changed since the last check.
        /// </summary>
        private bool IsSystemIdle()
        {
            var isIdle = _valreTec.IsSystemIdle;
            // Only transitions are logged, so a long idle period with a one-minute poll does not
            // log every pass.
            if (isIdle != _wasIdleLastCheck)
            {
                if (isIdle)
                {
                    _logger.Info("AmplitudeClientFlagService: System is idle, skipping execution.");
                }
                else
                {
                    _logger.Info("AmplitudeClientFlagService: System is no longer idle, resuming execution.");
                }
            }

            _wasIdleLastCheck = isIdle;
            return isIdle;
        }

        /// <summary>
        /// Starts and stops the evaluation loop whenever the user's telemetry consent changes.
        /// </summary>
        /// <param name="telemetryEnabled">True when the user turned telemetry on, false when it was turned off.</param>
        private void OnAllowDataCollectionChanged(bool telemetryEnabled)
        {
            // Discarding also clears the cached settings and the exposure record, so turning
            // consent back on starts from no flags and reports exposures afresh.
            if (!telemetryEnabled)
            {
                _logger.Info("AmplitudeClientFlagService: data collection was turned off, discarding client flags.");
                StopEvaluating();
                DiscardClientFlags();
                return;
            }

            _logger.Info("AmplitudeClientFlagService: data collection was turned on, re-evaluating client flags.");
            // Bypasses the schedule because DiscardClientFlags reset NextEndpointCheck and the
            // user expects fresh variants right after opting in.
            StartEvaluating(bypassScheduleOnFirstRun: true);
        }

        /// <summary>
        /// Begins with an immediate evaluation, then re-checks periodically. While consent stays on, a periodic pass
        /// costs nothing because of the cached flags and the endpoint check schedule, so this is not the client flag
        /// request schedule, just a cheap local check.
        /// </summary>
        /// <param name="bypassScheduleOnFirstRun">True to evaluate right away, even though the next endpoint check is not due yet.</param>
        private void StartEvaluating(bool bypassScheduleOnFirstRun = false)
        {
            // Taking the context snapshot before subscribing means a change that arrives during
            // start is compared against a value that matches the flags being fetched.
            _lastEvaluatedContext = GetCurrentEvaluationContext();

            _licenseService.LicenseStatePremiumChanged += OnLicenseStateChanged;
            _licenseService.LicenseStatePrivacyChanged += OnLicenseStateChanged;
            _licenseService.IsAuthorizedChanged += OnIsAuthorizedChanged;

            // Cancelling the previous source makes any evaluation still queued or in flight from
            // an earlier start drop its result instead of overwriting the flags of this run.
            _evaluationTokenSource?.Cancel();
            _evaluationTokenSource = new CancellationTokenSource();

            QueueEvaluation(bypassScheduleOnFirstRun);

            // The poll is a cheap local check: most passes end in the idle or schedule test
            // without any request.
            _evaluationTimer = _timerService.CreateAutoResetTimer(
                System.TimeSpan.FromMinutes(EVALUATION_POLL_INTERVAL_MINUTES),
                onElapsed: () => QueueEvaluation(false));
        }

        private void StopEvaluating()
        {
            _licenseService.LicenseStatePremiumChanged -= OnLicenseStateChanged;
            _licenseService.LicenseStatePrivacyChanged -= OnLicenseStateChanged;
            _licenseService.IsAuthorizedChanged -= OnIsAuthorizedChanged;

            _evaluationTimer?.Dispose();
            _evaluationTimer = null;

            _evaluationTokenSource?.Cancel();
        }

        private CancellationToken CurrentEvaluationToken => _evaluationTokenSource?.Token ?? CancellationToken.None;

        private void QueueEvaluation(bool bypassSchedule)
        {
            var cancellationToken = CurrentEvaluationToken;
            // The captured token is passed to Task.Run as well, so a loop stopped or restarted
            // before the task starts never runs this evaluation.
            _ = Task.Run(() => EvaluateAsync(bypassSchedule, cancellationToken), cancellationToken);
        }

        private void DiscardClientFlags()
        {
            _exposuresSent.Clear();

            var currentSettings = _cymeTro.GetModel<AmplitudeClientFlagSettings>();
            // Avoids rewriting the settings file when there is nothing cached to clear, e.g. on
            // every opt-out of a device that never fetched flags.
            if (currentSettings.ClientFlags.Count > 0 || currentSettings.NextEndpointCheck != System.DateTime.MinValue)
            {
                _cymeTro.AddOrUpdate<AmplitudeClientFlagSettings>(s =>
                {
                    s.ClientFlags = new Dictionary<string, SettingAmplitudeClientFlag>();
                    s.NextEndpointCheck = System.DateTime.MinValue;
                });
            }

            // Passing an empty set raises ActiveFlagsChanged only when flags were actually in
            // effect, so listeners fall back to the control.
            UpdateActiveFlags(new Dictionary<string, AmplitudeClientFlag>());
        }

        private void OnLicenseStateChanged(_LicenseStateEnum newLicenseState)
        {
            ReEvaluateOnContextChange();
        }

        private void OnIsAuthorizedChanged(bool isAuthorized)
        {
            ReEvaluateOnContextChange();
        }

        private void ReEvaluateOnContextChange()
        {
            // Both license events and the authorisation event can fire together; the lock makes
            // sure only the first one that sees a new context queues an evaluation.
            lock (_evaluationContextLock)
            {
                var currentContext = GetCurrentEvaluationContext();
                if (currentContext == _lastEvaluatedContext)
                {
                    return;
                }
                _lastEvaluatedContext = currentContext;
            }

            _logger.Info("AmplitudeClientFlagService: evaluation context changed, re-evaluating client flags.");
            // Bypasses the schedule because the served variants may depend on license state or
            // sign-in, so cached flags from the old context should not wait 24 hours.
            QueueEvaluation(bypassSchedule: true);
        }

        private (_LicenseStateEnum licenseStatePremium, _LicenseStateEnum licenseStatePrivacy, bool isAuthorized) GetCurrentEvaluationContext()
        {
            return (_licenseService.LicenseStatePremium, _licenseService.LicenseStatePrivacy, _licenseService.IsAuthorized);
        }

        /// <summary>
        /// Turns an evaluation response into enrolled <see cref="AmplitudeClientFlag"/> objects: every serving variant
        /// that is one of the <see cref="AmplitudeVariantKeys"/> recognised variants (in the control variant too).
        /// </summary>
        /// <param name="rawJson">The raw evaluation response as received from the endpoint.</param>
        /// <returns>The serving flags by flag key.</returns>
        private Dictionary<string, AmplitudeClientFlag> ParseResponse(string rawJson)
        {
            var flags = new Dictionary<string, AmplitudeClientFlag>();

            using var document = JsonDocument.Parse(rawJson);
            var root = document.RootElement;

            // A non-object body yields no flags, which still counts as success and is cached,
            // clearing every flag in effect.
            if (root.ValueKind != JsonValueKind.Object)
            {
                _logger.Warning("Unexpected Amplitude evaluation response shape, ignoring.");
                return flags;
            }

            foreach (var property in root.EnumerateObject())
            {
                if (property.Value.ValueKind != JsonValueKind.Object)
                {
                    continue;
                }

                // A flag without a string key is left out, so it is treated as not enrolled rather
                // than served a default.
                if (!property.Value.TryGetProperty("key", out var variantKey) || variantKey.ValueKind != JsonValueKind.String)
                {
                    // No variant key -> no enrolment for this device.
                    continue;
                }

                var serverVariant = variantKey.GetString();
                // Unknown variants are dropped rather than served, so callers only ever see
                // variants listed in AmplitudeVariantKeys.
                if (!AmplitudeVariantKeys.IsValid(serverVariant))
                {
                    _logger.Warning(
                        $"Amplitude flag '{property.Name}' served the unrecognised variant '{serverVariant}', ignoring it. " +
                        $"Add it to AmplitudeVariantKeys if it is intended.");
                    continue;
                }

                JsonElement? payload = null;
                if (property.Value.TryGetProperty("payload", out var payloadElement) && payloadElement.ValueKind != JsonValueKind.Null)
                {
                    // The element has to outlive the JsonDocument, because it gets cached and read later on.
                    payload = payloadElement.Clone();
                }

                // Object property names are unique in well-formed input; a duplicate key in the
                // response would throw here and fail the whole evaluation.
                flags.Add(property.Name, BuildFlag(property.Name, serverVariant!, payload));
            }

            return flags;
        }

        /// <summary>
        /// Restores the previously fetched client flags from the local settings file.
        /// </summary>
        private void LoadClientFlags(AmplitudeClientFlagSettings settings)
        {
            var cached = new Dictionary<string, AmplitudeClientFlag>();

            foreach (var (flagKey, settingFlag) in settings.ClientFlags)
            {
                // Empty cached values are skipped, e.g. entries written by an older settings
                // shape, so they never surface as a blank variant.
                if (string.IsNullOrWhiteSpace(settingFlag?.Value))
                {
                    continue;
                }

                if (!AmplitudeVariantKeys.IsValid(settingFlag.Value))
                {
                    _logger.Warning($"Cached Amplitude flag '{flagKey}' holds the unrecognised variant '{settingFlag.Value}', ignoring it.");
                    continue;
                }

                cached.Add(flagKey, BuildFlag(flagKey, settingFlag.Value, ParsePayload(flagKey, settingFlag.Payload)));
            }

            UpdateActiveFlags(cached);
        }

        /// <summary>
        /// Parses the cached raw payload JSON string back into a JSON element. Returns null when there is no payload
        /// or it cannot be parsed.
        /// </summary>
        private JsonElement? ParsePayload(string flagKey, string? rawPayload)
        {
            if (string.IsNullOrWhiteSpace(rawPayload))
            {
                return null;
            }

            try
            {
                using var document = JsonDocument.Parse(rawPayload);
                // Cloned so the element survives disposal of the document at the end of this
                // block.
                return document.RootElement.Clone();
            }
            catch (JsonException e)
            {
                _logger.Warning(e, $"Unable to parse the cached payload for Amplitude flag '{flagKey}'.");
                return null;
            }
        }

        private static AmplitudeClientFlag BuildFlag(string flagKey, string variant, JsonElement? payload)
        {
            return new AmplitudeClientFlag
            {
                Key = flagKey,
                Variant = variant,
                Payload = payload
            };
        }

        /// <summary>
        /// Replaces the flags in effect and notifies when the set of variants or payloads actually changed.
        /// </summary>
        private void UpdateActiveFlags(Dictionary<string, AmplitudeClientFlag> newFlags)
        {
            // The dictionary is swapped as a whole instead of mutated, so readers on other threads
            // see either the old set or the new one, never a partial set.
            var oldFlags = _clientFlags;
            _clientFlags = newFlags;

            if (FlagsHaveChanged(oldFlags, newFlags))
            {
                ActiveFlagsChanged?.Invoke();
            }
        }

        private bool FlagsHaveChanged(Dictionary<string, AmplitudeClientFlag> oldFlags, Dictionary<string, AmplitudeClientFlag> newFlags)
        {
            // Equal counts plus every new key matching in variant and payload text means the sets
            // are identical, so the event is not raised for a reload of unchanged cache.
            return oldFlags.Count != newFlags.Count || newFlags.Any(kvp =>
                !oldFlags.TryGetValue(kvp.Key, out var old) ||
                old.Variant != kvp.Value.Variant ||
                old.PayloadAsString() != kvp.Value.PayloadAsString());
        }
        
        private void UnsubscribeViewModels()
        {
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(
                ActiveFlagsChanged,
                del => ActiveFlagsChanged -= del);
        }
    }
}
