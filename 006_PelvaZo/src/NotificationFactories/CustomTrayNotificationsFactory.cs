/*
 * Create matches a raw notice by its runtime type and the first arm that fits wins, so the order
 * of arms decides which builder runs. A few kinds get their own builder, which adds view-specific
 * navigation keys after Build. Every other notice goes to CreateSimple, which asks separate
 * pattern switches keyed on the same notice for its view, texts, threat, icon and buttons. A new
 * kind of notice may therefore need an arm in each of those switches. Button actions are closures
 * over the injected services and do their work only when clicked. Texts are looked up through
 * TranslationService while Create runs.
 */
using System;
using System.IO;
using System.Linq;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Enums.FileShredder;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tray;
using PelvaZo.Tray.Interfaces;
using PelvaZo.UICommon;
using Draberia.Protection.Interop;
using Prism.Events;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.NotificationFactories;

/// <summary>
/// Turns one raw notification into the tray view name, options and navigation values that
/// CustomTrayNotificationService shows. The view names are the names the tray views are
/// registered under; a notice with no view of its own shows in SimpleNotificationView, so every
/// notice gives parameters.
/// </summary>
public class CustomTrayNotificationsFactory : ICustomTrayNotificationsFactory
{
	/// <summary>
	/// These names are also used as OverrideCategory values below (WEBSITE_BLOCKED_VIEW and
	/// SIMPLE_VIEW), so changing one changes both the view that is shown and the category it
	/// shares.
	/// </summary>
	public const string WEBSITE_BLOCKED_VIEW = "WebsiteBlockedNotificationView";
	public const string WHATS_NEW_VIEW = "WhatsNewNotificationView";
	public const string WELCOME_TO_MB5_VIEW = "WelcomeToMb5NotificationView";
	public const string SIMPLE_VIEW = "SimpleNotificationView";
	public const string VPN_CONNECTED_VIEW = "VpnConnectedNotificationView";
	public const string WEBCAM_ACCESS_VIEW = "WebcamAccessNotificationView";
	public const string RTP_BLOCKED_VIEW = "RTPBlockedNotificationView";
	public const string RANSOMWARE_BLOCKED_VIEW = "RansomwareBlockedNotificationView";
	public const string GENERAL_BLOCK_VIEW = "GeneralBlockNotificationView";
	public const string SCAN_NEW_DOWNLOADS_VIEW = "ScanNewDownloadsNotificationView";
	public const string FREE_VPN_BANDWIDTH_VIEW = "FreeVPNBandwidthNotificationView";
	public const string SCAN_REMINDER_VIEW = "ScanReminderNotificationView";

	/// <summary>
	/// The injected services are used only by the button actions built in GetButton,
	/// GetSecondaryButton, OpenMainWindow and ShowDetectionHistory; every other helper here is
	/// static.
	/// </summary>
	private readonly IEventAggregator _eventAggregator;
	private readonly ITamperProtectionService _tamperProtectionService;
	private readonly IOSFacilities _osFacilities;
	private readonly IEnvironmentService _environmentService;

	public CustomTrayNotificationsFactory(IEventAggregator eventAggregator, ITamperProtectionService tamperProtectionService,
		IOSFacilities osFacilities, IEnvironmentService environmentService)
	{
		_eventAggregator = eventAggregator;
		_tamperProtectionService = tamperProtectionService;
		_osFacilities = osFacilities;
		_environmentService = environmentService;
	}

	/// <summary>
	/// Property patterns narrow two arms. A license notice with IsTrial true, or a VPN notice in
	/// any state other than Connected, falls through to CreateSimple, where GetCopy gives the trial
	/// texts or "VpnDisconnected".
	/// </summary>
	public ITrayNotificationParameters Create(IRawNotification rawNotification) => rawNotification switch
	{
		WebsiteBlockedNotification n => CreateWebsiteBlocked(n),
		WhatsNewNotification n => CreateWhatsNew(n),
		WelcomeToMb5Notification => new TrayNotificationParametersBuilder()
			.WithView(WELCOME_TO_MB5_VIEW)
			.WithTrayOptions(new TrayNotificationOptions { AutoDismiss = false })
			.WithHeader(TranslationService.GetValue("WelcomeToTheNewDraberia"))
			.WithAutomationId("WelcomeToMb5Notification")
			.Build(),
		LicenseExpiredNotification { IsTrial: false } n => CreateLicenseExpired(n),
		VpnConnectionNotification { ConnectionState: VpnState.Connected } n => new TrayNotificationParametersBuilder()
			.WithView(VPN_CONNECTED_VIEW)
			.WithTrayOptions(new TrayNotificationOptions())
			.WithHeader(TranslationService.GetValue("VpnConnected"))
			.WithAutomationId(n.RootTelemetry)
			.Build(),
		WebcamAccessNotification n => CreateWebcamAccess(n),
		_ => CreateSimple(rawNotification)
	};

	private static ITrayNotificationParameters CreateWebsiteBlocked(WebsiteBlockedNotification notification)
	{
		var parameters = new TrayNotificationParametersBuilder()
			.WithView(WEBSITE_BLOCKED_VIEW)
			// A later block replaces the one still on screen instead of queueing behind it.
			.WithTrayOptions(new TrayNotificationOptions { OverrideCategory = WEBSITE_BLOCKED_VIEW })
			.WithHeader(TranslationService.GetValue("WebsiteBlocked"))
			.WithTypeParameter(notification.NotificationType.ToString())
			.Build();

		// The view reads these keys, which the builder has no setter for.
		parameters.NavigationParameters.Add("domain", notification.Domain);
		parameters.NavigationParameters.Add("ipAddress", notification.IpAddress);
		parameters.NavigationParameters.Add("processPath", notification.ProcessPath);
		// The guard keeps the value an empty string rather than null when no process is known; a
		// path such as C:\Tools\app.exe gives "app.exe".
		parameters.NavigationParameters.Add("fileName",
			string.IsNullOrEmpty(notification.ProcessPath) ? string.Empty : Path.GetFileName(notification.ProcessPath));
		return parameters;
	}

	private static ITrayNotificationParameters CreateWhatsNew(WhatsNewNotification notification)
	{
		// Content may be null: the header then falls back to the translated "WhatsNew", details
		// becomes an empty list and imageName is null.
		var content = notification.Content;
		var builder = new TrayNotificationParametersBuilder()
			.WithView(WHATS_NEW_VIEW)
			.WithTrayOptions(new TrayNotificationOptions { AutoDismiss = false })
			.WithHeader(content?.Headline ?? TranslationService.GetValue("WhatsNew"))
			.WithAutomationId("WhatsNewNotification");
		// The primary button is added only when there is call-to-action text; its name carries
		// CtaAction, or an empty string when no action is given.
		if (!string.IsNullOrEmpty(content?.CtaButtonText))
		{
			builder.WithPrimaryButtonText(content.CtaButtonText).WithPrimaryButtonName(content.CtaAction ?? string.Empty);
		}

		var parameters = builder.Build();
		// The bullet texts keep their order from the content.
		parameters.NavigationParameters.Add("details",
			content?.BulletPoints.Select(b => b.BulletPointText).ToList() ?? new());
		parameters.NavigationParameters.Add("imageName", content?.ImageName);
		return parameters;
	}

	private static ITrayNotificationParameters CreateLicenseExpired(LicenseExpiredNotification notification)
	{
		// Whole days, rounded towards later: 2.3 days left is day 3, 0.5 days past expiry is day 0.
		var days = (int)Math.Ceiling(notification.TimeRemaining.TotalDays);
		// Expiry is judged on the exact time left, not on the rounded days: 0.3 days left gives
		// days 1 and expired false, and exactly zero gives days 0 and expired true.
		var expired = notification.TimeRemaining <= TimeSpan.Zero;
		// The returned automation id becomes the primary button's name below; hideRenew is passed
		// as false here.
		var (buttonText, automationId) = LicenseExpirationExperimentCopyProvider.GetButtonDetails(
			days, expired, notification.AutoRenewEnabled, hideRenew: false);

		// Only the non-trial license notice is built here, and it stays until dismissed; like the
		// website block, it sets an OverrideCategory, here SIMPLE_VIEW.
		return new TrayNotificationParametersBuilder()
			.WithView(SIMPLE_VIEW)
			.WithTrayOptions(new TrayNotificationOptions { AutoDismiss = false, OverrideCategory = SIMPLE_VIEW })
			.WithHeader(LicenseExpirationExperimentCopyProvider.GetTitle(days, expired, notification.AutoRenewEnabled))
			.WithBody(LicenseExpirationExperimentCopyProvider.GetDescription(days, expired, notification.AutoRenewEnabled))
			.WithPrimaryButtonText(buttonText)
			.WithPrimaryButtonName(automationId)
			.WithAutomationId(notification.ToAmplitudeEventPropertyName())
			.Build();
	}

	private static ITrayNotificationParameters CreateWebcamAccess(WebcamAccessNotification notification)
	{
		// The webcam notice stays until dismissed, and its OK button is given a name and text but
		// no action.
		var parameters = new TrayNotificationParametersBuilder()
			.WithView(WEBCAM_ACCESS_VIEW)
			.WithTrayOptions(new TrayNotificationOptions { AutoDismiss = false })
			.WithHeader(TranslationService.GetValue("WebcamAccessNotificationTitle"))
			.WithPrimaryButtonText(TranslationService.GetValue("Ok"))
			.WithPrimaryButtonName("buttonOk")
			.Build();

		// The view reads these keys, which the builder has no setter for; the notice names the
		// program only by its path, so the view shows the path.
		parameters.NavigationParameters.Add("primaryBody", TranslationService.GetValue("WebcamAccessNotificationDescription"));
		// fileName follows the same rule as for the website block: an empty string when no path is
		// known.
		parameters.NavigationParameters.Add("processPath", notification.ProcessPath);
		parameters.NavigationParameters.Add("fileName",
			string.IsNullOrEmpty(notification.ProcessPath) ? string.Empty : Path.GetFileName(notification.ProcessPath));
		return parameters;
	}

	/// <summary>
	/// A notice in the view made for its kind (GetView), else in SimpleNotificationView: its header
	/// and text, the threat it names, and a button where the notice leads somewhere in the program.
	/// </summary>
	private ITrayNotificationParameters CreateSimple(IRawNotification notification)
	{
		// Texts are taken first, then the builder is filled from GetView, GetThreat, GetIcon,
		// GetButton and GetSecondaryButton, each switching on the same notice.
		var (header, body) = GetCopy(notification);
		var builder = new TrayNotificationParametersBuilder()
			.WithView(GetView(notification))
			.WithTrayOptions(new TrayNotificationOptions())
			.WithHeader(header)
			.WithBody(body)
			.WithAutomationId(notification.ToAmplitudeEventPropertyName());
		// Type, name and path parameters are set only for the notices GetThreat knows; a null name
		// or path becomes an empty string.
		if (GetThreat(notification) is { } threat)
		{
			builder.WithTypeParameter(notification.NotificationType.ToString()).WithNameParameter(threat.Name ?? string.Empty)
				.WithPathParameter(threat.Path ?? string.Empty);
		}

		// Only scan-new-downloads and free VPN bandwidth notices get an icon; the others keep the
		// builder's default.
		if (GetIcon(notification) is { } icon)
		{
			builder.WithNotificationIcon(icon);
		}

		// The button text is the translation of its key and the name is "button" plus the key, so
		// "ViewScanResults" gives "buttonViewScanResults". No button is added when the key is
		// null.
		var (buttonKey, action) = GetButton(notification);
		if (buttonKey != null)
		{
			builder.WithPrimaryButtonText(TranslationService.GetValue(buttonKey)).WithPrimaryButtonName($"button{buttonKey}");
			// The action is attached only when GetButton returns one.
			if (action != null)
			{
				builder.WithPrimaryButtonAction(action);
			}
		}

		// Only the three blocked-threat kinds get a second button, and it always carries an
		// action.
		if (GetSecondaryButton(notification) is { } secondary)
		{
			builder.WithSecondaryButtonText(TranslationService.GetValue(secondary.Key)).WithSecondaryButtonName($"button{secondary.Key}")
				.WithSecondaryButtonAction(secondary.Action);
		}

		// The views read these keys, which the builder has no setter for.
		var parameters = builder.Build();
		// detectionId is added only for the ransomware notice and quotaStatus only for the
		// bandwidth notice, each for the view GetView picks for that kind.
		if (notification is ArwThreatNotification arw)
		{
			parameters.NavigationParameters.Add("detectionId", arw.DetectionId);
		}
		else if (notification is FreeVPNBandwidthNotification freeVpn)
		{
			parameters.NavigationParameters.Add("quotaStatus", freeVpn.QuotaStatus);
		}

		return parameters;
	}

	/// <summary>
	/// The toast views made for a kind of notice, by the root telemetry names the protection
	/// notices carry (RTPBlocked, ARWBlocked, GeneralBlock) and by the notice's own name.
	/// </summary>
	private static string GetView(IRawNotification notification) => notification switch
	{
		RtpThreatNotification or QuarantineItemAddedNotification or RtpThreatAmsiNotification or RtpThreatBlockedDriverNotification => RTP_BLOCKED_VIEW,
		ArwThreatNotification => RANSOMWARE_BLOCKED_VIEW,
		RtpActionPromptedNotification or MwacActionPromptedNotification or RtpActionPromptedAmsiNotification
			or RtpActionPromptedBlockedDriverNotification => GENERAL_BLOCK_VIEW,
		ScanNewDownloadsNotification => SCAN_NEW_DOWNLOADS_VIEW,
		FreeVPNBandwidthNotification => FREE_VPN_BANDWIDTH_VIEW,
		// The reminder's own view reschedules it or turns it off.
		ScanReminderNotification => SCAN_REMINDER_VIEW,
		_ => SIMPLE_VIEW
	};

	/// <summary>The threat's name and the path of the object it was found in.</summary>
	private static (string? Name, string? Path)? GetThreat(IRawNotification notification) => notification switch
	{
		RtpThreatNotification n => (n.ThreatName, n.ObjectName),
		QuarantineItemAddedNotification n => (n.ThreatName, n.ObjectPath),
		RtpThreatAmsiNotification n => (n.ThreatName, n.ObjectName),
		RtpThreatBlockedDriverNotification n => (n.ThreatName, n.ObjectName),
		ArwThreatNotification n => (n.ThreatName, n.ObjectName),
		RtpActionPromptedNotification n => (n.ThreatName, n.ObjectName),
		MwacActionPromptedNotification n => (n.ThreatName, n.ObjectName),
		RtpActionPromptedAmsiNotification n => (n.ThreatName, n.ObjectName),
		RtpActionPromptedBlockedDriverNotification n => (n.ThreatName, n.ObjectName),
		_ => null
	};

	/// <summary>
	/// The bandwidth arms are ordered: Over gives the orange warning, Restored a checkmark, and any
	/// other status falls to Information. Every other kind gets null and so no icon.
	/// </summary>
	private static NotificationIcon? GetIcon(IRawNotification notification) => notification switch
	{
		ScanNewDownloadsNotification => NotificationIcon.Information,
		FreeVPNBandwidthNotification { QuotaStatus: FreeVpnQuotaStatus.Over } => NotificationIcon.Warning_Orange,
		FreeVPNBandwidthNotification { QuotaStatus: FreeVpnQuotaStatus.Restored } => NotificationIcon.Checkmark,
		FreeVPNBandwidthNotification => NotificationIcon.Information,
		_ => null
	};

	/// <summary>
	/// The blocked-threat notices the notification center also lists take its title and text
	/// (the last arm); the others take the texts of their own sections.
	/// </summary>
	private static (string Header, string Body) GetCopy(IRawNotification notification) => notification switch
	{
		ScanNotification { HasDetections: false } => (Text("NotificationScanComplete"), Text("AwesomeNoThreats")),
		ScanNotification n => (Text("NotificationScanComplete"),
			Text((n.PupOrPumOnly ? "DetectionsPupPum" : "Detections") + (n.AutoClean ? "AutoClean" : "NotAutoClean"))),
		RebootNotification => (Text("RebootRequired"), Text("RebootRequiredForQuarantine")),
		SupportToolNotification => (Text("RTPErrorOccured"), Text("ProtectionLayersNotResponding")),
		ProtectionDisabledNotification => (Text("RTPTurnedOff"), Text("RTPTurnedOffDescription")),
		ScanNewDownloadsNotification => (Text("ScanNewDownloadsNotificationTitle"), Text("ScanNewDownloadsNotificationDescription")),
		ScanReminderNotification => (Text("Scanreminder"), Text("ScanReminderDescr")),
		SecurityAdvisorNotification => (Text("SecurityAdvisorNotificationTitle"), Text("SAIssueNotificationDesc")),
		UpdateNotification => (Text("UpdateAvailable"), Text("UpdateAvailableDescription")),
		LicenseExpiredNotification n => GetTrialCopy(n.TimeRemaining),
		AutoRenewalFailedNotification n => (Text("ActionNeededPaymentIssue"), string.Format(Text("ActionNeededPaymentIssueDescDays"),
			GetDaysText(n.TimeRemaining))),
		TrialResetNotification => (Text("TrialReset"), Text("TrialResetDescription")),
		TrialLifecycleNotification n => GetLifecycleCopy(n.LifecycleNotificationType),
		RtpActionPromptedNotification n => GetPromptCopy(GetThreatKind(n.ThreatName)),
		MwacActionPromptedNotification n => GetPromptCopy(GetThreatKind(n.ThreatName)),
		RtpActionPromptedAmsiNotification n => GetAmsiPromptCopy(n.NotificationType),
		RtpActionPromptedBlockedDriverNotification => (Text("RtpActionPromptedBlockedDriver"), Text("RtpActionPromptedBlockedDriverDescription")),
		RtpThreatBlockedDriverNotification => (Text("RtpBlockedDriver"), Text("RtpBlockedDriverDescription")),
		VpnConnectionNotification => (Text("VpnDisconnected"), string.Empty),
		VpnAutoConnectNotification n => (Text("VpnConnecting"), Text(n.AutoConnectReason == _VPNAutoConnectReason.VPN_AUTOCONN_REASON_PublicNetwork
			? "VpnConnectingDescPublicNetwork" : "VpnConnectingDescOpenNetwork")),
		VpnReconnectFromPauseNotification => (Text("VpnReconnectingFromPauseTitle"), Text("VpnReconnectingFromPauseDesc")),
		FileShredderNotification n => (Text("FileShredder"), Text(n.ShredderStatus switch
		{
			ShredderStatus.Interrupted => "ShredderPageInterruptedDescription",
			ShredderStatus.Error => "ShredderPageErrorDescription",
			_ => "ShredderPageCompleteDescription"
		})),
		OutgoingConnectionBlockedNotification n => (Text("ConnectionBlocked"), n.RuleData?.Program ?? n.Program),
		MonthlySummaryNotification => (Text("MonthlySummaryNotificationTitle"), Text("MonthlySummaryNotificationDescription")),
		FreeVPNBandwidthNotification n => (Text("PrivacyVPNFreePlanDetails"), Text(n.QuotaStatus switch
		{
			FreeVpnQuotaStatus.Over => "InfotipFreeVpnDataUsed",
			FreeVpnQuotaStatus.UnableToReportQuotaUsage => "InfotipFreeDataUnavailable",
			_ => "InfotipFreeVpnDataAvailable"
		})),
		_ => (notification.NotificationType.GetTitle(), notification.NotificationType.GetDescription())
	};

	/// <summary>
	/// The buttons follow the notification center's actions for the same notices (history,
	/// quarantine or allow list, each behind its tamper lock); a notice that leads nowhere gets
	/// none.
	/// </summary>
	private (string? ButtonKey, Action? Action) GetButton(IRawNotification notification) => notification switch
	{
		ScanNotification { HasDetections: true, AutoClean: false } => ("ViewScanResults", OpenMainWindow),
		ScanNotification { HasDetections: true } => ("ViewScanReport",
			ShowDetectionHistory(DetectionHistoryTab.History, t => t.IsHistoryLocked(true))),
		SecurityAdvisorNotification => ("CheckSA",
			() => _eventAggregator.GetEvent<MainWindowOpenRequested>().Publish(OpenReason.Notification, PrimaryModalType.SecurityAdvisor)),
		ExploitBlockedNotification => ("ViewDetails", ShowDetectionHistory(DetectionHistoryTab.History, t => t.IsHistoryLocked(true))),
		ArwThreatNotification or QuarantineItemAddedNotification or RtpThreatNotification => ("OpenQuarantine",
			ShowDetectionHistory(DetectionHistoryTab.QuarantinedItems, t => t.IsQuarantineLocked(true))),
		MwacActionPromptedNotification or RtpActionPromptedNotification => ("ManageExclusions",
			ShowDetectionHistory(DetectionHistoryTab.AllowList, t => t.IsScanAndDetectionsLocked(true))),
		// The payment details are kept in My Account, which the notification settings open for a paid licence.
		AutoRenewalFailedNotification => ("Updatepaymentinfo", () => _osFacilities.OpenUrl(new Uri(_environmentService.MyAccountURL))),
		ScanNewDownloadsNotification => ("StartScan", () =>
		{
			// As App runs an automation command: the window first, then the quick scan, which opens the scanner.
			OpenMainWindow();
			// Both publishes run when the button is clicked, not when the notice is built.
			_eventAggregator.GetEvent<AutomationEvent>().Publish(AutomationCommand.StartQuickScan);
		}),
		FreeVPNBandwidthNotification => ("Open",
			() => _eventAggregator.GetEvent<MainWindowOpenRequested>().Publish(OpenReason.Notification, PrimaryModalType.VPNPanel)),
		_ => (null, null)
	};

	/// <summary>
	/// A blocked threat's second button leads to the allow list, where the notification center
	/// sends the prompts, for an item the user trusts.
	/// </summary>
	private (string Key, Action Action)? GetSecondaryButton(IRawNotification notification) => notification switch
	{
		ArwThreatNotification or QuarantineItemAddedNotification or RtpThreatNotification => ("ManageExclusions",
			ShowDetectionHistory(DetectionHistoryTab.AllowList, t => t.IsScanAndDetectionsLocked(true))),
		_ => null
	};

	/// <summary>
	/// The reason is Notification and no modal is named, so only the main window is requested.
	/// </summary>
	private void OpenMainWindow() => _eventAggregator.GetEvent<MainWindowOpenRequested>().Publish(OpenReason.Notification);

	/// <summary>
	/// The lock check runs inside the returned closure, so it is decided when the button is
	/// clicked. A lock set after the notice appeared still stops the click, and a locked click does
	/// nothing at all.
	/// </summary>
	private Action ShowDetectionHistory(DetectionHistoryTab tab, Func<ITamperProtectionService, bool> isLocked) => () =>
	{
		if (!isLocked(_tamperProtectionService))
		{
			// The chosen tab travels to the detection history modal under the "tab" key.
			_eventAggregator.GetEvent<MainWindowOpenRequested>().Publish(OpenReason.Notification, PrimaryModalType.DetectionHistory,
				new NavigationParameters { { "tab", tab } });
		}
	};

	/// <summary>
	/// Three cases: zero or less is the expired copy, under one day is "ends today", and otherwise
	/// whole days are rounded up (2.3 gives 3) into the template. Both unexpired cases share one
	/// description.
	/// </summary>
	private static (string, string) GetTrialCopy(TimeSpan timeRemaining) => timeRemaining <= TimeSpan.Zero
		? (Text("PremiumTrialExpiredTitle"), Text("PremiumTrialExpiredDescription"))
		: (timeRemaining.TotalDays < 1
			? Text("YourProtectionTrialEndsToday")
			: string.Format(Text("YourProtectionTrialEndsInXDays"), Math.Ceiling(timeRemaining.TotalDays)),
			Text("PremiumTrialExpiresDescription"));

	/// <summary>
	/// Whole days left, rounded up and at least one: 2.3 days gives "3 days", an hour "1 day".
	/// </summary>
	private static string GetDaysText(TimeSpan timeRemaining)
	{
		// The floor of one also covers time already past: -2 days rounds to -2 and becomes 1.
		var days = Math.Max(1, (int)Math.Ceiling(timeRemaining.TotalDays));
		// The singular template is used only for exactly one day, so 1 gives DayTemplate and 2
		// gives DaysTemplate.
		return string.Format(Text(days == 1 ? "DayTemplate" : "DaysTemplate"), days);
	}

	private static (string, string) GetLifecycleCopy(LifecycleNotificationType type)
	{
		// Any value not listed, including one added to the enum later, falls back to the
		// MillionBlocksPerDay texts.
		var name = type switch
		{
			LifecycleNotificationType.ScheduleScan => "ScheduleScan",
			LifecycleNotificationType.VPN => "VPN",
			LifecycleNotificationType.RTP => "RTP",
			LifecycleNotificationType.Settings => "Settings",
			LifecycleNotificationType.SecurityStats => "SecurityStats",
			_ => "MillionBlocksPerDay"
		};
		// Keys are built from the name, so VPN looks up LifecycleVPNTitle and
		// LifecycleVPNDescription; a new name needs both keys in the translations.
		return (Text($"Lifecycle{name}Title"), Text($"Lifecycle{name}Description"));
	}

	/// <summary>
	/// A prompt names its threat kind by the threat name's prefix, as the notification weights do.
	/// </summary>
	private static string GetThreatKind(string? threatName) =>
		threatName?.ToUpperInvariant() is { } upper && (upper.StartsWith("PUP") || upper.StartsWith("PUM")) ? upper[..3] : "Malware";

	/// <summary>
	/// Malware uses MalwareBlocked as its header, while PUP gives PUPBlockedFull and
	/// GeneralBlockNotificationPUPDescription, matching the upper-case prefix GetThreatKind
	/// returns.
	/// </summary>
	private static (string, string) GetPromptCopy(string kind) =>
		(Text(kind == "Malware" ? "MalwareBlocked" : $"{kind}BlockedFull"), Text($"GeneralBlockNotification{kind}Description"));

	/// <summary>
	/// The AMSI copy is chosen by NotificationType, not by threat name. The quarantine and
	/// no-quarantine variants share texts, and any other type gets the malware texts.
	/// </summary>
	private static (string, string) GetAmsiPromptCopy(NotificationType type) => type switch
	{
		NotificationType.RtpBlockedPup or NotificationType.RtpBlockedPupNoQuarantine => (Text("PUPBlockedFull"), Text("PUPBlockedAmsiDescription")),
		NotificationType.RtpBlockedPum or NotificationType.RtpBlockedPumNoQuarantine => (Text("PUMBlockedFull"), Text("MalwareBlockedAmsiDescription")),
		_ => (Text("MalwareBlocked"), Text("MalwareBlockedAmsiDescription"))
	};

	/// <summary>
	/// Each call asks TranslationService anew, so the texts follow the language in effect when
	/// Create runs.
	/// </summary>
	private static string Text(string key) => TranslationService.GetValue(key);
}
