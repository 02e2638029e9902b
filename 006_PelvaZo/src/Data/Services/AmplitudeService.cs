using System.Collections.Concurrent;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Data.Repositories;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Data.Services;

/// <summary>
/// AmplitudeService handles periodic sending of amplitude events.
/// </summary>
public partial class AmplitudeService : IAmplitudeService
{
    /// <summary>
    /// Amplitude API.
    /// </summary>
    private readonly IAmplitudeApi _amplitudeApi;

    /// <summary>
    /// License service.
    /// </summary>
    private readonly ILicenseService _licenseService;

    /// <summary>
    /// SOLSALIX service.
    /// </summary>
    private readonly IValreTec _valreTec;

    /// <summary>
    /// Policies service.
    /// </summary>
    private readonly IPoliciesService _policiesService;

    /// <summary>
    /// Telemetry service.
    /// </summary>
    private readonly ITelemetryService _telemetryService;

    /// <summary>
    /// Timer service.
    /// </summary>
    private readonly ITimerService _timerService;

    /// <summary>
    /// OS facilities.
    /// </summary>
    private readonly IOSFacilities _osFacilities;

    /// <summary>
    /// VPN service.
    /// </summary>
    private readonly IVPNService _vpnService;

    /// <summary>
    /// Logger instance.
    /// </summary>
    private readonly ILogger _logger;

    /// <summary>
    /// Storage for events caught, but not sent.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, AmplitudeEvent> _eventsToAdd = new();

    /// <summary>
    /// Storage for events sent, but not removed.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, AmplitudeEvent> _eventsToRemove = new();

    /// <summary>
    /// Amplitude repository.
    /// </summary>
    private readonly IAmplitudeRepository _amplitudeRepository;

    /// <summary>
    /// Amplitude user properties.
    /// </summary>
    private readonly IAmplitudeUserPropertiesService _amplitudeUserPropertiesService;

    /// <summary>
    /// MB settings.
    /// </summary>
    private readonly ICymeTro _cymeTro;

    /// <summary>
    /// Dispose interface to the batch timer.
    /// </summary>
    private IDisposable? _batchTimer;

    /// <summary>
    /// Telemetry batch timer interval in minutes.
    /// </summary>
    private int _batchTimerIntervalMinutes;

    /// <summary>
    /// Telemetry stored event max age in days.
    /// </summary>
    private int _storedEventMaxAgeDays;

    /// <summary>
    /// Telemetry event batch size.
    /// </summary>
    private int _batchSize;

    /// <summary>
    /// Whether Configure has read the telemetry settings.
    /// </summary>
    private bool _isConfigured;

    /// <summary>
    /// Initializes a new instance of the <see cref="AmplitudeService"/> class.
    /// </summary>
    /// <param name="amplitudeApi">Amplitude API.</param>
    /// <param name="licenseService">License service.</param>
    /// <param name="valreTec">SOLSALIX service.</param>
    /// <param name="policiesService">Policies service.</param>
    /// <param name="telemetryService">Telemetry service.</param>
    /// <param name="loggerFactory">Logger factory.</param>
    /// <param name="timerService">Timer service.</param>
    /// <param name="osFacilities">OS facilities.</param>
    /// <param name="vpnService">VPN service.</param>
    /// <param name="amplitudeRepository">Amplitude repository.</param>
    /// <param name="amplitudeUserPropertiesService">Amplitude user properties service.</param>
    /// <param name="cymeTro">MB settings.</param>
    public AmplitudeService(
        IAmplitudeApi amplitudeApi,
        ILicenseService licenseService,
        IValreTec valreTec,
        IPoliciesService policiesService,
        ITelemetryService telemetryService,
        ILoggerFactory loggerFactory,
        ITimerService timerService,
        IOSFacilities osFacilities,
        IVPNService vpnService,
        IAmplitudeRepository amplitudeRepository,
        IAmplitudeUserPropertiesService amplitudeUserPropertiesService,
        ICymeTro cymeTro)
    {
        _amplitudeApi = amplitudeApi;
        _licenseService = licenseService;
        _valreTec = valreTec;
        _policiesService = policiesService;
        _telemetryService = telemetryService;
        _timerService = timerService;
        _osFacilities = osFacilities;
        _vpnService = vpnService;
        _amplitudeRepository = amplitudeRepository;
        _amplitudeUserPropertiesService = amplitudeUserPropertiesService;
        _cymeTro = cymeTro;
        _logger = loggerFactory.CreateLogger<AmplitudeService>();

        // The subscription lives as long as the telemetry service, so turning data collection off
        // stops batching even before Configure has run; turning it on restarts batching once Configure has run.
        _telemetryService.AllowDataCollectionChanged += OnAllowDataCollectionChanged;
    }

    /// <summary>
    /// Configure the service, and start periodic sending.
    /// This does not throw.
    /// </summary>
    public void Configure()
    {
        // Settings are read once here, so later changes to interval, age or batch size take effect
        // only on the next Configure call.
        TelemetrySettings telemetrySettings = _cymeTro.GetModel<TelemetrySettings>();
        _batchTimerIntervalMinutes = telemetrySettings.BatchTimerIntervalMinutes;
        _storedEventMaxAgeDays = telemetrySettings.StoredEventMaxAgeDays;
        _batchSize = telemetrySettings.RequestMaxBatchCount;
        _isConfigured = true;

        // With collection off at startup no timer is created; OnAllowDataCollectionChanged creates
        // it if collection is later turned on.
        if (_telemetryService.AllowDataCollection)
        {
            //Run Amplitude send thread once at start
            _ = Task.Run(async () => await SendEventBatchAsync());

            //Run timer for subsequent Amplitude event sending
            _batchTimer = _timerService.CreateAutoResetTimer(TimeSpan.FromMinutes(_batchTimerIntervalMinutes),
            async () => await SendEventBatchAsync());
        }

        _logger.LogInformation("AmplitudeService configured.");
    }

    /// <summary>
    /// Adds a new amplitude event to be sent.
    /// This does not throw.
    /// </summary>
    /// <param name="eventType">The amplitude event type.</param>
    /// <param name="eventProperties">The event properties (optional).</param>
    public void AddEvent(string eventType, AmplitudeEventProperties? eventProperties)
    {
        // If data collection is disabled, do not add any events.
        if (!_telemetryService.AllowDataCollection)
        {
            return;
        }

        // A new event gets a fresh ID, so the in-memory fallback below never overwrites an earlier
        // event.
        AmplitudeEvent amplitudeEvent = new()
        {
            EventType = eventType,
            Platform = _valreTec.ProductCode,
            AppVersion = _valreTec.ProductVersion,
            UserId = string.IsNullOrEmpty(_licenseService.UserId) ? null : _licenseService.UserId,
            DeviceId = _licenseService.MachineId,
            OSVersion = _osFacilities.GetWindowsVersionString(),
            Language = _policiesService.DisplayLanguage,
            EventProperties = eventProperties,
            UserProperties = _amplitudeUserPropertiesService.PopulateDefaultProperties(new AmplitudeUserProperties())
        };

        // When the repository cannot store the event it is kept in memory instead; those events
        // are lost if the process exits before the next successful send.
        if (!_amplitudeRepository.Add(amplitudeEvent))
        {
            // Save to memory.
            _eventsToAdd.AddOrUpdate(amplitudeEvent.ID, amplitudeEvent, (_, __) => amplitudeEvent);
        }
    }

    /// <summary>
    /// Adds an event with custom user properties that override the defaults.
    /// Use this for user property updates.
    /// This does not throw.
    /// </summary>
    /// <param name="eventType">The event type.</param>
    /// <param name="userProperties">The user properties.</param>
    /// <param name="eventProperties">The event properties.</param>
    public void AddEventWithCustomUserProperties(string eventType, AmplitudeUserProperties userProperties, AmplitudeEventProperties? eventProperties = null)
    {
        // If data collection is disabled, do not add any events.
        if (!_telemetryService.AllowDataCollection)
        {
            return;
        }

        AmplitudeEvent amplitudeEvent = new()
        {
            EventType = eventType,
            Platform = _valreTec.ProductCode,
            AppVersion = _valreTec.ProductVersion,
            UserId = string.IsNullOrEmpty(_licenseService.UserId) ? null : _licenseService.UserId,
            DeviceId = _licenseService.MachineId,
            OSVersion = _osFacilities.GetWindowsVersionString(),
            Language = _policiesService.DisplayLanguage,
            EventProperties = eventProperties,
            UserProperties = _amplitudeUserPropertiesService.PopulateDefaultProperties(userProperties)
        };

        // Same fallback as in AddEvent: events the repository rejects wait in memory for
        // SendCachedEventsAsync.
        if (!_amplitudeRepository.Add(amplitudeEvent))
        {
            // Save to memory.
            _eventsToAdd.AddOrUpdate(amplitudeEvent.ID, amplitudeEvent, (_, __) => amplitudeEvent);
        }
    }

    /// <summary>
    /// Sends up to the max event batch size number of amplitude events, and removes them if they were successfully sent.
    /// Nothing is sent while a VPN connection is on.
    /// This does not throw.
    /// </summary>
    /// <remarks>
    /// The async method is awaited from the timer.
    /// It is safe to modify _eventsToAdd and _eventsToRemove while sending, because they are concurrent dictionaries.
    /// </remarks>
    private async Task SendEventBatchAsync()
    {
        // While the VPN is on, nothing is sent or purged; stored events wait, and events older
        // than the max age are removed on the first run after the VPN goes off.
        if (!CanSendEvents)
        {
            return;
        }

        // Stale rows are removed before sending, so the paged read below only sees events inside
        // the age window.
        RemoveStaleEvents();
        // In-memory events are sent before stored ones, whether or not stored removals succeed.
        await SendCachedEventsAsync();

        // If earlier sent events still cannot be removed from storage, stored events are not sent
        // this round, so the same rows are not sent a second time.
        if (!RemoveSentEvents())
        {
            return;
        }

        // Only send events in the last _storedEventMaxAgeDays.
        DateTime threshold = DateTime.UtcNow.AddDays(-_storedEventMaxAgeDays);

        // Amplitude events are read in batches of _batchSize.
        foreach (PagedResult<AmplitudeEvent> pagedResult in _amplitudeRepository.GetAllPaged(_batchSize, e => e.Timestamp >= threshold).Where(p => p.Success && p.Result.Any()))
        {
            List<AmplitudeEvent> eventsList = pagedResult.Result;
            if (await _amplitudeApi.SendEventBatchAsync(eventsList))
            {
                // Only remove sent events if it returns true.
                List<Guid> ids = eventsList.Select(x => x.ID).ToList();
                // The events reached the API but are still stored; remembering their IDs lets
                // RemoveSentEvents delete them before the next send.
                if (!_amplitudeRepository.RemoveAll(x => ids.Contains(x.ID)))
                {
                    // Store for later removal.
                    foreach (AmplitudeEvent amplitudeEvent in eventsList)
                    {
                        _eventsToRemove.AddOrUpdate(amplitudeEvent.ID, amplitudeEvent, (_, __) => amplitudeEvent);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gets whether the service can send events based on current Vpn state.
    /// </summary>
    private bool CanSendEvents
    {
        get
        {
            return _vpnService.VpnState != VpnState.On;
        }
    }

    /// <summary>
    /// Removes all events in the database older than _storedEventMaxAgeDays.
    /// This method does not throw.
    /// </summary>
    private void RemoveStaleEvents()
    {
        // Events older than _storedEventMaxAgeDays are stale.
        DateTime threshold = DateTime.UtcNow.AddDays(-_storedEventMaxAgeDays);

        // Failed pages are skipped, so their stale rows stay until a later run. The IDs removed
        // here are never added to _eventsToRemove.
        foreach (PagedResult<AmplitudeEvent> pagedResult in _amplitudeRepository.GetAllPaged(_batchSize, e => e.Timestamp < threshold).Where(p => p.Success))
        {
            List<AmplitudeEvent> eventsList = pagedResult.Result;
            List<Guid> ids = eventsList.Select(x => x.ID).ToList();
            RemoveEvents(ids);
        }
    }

    /// <summary>
    /// Removes any events that were sent, but could not be removed.
    /// This method does not throw.
    /// </summary>
    /// <returns>Whether all removal of sent events succeeded.</returns>
    private bool RemoveSentEvents()
    {
        // Nothing is pending, so sending stored events may go ahead.
        if (_eventsToRemove.IsEmpty)
        {
            return true;
        }

        // Keys are copied to a list at this point; IDs added while the removal runs wait for the
        // next call.
        IEnumerable<Guid> ids = _eventsToRemove.Keys;
        return RemoveEvents(ids.ToList());
    }

    /// <summary>
    /// Removes the events with the given IDs from the database; once removed they no longer wait
    /// in _eventsToRemove.
    /// This method does not throw.
    /// </summary>
    /// <returns>Whether the removal succeeded.</returns>
    private bool RemoveEvents(List<Guid> ids)
    {
        if (!_amplitudeRepository.RemoveAll(x => ids.Contains(x.ID)))
        {
            return false;
        }

        ids.ForEach(id => _eventsToRemove.TryRemove(id, out AmplitudeEvent? _));
        return true;
    }

    /// <summary>
    /// Sends up to the max event batch size number of in-memory amplitude events, and removes them if they were successfully sent.
    /// This method will only be called if there is no current VPN connection.
    /// This does not throw.
    /// </summary>
    /// <remarks>
    /// The async method is awaited from the timer.
    /// </remarks>
    private async Task SendCachedEventsAsync()
    {
        if (_eventsToAdd.IsEmpty)
        {
            return;
        }

        // The whole in-memory queue is sent as one batch, without applying the batch size or the
        // max age.
        List<AmplitudeEvent> cachedItems = _eventsToAdd.Values.ToList();
        if (await _amplitudeApi.SendEventBatchAsync(cachedItems))
        {
            // Only the IDs that were sent are removed, so events added during the send stay
            // queued. If the send fails, all events stay for the next tick.
            cachedItems.ForEach(item =>
            _eventsToAdd.TryRemove(item.ID, out AmplitudeEvent? _));
        }
    }

    /// <summary>
    /// Event handler for a change in the data telemetry enabled status.
    /// This does not throw.
    /// </summary>
    /// <param name="telemetryEnabled">Whether data telemetry is enabled.</param>
    private void OnAllowDataCollectionChanged(bool telemetryEnabled)
    {
        // Any existing timer is disposed first, so repeated enable events never leave two timers
        // sending at once.
        _batchTimer?.Dispose();
        if (telemetryEnabled && _isConfigured)
        {
            _batchTimer = _timerService.CreateAutoResetTimer(TimeSpan.FromMinutes(_batchTimerIntervalMinutes),
            async () => await SendEventBatchAsync());
        }
        else if (!telemetryEnabled)
        {
            // Turning collection off deletes every stored event. Events held in _eventsToAdd and
            // _eventsToRemove are not cleared here.
            _amplitudeRepository.RemoveAll();
        }
    }
}
