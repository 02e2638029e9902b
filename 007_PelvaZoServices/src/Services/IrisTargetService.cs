/*
 * Keeps the list of active messages from the latest update under the _sync lock and answers
 * lookups by target id from it. UpdateActiveTargets swaps in the new list, works out by Id which
 * old messages dropped out, and claims the first toaster-target message that has a usable template
 * when no toaster is visible. It publishes the deactivation, list-update and toaster events only
 * after the lock is released. TargetWasShown records displays through _cymeTro.AddOrUpdate, and
 * ToasterMessageClosed frees the toaster slot and stores the earliest time for the next tray
 * notification.
 */
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Iris;
using PelvaZo.Services.Iris.Events;
using PelvaZo.Services.Iris.Models.ControlStatementChain;
using Prism.Events;
using Prism.Regions;

namespace PelvaZo.Services.Services;

/// <summary>
/// Holds the Iris messages that the last interpreter pass activated, by the place (target) of the
/// program they are shown in. A toaster message (target 500000) is handed to the tray at once,
/// one at a time; what was shown is counted in the Iris settings for the display limits.
/// </summary>
public class IrisTargetService : IIrisTargetService
{
    private const int ToasterTargetId = 500000;
    private const string DefaultTemplateLanguage = "default";

    private readonly IEventAggregator _eventAggregator;
    private readonly IPoliciesService _policiesService;
    private readonly ICymeTro _cymeTro;
    private readonly IDateTimeService _dateTimeService;
    private readonly ILogger _logger;
    /// <summary>
    /// Guards both _activeTargets and _visibleToasterMessageId, and every read or write of them in
    /// this class takes it.
    /// </summary>
    private readonly object _sync = new();
    /// <summary>
    /// The list is replaced as a whole and never edited in place. It is a copy of the caller's
    /// list, so later changes to the list passed in do not reach it.
    /// </summary>
    private List<Message> _activeTargets = [];
    /// <summary>
    /// Holds the id of the toaster handed to the tray, or null when the slot is free. Only a
    /// ToasterMessageClosed call with the same id clears it.
    /// </summary>
    private int? _visibleToasterMessageId;

    public IrisTargetService(IEventAggregator eventAggregator, IPoliciesService policiesService, ICymeTro cymeTro,
        IDateTimeService dateTimeService, ILoggerFactory loggerFactory)
    {
        _eventAggregator = eventAggregator;
        _policiesService = policiesService;
        _cymeTro = cymeTro;
        _dateTimeService = dateTimeService;
        _logger = loggerFactory.CreateLogger<IrisTargetService>();
    }

    public bool ToasterMessageIsVisible
    {
        get
        {
            lock (_sync)
            {
                return _visibleToasterMessageId != null;
            }
        }
    }

    /// <summary>Targets no longer active are deactivated; a new toaster is shown if none is.</summary>
    public void UpdateActiveTargets(List<Message> newActiveTargets)
    {
        List<Message> removed;
        Message? toaster = null;
        Template? toasterTemplate = null;
        lock (_sync)
        {
            // A message counts as removed only when no new message has the same Id, so a message
            // that keeps its Id but moves to another target is not deactivated. For example, old
            // ids 1, 2, 3 and new ids 2, 4 give 1 and 3 as removed.
            removed = _activeTargets.Where(old => newActiveTargets.All(target => target.Id != old.Id)).ToList();
            _activeTargets = newActiveTargets.ToList();
            if (_visibleToasterMessageId == null)
            {
                // Only the first toaster-target message is tried. If it has no template in the
                // display or default language, no toaster is shown this round, even when a later
                // toaster message has one.
                toaster = _activeTargets.FirstOrDefault(target => target.TargetId == ToasterTargetId);
                if (toaster != null && TryGetTemplateFromMessage(toaster, out toasterTemplate))
                {
                    _visibleToasterMessageId = toaster.Id;
                }
                else
                {
                    toaster = null;
                }
            }
        }

        // These events are published outside the lock, so handlers run without _sync held. The
        // update event gets its own copy of the list.
        removed.ForEach(message => _eventAggregator.GetEvent<IrisTargetDeactivationEvent>().Publish(message));
        _eventAggregator.GetEvent<IrisActiveTargetsUpdateEvent>().Publish(newActiveTargets.ToList());
        if (toaster != null)
        {
            _logger.LogInformation("Showing Iris toaster message {MessageId}.", toaster.Id);
            // TargetWasShown looks up the first active toaster-target message with the same
            // predicate used above, so it counts the message just chosen.
            TargetWasShown(ToasterTargetId);
            _eventAggregator.GetEvent<IrisToasterMessageEvent>().Publish(new NavigationParameters
            {
                { "message", toaster },
                { "template", toasterTemplate }
            });
        }
    }

    public bool TryGetActiveTarget(int targetId, out Template template, out Message message)
    {
        lock (_sync)
        {
            // The null-forgiving operator only quiets the compiler; message is null when no active
            // message has this target.
            message = _activeTargets.FirstOrDefault(target => target.TargetId == targetId)!;
        }

        template = null!;
        // The template lookup runs outside the lock, on the message already taken. When it fails,
        // template stays null.
        return message != null && TryGetTemplateFromMessage(message, out template);
    }

    /// <summary>The template in the display language, else the default one.</summary>
    public bool TryGetTemplateFromMessage(Message message, out Template template)
    {
        template = null!;
        var templates = message?.Metadata?.Templates;
        if (templates == null)
        {
            return false;
        }

        // A null display language becomes an empty string before CommonIrisMethods sanitizes it.
        // The template for that language wins, and the one under the literal key default is used
        // only when it is missing; with neither, the method returns false.
        var language = CommonIrisMethods.SanitizeDisplayLanguage(_policiesService.DisplayLanguage ?? string.Empty);
        return templates.TryGetValue(language, out template!) || templates.TryGetValue(DefaultTemplateLanguage, out template!);
    }

    /// <summary>Counts a display of the target's message, for its display count and frequency.</summary>
    public void TargetWasShown(int targetId)
    {
        Message? message;
        lock (_sync)
        {
            message = _activeTargets.FirstOrDefault(target => target.TargetId == targetId);
        }

        if (message == null)
        {
            return;
        }

        // The time is read once, so DisplayCount's update, LastShownOn and, for the toaster,
        // LastNotificationShown all carry the same timestamp. A message shown for the first time
        // first gets a fresh tracking entry.
        var now = _dateTimeService.UtcNow;
        _cymeTro.AddOrUpdate<IrisSettings>(settings =>
        {
            if (!settings.Messages.TryGetValue(message.Id, out var tracking))
            {
                settings.Messages[message.Id] = tracking = new MessageTrackingData();
            }

            tracking.DisplayCount++;
            tracking.LastShownOn = now;
            if (targetId == ToasterTargetId)
            {
                settings.LastNotificationShown = now;
            }
        });
    }

    /// <summary>The next toaster may come once the toaster cooldown has passed.</summary>
    public void ToasterMessageClosed(int messageId)
    {
        lock (_sync)
        {
            // A close for any other id, such as a repeated or stale close, changes nothing, not
            // even the next display time.
            if (_visibleToasterMessageId != messageId)
            {
                return;
            }

            _visibleToasterMessageId = null;
        }

        // The next display time is the close time plus the stored cooldown; a cooldown of 3600
        // seconds puts it one hour after the close. Clearing the visible id is what lets the next
        // UpdateActiveTargets claim a toaster, and that method does not read this time itself.
        var now = _dateTimeService.UtcNow;
        _cymeTro.AddOrUpdate<IrisSettings>(settings =>
            settings.NextTrayNotificationDisplayTime = now.AddSeconds(settings.ToasterDisplayCooldownSeconds));
    }
}
