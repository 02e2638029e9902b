using Draberia.Protection.Interop;
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Notifications;
using Prism.Events;

namespace PelvaZo.Events;

/// <summary>
/// The scan state or the scan phase changed; the payload carries both.
/// </summary>
public class ScanStateOrPhaseChangedEvent : PubSubEvent<(ScanState, _ScanPhase)>
{
}

/// <summary>
/// The scan reminder setting changed.
/// </summary>
public class ScanReminderEvent : PubSubEvent
{
}

/// <summary>
/// The "scan new downloads" setting changed: whether it is on, the reminder interval and whether
/// the interval is a custom one.
/// </summary>
public class ScanNewDownloadsSettingsChangedEvent : PubSubEvent<(bool Enabled, TimeSpan Interval, bool IsCustomSpan)>
{
}

public class WhatsNewNotificationsSettingsChangedEvent : PubSubEvent
{
}

public class MarketingNotificationsSettingsChangedEvent : PubSubEvent
{
}

public class TamperProtectionPasswordSetEvent : PubSubEvent
{
}

public class ScrollToLatestAllowListItemEvent : PubSubEvent
{
}

/// <summary>
/// One protected application's setting changed.
/// </summary>
public class ProtectedSettingChangedEvent : PubSubEvent<ProtectedApplicationDataModel>
{
}

public class ToolsPageChanged : PubSubEvent<ToolsPage>
{
}

/// <summary>
/// Whether the scanner shows its threats page.
/// </summary>
public class ShowThreatsPageChanged : PubSubEvent<bool>
{
}

/// <summary>
/// An automation command aimed at a notification.
/// </summary>
public class NotificationAutomationEvent : PubSubEvent<(AutomationCommand Command, NotificationAutomationTarget Target)>
{
}
