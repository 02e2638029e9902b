using System;
using System.IO;
using System.Linq;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Tray;
using PelvaZo.Tray.Interfaces;

namespace PelvaZo.NotificationFactories;

/// <summary>
/// Turns one raw notification into the tray view name, options and navigation values that
/// CustomTrayNotificationService shows. The view names are the names the tray views are
/// registered under; a notification with no tray view gives null, so nothing is shown.
/// </summary>
public class CustomTrayNotificationsFactory : ICustomTrayNotificationsFactory
{
	public const string WEBSITE_BLOCKED_VIEW = "WebsiteBlockedNotificationView";
	public const string WHATS_NEW_VIEW = "WhatsNewNotificationView";
	public const string WELCOME_TO_MB5_VIEW = "WelcomeToMb5NotificationView";
	public const string SIMPLE_VIEW = "SimpleNotificationView";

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
		_ => null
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
		parameters.NavigationParameters.Add("fileName",
			string.IsNullOrEmpty(notification.ProcessPath) ? string.Empty : Path.GetFileName(notification.ProcessPath));
		return parameters;
	}

	private static ITrayNotificationParameters CreateWhatsNew(WhatsNewNotification notification)
	{
		var content = notification.Content;
		var builder = new TrayNotificationParametersBuilder()
			.WithView(WHATS_NEW_VIEW)
			.WithTrayOptions(new TrayNotificationOptions { AutoDismiss = false })
			.WithHeader(content?.Headline ?? TranslationService.GetValue("WhatsNew"))
			.WithAutomationId("WhatsNewNotification");
		if (!string.IsNullOrEmpty(content?.CtaButtonText))
		{
			builder.WithPrimaryButtonText(content.CtaButtonText).WithPrimaryButtonName(content.CtaAction ?? string.Empty);
		}

		var parameters = builder.Build();
		parameters.NavigationParameters.Add("details",
			content?.BulletPoints.Select(b => b.BulletPointText).ToList() ?? new());
		parameters.NavigationParameters.Add("imageName", content?.ImageName);
		return parameters;
	}

	private static ITrayNotificationParameters CreateLicenseExpired(LicenseExpiredNotification notification)
	{
		// Whole days, rounded towards later: 2.3 days left is day 3, 0.5 days past expiry is day 0.
		var days = (int)Math.Ceiling(notification.TimeRemaining.TotalDays);
		var expired = notification.TimeRemaining <= TimeSpan.Zero;
		var (buttonText, automationId) = LicenseExpirationExperimentCopyProvider.GetButtonDetails(
			days, expired, notification.AutoRenewEnabled, hideRenew: false);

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
}
