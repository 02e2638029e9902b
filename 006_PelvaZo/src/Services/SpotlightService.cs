using System;
using System.Collections.Generic;
using System.Linq;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Navigation;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Events;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Spotlight;
using Microsoft.Extensions.Logging;
using Prism.Events;
using Prism.Regions;
using PelvaZo.Core.SecurityAdvisorEnums;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Services;

/// <summary>
/// Service that manages the spotlight functionality, allowing to show different items based on the current state of the application and user interactions. It also handles snoozing and dismissing items, and ensures that items are not shown again if they have been interacted with within a certain time frame.
/// </summary>
public class SpotlightService : ISpotlightService
{
    private readonly List<PrioritizedSpotlightItem>           _prioritizedItems;
    private readonly List<IdleSpotlightItem> _idleItems;
    private readonly ISpotlightItem _fallbackItem;

    private readonly IEventAggregator _eventAggregator;
    private readonly ICymeTro _cymeTro;
    private readonly ILicenseService _licenseService;
    private readonly ITrustedAdvisorScoreService _trustedAdvisorScoreService;
    private readonly IScannerController _scannerController;
    private readonly ICustomizationService _customizationService;
    private readonly ILogger _logger;
    private readonly IOSFacilities _osFacilities;
    private readonly IScannerNavigator _scannerNavigator;
    private readonly IScanService _scanService;
    private readonly IDateTimeService _dateTimeService;

    private bool _firstOpen = true;
    private int _displayIdleItemIndex;
    private readonly object _locker = new();

    private IDisposable? _scanEventSubscription;

    /// <summary>
    /// The item that has been returned by the most recent <see cref="GetLatestItem"/> call.
    /// Used by <see cref="DetectAndPersistCompletion"/> to detect when the user has completed
    /// an action, so that subsequent calls for the rest of the day can fall through to <see cref="_fallbackItem"/>.
    /// Always accessed under <see cref="_locker"/>.
    /// </summary>
    private ISpotlightItem? _lastShownItem;

    /// <summary>
    /// Constructor for the <see cref="SpotlightService"/>. Initializes prioritized and idle items.
    /// </summary>
    public SpotlightService(ILoggerFactory loggerFactory,
        IEventAggregator eventAggregator,
        ICymeTro cymeTro,
        IScannerController scannerController,
        ILicenseService licenseService,
        ICustomizationService customizationService,
        ITrustedAdvisorScoreService trustedAdvisorScoreService,
        IOSFacilities osFacilities,
        IScannerNavigator scannerNavigator,
        IScanService scanService,
        IDateTimeService dateTimeService)
    {
        _eventAggregator = eventAggregator;
        _cymeTro = cymeTro;
        _scannerController = scannerController;
        _licenseService = licenseService;
        _customizationService = customizationService;
        _trustedAdvisorScoreService = trustedAdvisorScoreService;
        _osFacilities = osFacilities;
        _scannerNavigator = scannerNavigator;
        _scanService = scanService;
        _dateTimeService = dateTimeService;
        _logger = loggerFactory.CreateLogger<SpotlightService>();

        //
        // Init hard-coded items
        //

        // Fallback item to return if no other items are applicable
        _fallbackItem = new BaseSpotlightItem(
            SpotlightItemGroup.Omniscan,
            SpotlightItemType.V5StartHere,
            () => true,
            _ => false,
            null);

        // Two groups: Priority items, and idle items

        // Right now, we have 4 priority items:
        // 1. No scan has been run on the device
        // 2. Trial is eligible (i.e. hasn't been claimed)
        // 3. Very poor advisor score, clicking will navigate to advisor page
        // 4. Poor advisor score, clicking will navigate to advisor page
        _prioritizedItems =
        [
            new(
                SpotlightItemType.QuickScanNoScan,
                EvaluateNoScan,
                IsSnoozed,
                StartScan),
            new(
                SpotlightItemType.SpotlightTrialAvailable,
                EvaluateTrialEligible,
                IsSnoozed,
                ClaimTrial),
            new(
                SpotlightItemType.AdvisorVeryPoor,
                () => EvaluateAdvisorState(TrustedAdvisorState.ZeroLi, TrustedAdvisorState.Poor),
                IsSnoozed,
                ShowTrustedAdvisor),
            new(
                SpotlightItemType.AdvisorPoor,
                () => EvaluateAdvisorState(TrustedAdvisorState.Moderate, TrustedAdvisorState.Good),
                IsSnoozed,
                ShowTrustedAdvisor),
        ];

        // Right now, we have 3 idle items:
        // 0. Scheduled scan status
        // 1. Remind to configure notifications
        // 2. Feedback not provided
        _idleItems =
        [
            new(
                SpotlightItemType.ScheduledScanAction,
                EvaluateScheduledScan,
                IsDismissed,
                ShowScheduleScan),
            new(
                SpotlightItemType.NotificationsConfigure,
                EvaluateNotificationsSettings,
                IsDismissed,
                ShowNotificationsSettings),
            new(
                SpotlightItemType.LetUsKnowWhatYouThink,
                EvaluateFeedbackNotProvided,
                IsDismissed,
                GiveFeedback)
        ];
        // The rotation index depends on this order, so it must be fixed before Initialize first
        // computes an idle item.
        _idleItems.Sort((x, y) => x.Ordinal.CompareTo(y.Ordinal));
    }

    /// <inheritdoc />
    public event Action<ISpotlightItem>? SpotlightItemChanged;

    /// <inheritdoc />
    public event Action? SpotlightScanStarted;

    /// <inheritdoc />
    public void Initialize()
    {
        DismissSnoozedItems();    

        _licenseService.PremiumTrialAvailableChanged += OnPremiumTrialAvailableChanged;
        _trustedAdvisorScoreService.ScoreUpdated += OnAdvisorScoreUpdated;
        _cymeTro.SettingsChanged += OnSettingsChanged;

        // Subscribe to main window navigation
        _eventAggregator
            .GetEvent<MainWindowOpened>()
            .Subscribe(_ =>
            {
                UpdateDisplayedSpotlightItemIndex();
            });

        // If a scan hasn't started we listen, for the first time, to the ScanStateOrPhaseChangedEvent to update the spotlight item
        // once a scan starts
        if (EvaluateNoScan())
        {
            // A one-shot subscription. Only the first scan state change after startup refreshes
            // the card, so the no-scan prompt can go away.
            _scanEventSubscription = _eventAggregator.GetEvent<ScanStateOrPhaseChangedEvent>()
                .Subscribe(_ =>
                {
                    // Dispose the subscription since we no longer need it
                    _scanEventSubscription?.Dispose();
                    // Cleared so the handler's own call to Dispose happens once. A later event
                    // finds the field null.
                    _scanEventSubscription = null;

                    // Update the spotlight item
                    UpdateSpotlightItem();
                });
        }

        // Idle items shouldn't update the UI when they change, so once the MainWindow is loaded we
        // initialize the index and value of the spotlight idle item.
        RecomputeIdleItem();

        _logger.LogInformation("SpotlightService initialized.");
    }

    /// <inheritdoc />
    public ISpotlightItem GetLatestItem()
    {
        lock (_locker)
        {
            // Completion detection has to run before the gate check, so an item resolved since the
            // last call gates this call too.
            DetectAndPersistCompletion();

            if (IsGatedForToday())
            {
                // Clearing the last shown item while gated stops the next call from treating the
                // fallback as a completed action.
                _lastShownItem = null;
                return _fallbackItem;
            }

            var priorityItem = GetLatestPrioritizedItem();
            if (priorityItem is not null)
            {
                _lastShownItem = priorityItem;
                return priorityItem;
            }

            var idleItem = GetLatestIdleItem();
            if (idleItem is not null)
            {
                _lastShownItem = idleItem;
                return idleItem;
            }

            // If no items are shown, set last displayed item to null to avoid false
            // completions.
            _lastShownItem = null;
            return _fallbackItem;
        }
    }

    /// <inheritdoc />
    public void SnoozeItem(ISpotlightItem item)
    {
        // Only prioritized items can be snoozed
        if (item.Group != SpotlightItemGroup.Prioritized)
        {
            return;
        }

        var snoozeTime = _dateTimeService.DateTimeOffsetUtcNow;
        lock (_locker)
        {
            // Setting null/empty value will ask the UI to re-evaluate what to show next
            _lastShownItem = null;

            _cymeTro.AddOrUpdate<SpotlightSettings>(x =>
            {
                x.SnoozedItems[item.Type] = snoozeTime;
                // A snooze counts as an action, so no card shows for the rest of the day. Snoozed
                // types stay hidden for 7 days, per IsSnoozed.
                x.LastCompletionDate = _dateTimeService.Today;
            });
        }
    }

    /// <inheritdoc />
    public void DismissItem(ISpotlightItem item)
    {
        // Only idle items can be dismissed
        if (item.Group != SpotlightItemGroup.Idle)
        {
            return;
        }

        var utcNow = _dateTimeService.DateTimeOffsetUtcNow;
        lock (_locker)
        {
            // Setting null/empty value will ask the UI to re-evaluate what to show next
            _lastShownItem = null;

            _cymeTro.AddOrUpdate<SpotlightSettings>(x =>
            {
                x.DismissedItems[item.Type] = utcNow;
                // Dismissal is permanent (see IsDismissed) and also gates the rest of today.
                x.LastCompletionDate = _dateTimeService.Today;
            });
        }
    }

    /// <summary>
    /// Returns true when at least one spotlight action has been completed today, and the 
    /// user should see no spotlight at all for the rest of this calendar day. Re-evaluated by
    /// every caller on each <see cref="GetLatestItem"/> call, so the gate lifts at midnight.
    /// </summary>
    private bool IsGatedForToday()
    {
        var lastCompletion = _cymeTro.GetModel<SpotlightSettings>().LastCompletionDate?.Date;
        var today = _dateTimeService.Today;
        // Compares calendar dates only. A completion recorded yesterday no longer matches, so the
        // gate lifts once the date changes.
        return lastCompletion == today;
    }

    private bool IsSnoozed(SpotlightItemType type)
    {
        if (!_cymeTro.GetModel<SpotlightSettings>().SnoozedItems.TryGetValue(type, out var timestamp))
        {
            return false;
        }

        // 7 days snooze
        return timestamp.AddDays(7) >= _dateTimeService.DateTimeOffsetUtcNow;
    }

    private bool IsDismissed(SpotlightItemType type)
    {
        // Eternal snooze
        return _cymeTro.GetModel<SpotlightSettings>().DismissedItems.ContainsKey(type);
    }

    private ISpotlightItem? GetLatestPrioritizedItem()
    {
        // Only weight decides the order, not list position. The first item that evaluates true
        // wins. Its snooze state is not checked here.
        return _prioritizedItems
            .OrderByDescending(x => x.Weight)
            .FirstOrDefault(x => x.Evaluate());
    }

    private ISpotlightItem? GetLatestIdleItem()
    {
        // Idle items are shown in a round-robin fashion, so we need to check the current index and
        // evaluate that item. If invalid, return null.
        lock (_locker)
        {
            // Guards against an index left out of range, for example when the list is empty. The
            // out-of-range case yields no idle item rather than throwing.
            if (_displayIdleItemIndex < 0 || _displayIdleItemIndex >= _idleItems.Count)
            {
                return null;
            }

            var idleItem = _idleItems[_displayIdleItemIndex];
            return idleItem.Evaluate() ? idleItem : null;
        }
    }

    private bool EvaluateNoScan()
    {
        try
        {
            // A device with no recorded scan time has never been scanned.
            return _scannerController.GetLastScanTime() == null;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Failed to evaluate spotlight no scan item");
            // Any failure hides the item instead of breaking the card selection.
            return false;
        }
    }

    private bool EvaluateTrialEligible()
    {
        try
        {
            // Modules are delivered via an external RPC call, we shouldn't rely too much on them being up to date when
            // evaluating spotlight display conditions. The LicenseService does this automatically and we can rely on
            // its properties being up to date.
            return _licenseService.PremiumTrialAvailable &&
                   _licenseService.LicenseStatePremium == Draberia.Protection.Interop._LicenseStateEnum.kLicenseStateFree &&
                   !_customizationService.GetCustomizations(CustomizableModule.SpotlightTrial).Contains(CustomizationType.Hide);
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Failed to evaluate spotlight no scan item");
            return false;
        }
    }

    private bool EvaluateFeedbackNotProvided()
    {
        return !_cymeTro.GetModel<SpotlightSettings>().FeedbackProvided;
    }

    private bool EvaluateAdvisorState(params TrustedAdvisorState[] states)
    {
        // An empty or null state list never matches.
        if (states == null || states.Length == 0)
        {
            return false;
        }

        var current = _trustedAdvisorScoreService.State;
        return states.Any(x => x == current);
    }

    /// <summary>
    /// Evaluates the default scheduled scan to determine if it should be displayed.
    /// No point in displaying it to free users.
    /// </summary>
    private bool EvaluateScheduledScan()
    {
        // Early return, the action doesn't apply to free users
        if (!_licenseService.HasPremiumFeatures)
        {
            return false;
        }

        // Early return, we've already interacted with the default scheduled scan. Won't appear in the
        // spotlight again.
        if (_cymeTro.GetModel<SpotlightSettings>().DefaultScheduledScanInteracted)
        {
            return false;
        }

        // Early return, we have more than one scheduled scan. Don't show the spotlight.
        var ids = _scannerController.GetScheduledScanIDs();
        // Zero IDs, more than one ID, or a null result all hide the item.
        if (ids == null || ids.Length != 1)
        {
            return false;
        }

        // Evaluate the only scheduled scan, return based on whether it's the default one.
        // If by chance we have just one and it's not the "default", don't show it either.
        var scheduledScan = _scannerController.GetScheduledScan(ids.FirstOrDefault()!);
        return scheduledScan.DefaultScheduledScan;
    }

    /// <summary>
    /// Starts a quick scan. Sends the user to the scan status page and launches the quick scan scan.
    /// </summary>
    private void StartScan()
    {
        // If the threats page is active, we need to navigate away and then trigger the scan
        if (_scannerNavigator.ShowThreatsPage)
        {
            // While the threats page is active, only navigation happens and no scan is started.
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.Scanner,
                new NavigationParameters
                {
                    {
                        "tab", ScannerTab.ScanStatus
                    },
                    {
                        "scannerPage", ScannerEnums.ScannerPage.Threats
                    }
                });
        }
        else
        {
            var parameters = _scanService.GetScanParameters(Draberia.Protection.Interop._ScanType.kScanTypeQuick);
            _scanService.StartScan(parameters);

            // Notify listeners before navigation so the main window shows a full screen loader
            // while the modal is being created and first content renders.
            SpotlightScanStarted?.Invoke();

            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.Scanner,
                new NavigationParameters
                {
                    {
                        "tab", ScannerTab.ScanStatus
                    }
                });
        }
    }

    /// <summary>
    /// Starts a trial. Sends the user to the trialization flow.
    /// </summary>
    private void ClaimTrial()
    {
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.LicenseTrialization,
            new NavigationParameters { { "navigationSource", "Spotlight" } });
    }

    /// <summary>
    /// Send the user to the trusted advisor page.
    /// </summary>
    private void ShowTrustedAdvisor()
    {
        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.TrustedAdvisor,
            new NavigationParameters { { "navigationSource", "Spotlight" } });
    }

    /// <summary>
    /// Gives feedback. Sends the user to the license state specific feedback page.
    /// </summary>
    private void GiveFeedback()
    {
        // Marked before the URL opens, so the item stops evaluating true even if opening the
        // browser fails.
        _cymeTro.AddOrUpdate<SpotlightSettings>(x => x.FeedbackProvided = true);
        var url = _licenseService.GetLicenseStateSpecificFeedbackUrl();
        _osFacilities.OpenUrl(new(url));
    }

    /// <summary>
    /// Send the user to the scheduled scans settings.
    /// </summary>
    private void ShowScheduleScan()
    {
        // We don't want to show the spotlight again once the user has interacted with the default scheduled scan, even if they close the scheduler or if they delete it without enabling it.
        _cymeTro.AddOrUpdate<SpotlightSettings>(x => x.DefaultScheduledScanInteracted = true);

        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.Scanner, new NavigationParameters { { "tab", ScannerTab.ScanScheduler } });
    }

    /// <summary>
    /// Marks the notifications defaults as interacted and sends the user to the
    /// notifications settings page so they can configure them explicitly.
    /// </summary>
    private void ShowNotificationsSettings()
    {
        // Setting this flag makes EvaluateNotificationsSettings false from now on, which the next
        // completion check counts as an action.
        _cymeTro.AddOrUpdate<SpotlightSettings>(x => x.NotificationsSettingsInteracted = true);
        _eventAggregator.GetEvent<MainContentRegionNavigationRequested>()
            .Publish(IMainContentRegionNavigationParams.Settings(SettingsPage.Notifications));
    }

    /// <summary>
    /// Returns true while the user has not yet visited the notifications settings page.
    /// </summary>
    private bool EvaluateNotificationsSettings()
    {
        return !_cymeTro.GetModel<SpotlightSettings>().NotificationsSettingsInteracted;
    }

    private void OnAdvisorScoreUpdated(int _)
    {
        UpdateSpotlightItem();
    }

    private void OnPremiumTrialAvailableChanged(bool _)
    {
        UpdateSpotlightItem();
    }

    private void OnSettingsChanged(ICymeTroModel _, SettingId settingId)
    {
        // Only spotlight and scan schedule settings affect which card shows. Other setting changes
        // are ignored.
        if (settingId == SettingId.Id_SpotlightSettings || settingId == SettingId.Id_ScanSchedulesSettings)
        {
            UpdateSpotlightItem();
        }
    }

    private void UpdateSpotlightItem()
    {
        ISpotlightItem? item;
        lock (_locker)
        {
            DetectAndPersistCompletion();

            if (IsGatedForToday())
            {
                _lastShownItem = null;
                item = _fallbackItem;
            }
            else
            {
                // Prioritized items are always evaluated first
                item = GetLatestPrioritizedItem();
                if (item != null)
                {
                    // A prioritized item takes over the card, so the idle rotation restarts at the
                    // first idle item once priorities clear.
                    _displayIdleItemIndex = 0;
                }
                else
                {
                    // Second attempt is idle items
                    item = GetLatestIdleItem();
                    if (item == null)
                    {
                        // The logic is that if the last idle item died, try showing the next one.
                        // If the last item died, it would then display the first item.
                        RecomputeIdleItem();
                        item = GetLatestIdleItem();
                    }
                }

                _lastShownItem = item;
            }
        }

        // Raised outside the lock so handlers can call back into the service without holding
        // _locker. A null item is reported as the fallback.
        SpotlightItemChanged?.Invoke(item ?? _fallbackItem);
    }

    /// <summary>
    /// Detects whether the spotlight item we last displayed is no longer active (i.e. the state
    /// that triggered it has changed outside the spotlight) and, if so, persists a
    /// <see cref="SpotlightSettings.LastCompletionDate"/> timestamp so the spotlight won't be shown for
    /// the remainder of the current day. Must be called while holding <see cref="_locker"/>.
    /// </summary>
    private void DetectAndPersistCompletion()
    {
        // Nothing to detect when no item was on screen, or when today's gate is already set.
        // Without the gate check, every call during a gated day would re-evaluate and rewrite the
        // same date.
        if (_lastShownItem is null || IsGatedForToday())
        {
            return;
        }

        bool stillActive;
        try
        {
            // An item that no longer evaluates true was resolved outside the spotlight (for
            // example a scan ran, or the score improved), so it counts as a completion and gates
            // the rest of the day.
            stillActive = _lastShownItem.Evaluate();
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Failed to evaluate spotlight item [{Type}] for completion detection", _lastShownItem.Type);
            // A failing evaluation is treated as still active, so an exception never gates the day
            // by mistake.
            return;
        }

        if (!stillActive)
        {
            _cymeTro.AddOrUpdate<SpotlightSettings>(x => x.LastCompletionDate = _dateTimeService.Today);
        }
    }

    private void UpdateDisplayedSpotlightItemIndex()
    {
        // Skip the first, we don't want to flicker whenever the user opens the window
        if (_firstOpen)
        {
            // The first MainWindowOpened keeps the idle item chosen in Initialize, so the card
            // does not change as the window appears.
            _firstOpen = false;
            return;
        }

        lock (_locker)
        {
            // Advances the idle rotation by one per window open after the first. With 3 idle items
            // the index cycles 0, 1, 2, 0; the modulo keeps it in range. The call below re-takes
            // _locker on the same thread, which Monitor permits.
            _displayIdleItemIndex = (_displayIdleItemIndex + 1) % _idleItems.Count;
            UpdateSpotlightItem();
        }
    }

    private void RecomputeIdleItem()
    {
        lock (_locker)
        {
            var count = _idleItems.Count;
            var currentIndex = _displayIdleItemIndex;

            var found = false;
            // First pass covers the current index through the end of the list. The second pass
            // covers only the items before the current index, so every item is checked at most
            // once.
            for (var i = currentIndex; i < count; i++)
            {
                if (_idleItems[i].Evaluate())
                {
                    _displayIdleItemIndex = i;
                    found = true;
                    break;
                }
            }

            // Fallback to the first few items in case the current one died
            if (!found)
            {
                for (var i = 0; i < currentIndex; i++)
                {
                    if (_idleItems[i].Evaluate())
                    {
                        _displayIdleItemIndex = i;
                        return;
                    }
                }
            }
        }
    }

    private void DismissSnoozedItems()
    {
        var snoozedItems = _cymeTro.GetModel<SpotlightSettings>().SnoozedItems;
        var dismissedItems = _cymeTro.GetModel<SpotlightSettings>().DismissedItems;
        var currentTime = _dateTimeService.DateTimeOffsetUtcNow;

        lock (_locker)
        {
            foreach (var item in _idleItems)
            {
                // Idle items can only be dismissed, so any snooze entry left for an idle type
                // becomes a permanent dismissal. TryAdd keeps an earlier dismissal time if one
                // exists.
                if (snoozedItems.Remove(item.Type))
                {
                    dismissedItems.TryAdd(item.Type, currentTime);
                }
            }

            _cymeTro.AddOrUpdate<SpotlightSettings>(x =>
            {
                x.SnoozedItems = snoozedItems;
                x.DismissedItems = dismissedItems;
            });
        }
    }
}
