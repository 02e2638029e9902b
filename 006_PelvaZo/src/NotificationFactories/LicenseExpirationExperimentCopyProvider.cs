/*
 * Chooses the localized title, description and primary-button copy for a license notification from
 * a signed day count, where the expired tables are keyed on values at or below zero. GetTitle and
 * GetDescription send a call to the expired tables when the expired flag is set or days is zero,
 * and otherwise to four countdown buckets. The expired tables then split by the auto-renew flag.
 * Every string comes from TranslationService by resource key, and some entries are passed through
 * string.Format with the day count or a value derived from it. The class holds no state, so calls
 * may come in any order.
 */
using System;
using PelvaZo.Services;

namespace PelvaZo.NotificationFactories;

/// <summary>
/// Provides experiment title, description and button copy for the protection-expiration
/// and license-expired notifications.
///
/// Title and description are pure-data switches (one TranslationService string per case, no logic).
/// </summary>
internal static class LicenseExpirationExperimentCopyProvider
{
	/// <summary>
	/// Days equal to zero counts as expired even when the flag is false, so a non-expired call with
	/// days 0 gets the first expired entry, because 0 matches the &gt; -2 arm. With expired true, a
	/// positive day count also lands in that first arm. A non-expired negative count takes the
	/// countdown path and falls into its last-week bucket.
	/// </summary>
	public static string GetTitle(int days, bool expired, bool autoRenewEnabled) =>
		expired || days == 0
			? GetExpiredTitle(days, autoRenewEnabled)
			: GetProtectionExpiringTitle(days);

	/// <summary>
	/// Uses the same routing test as GetTitle, and the description tables use the same thresholds
	/// as the title tables, so a title and description asked for with the same arguments always
	/// come from matching buckets.
	/// </summary>
	public static string GetDescription(int days, bool expired, bool autoRenewEnabled) =>
		expired || days == 0
			? GetExpiredDescription(days, autoRenewEnabled)
			: GetProtectionExpiringDescription(days);

	/// <summary>
	/// Returns the (button text, automation id) for the primary action button.
	/// When expired and not auto-renewing, days == -24 and days == -9 / -8
	/// show "Renew and keep my data".
	/// </summary>
	public static (string ButtonText, string AutomationId) GetButtonDetails(
		int days, bool expired, bool autoRenewEnabled, bool hideRenew)
	{
		// With hideRenew set, the button becomes Close and the expired override below is skipped.
		string key = hideRenew ? "Close" : "RenewNow";

		// Only an expired call without auto-renew can swap the label; auto-renewing or non-expired
		// calls keep RenewNow.
		if (expired && !autoRenewEnabled && !hideRenew)
		{
			// -9 and -8 are exactly the days of the > -10 arm in the expired tables, and -24 is
			// the > -25 arm. Example: days -9 gives key RenewAndKeepMyData and automation id
			// buttonRenewAndKeepMyData, while days -10 stays RenewNow.
			bool keepMyData = days == -24 || days is -9 or -8;
			key = keepMyData ? "RenewAndKeepMyData" : "RenewNow";
		}

		// The automation id is "button" + key, e.g. "buttonRenewNow".
		return (TranslationService.GetValue(key), $"button{key}");
	}

	/// <summary>
	/// Arms are tested top to bottom and the first match wins, so each threshold is the lower bound
	/// of a range: 22 and up is the month bucket, 15 to 21 three weeks, 8 to 14 two weeks, and
	/// everything from 7 down, including zero or negative input, the last week. Only the
	/// three-weeks title is read without formatting; the others get days as the format argument,
	/// e.g. days 10 gives the two-weeks title formatted with 10.
	/// </summary>
	private static string GetProtectionExpiringTitle(int days) => days switch
	{
		> 21 => string.Format(TranslationService.GetValue("ProtectionExpiresInMonthNotificationTitle"), days),
		> 14 => TranslationService.GetValue("ProtectionExpiresInThreeWeeksNotificationTitle"),
		> 7 => string.Format(TranslationService.GetValue("ProtectionExpiresInTwoWeeksNotificationTitle"), days),
		_ => string.Format(TranslationService.GetValue("ProtectionExpiresLastWeekNotificationTitle"), days),
	};

	/// <summary>
	/// Uses the same ranges as the countdown title, but here only the three-weeks description is
	/// formatted with days; e.g. days 18 yields that string formatted with 18.
	/// </summary>
	private static string GetProtectionExpiringDescription(int days) => days switch
	{
		> 21 => TranslationService.GetValue("ProtectionExpiresInMonthNotificationDescription"),
		> 14 => string.Format(TranslationService.GetValue("ProtectionExpiresInThreeWeeksNotificationDescription"), days),
		> 7 => TranslationService.GetValue("ProtectionExpiresInTwoWeeksNotificationDescription"),
		_ => TranslationService.GetValue("ProtectionExpiresLastWeekNotificationDescription"),
	};

	private static string GetExpiredTitle(int days, bool autoRenewEnabled)
	{
		// daysExpired is the positive count of days since expiry and daysPastSetEnd is 30 minus
		// that count: days -23 gives 23 and 7, and days -28 gives 28 and 2. Both are computed
		// before the branch even though most arms ignore them. Math.Abs throws OverflowException
		// for int.MinValue.
		var daysExpired = Math.Abs(days);
		var daysPastSetEnd = 30 - daysExpired;

		// The auto-renew and non-auto-renew tables share identical thresholds, but they read
		// different keys and format different arms.
		if (autoRenewEnabled)
		{
			// The first matching arm wins, so each arm holds a range. The single days are -1 to
			// -7, with the first arm also taking anything above -2. Pairs follow: -8/-9, -10/-11,
			// -12/-13 and -14/-15, then the single day -16. Pairs again: -17/-18, -19/-20 and
			// -21/-22. Single days -23 to -28 come next, and the default covers -29 and below.
			// Formatted arms: -12/-13 take daysExpired, and -23, -24 and -28 take daysPastSetEnd
			// (7, 6, 2). Moving an arm above a higher threshold would swallow the later ones.
			return days switch
			{
				> -2 => TranslationService.GetValue("SubscriptionExpiredFirstSetFirstARYesNotificationTitle"),
				> -3 => TranslationService.GetValue("SubscriptionExpiredFirstSetSecondARYesNotificationTitle"),
				> -4 => TranslationService.GetValue("SubscriptionExpiredFirstSetThirdARYesNotificationTitle"),
				> -5 => TranslationService.GetValue("SubscriptionExpiredFirstSetFourthARYesNotificationTitle"),
				> -6 => TranslationService.GetValue("SubscriptionExpiredFirstSetFifthARYesNotificationTitle"),
				> -7 => TranslationService.GetValue("SubscriptionExpiredFirstSetSixthARYesNotificationTitle"),
				> -8 => TranslationService.GetValue("SubscriptionExpiredFirstSetLastARYesNotificationTitle"),
				> -10 => TranslationService.GetValue("SubscriptionExpiredSecondSetFirstARYesNotificationTitle"),
				> -12 => TranslationService.GetValue("SubscriptionExpiredSecondSetSecondARYesNotificationTitle"),
				> -14 => string.Format(TranslationService.GetValue("SubscriptionExpiredSecondSetThirdARYesNotificationTitle"), daysExpired),
				> -16 => TranslationService.GetValue("SubscriptionExpiredSecondSetFourthARYesNotificationTitle"),
				> -17 => TranslationService.GetValue("SubscriptionExpiredSecondSetFifthARYesNotificationTitle"),
				> -19 => TranslationService.GetValue("SubscriptionExpiredSecondSetSixthARYesNotificationTitle"),
				> -21 => TranslationService.GetValue("SubscriptionExpiredSecondSetSeventhARYesNotificationTitle"),
				> -23 => TranslationService.GetValue("SubscriptionExpiredSecondSetLastARYesNotificationTitle"),
				> -24 => string.Format(TranslationService.GetValue("SubscriptionExpiredThirdSetFirstARYesNotificationTitle"), daysPastSetEnd),
				> -25 => string.Format(TranslationService.GetValue("SubscriptionExpiredThirdSetSecondARYesNotificationTitle"), daysPastSetEnd),
				> -26 => TranslationService.GetValue("SubscriptionExpiredThirdSetThirdARYesNotificationTitle"),
				> -27 => TranslationService.GetValue("SubscriptionExpiredThirdSetFourthARYesNotificationTitle"),
				> -28 => TranslationService.GetValue("SubscriptionExpiredThirdSetFifthARYesNotificationTitle"),
				> -29 => string.Format(TranslationService.GetValue("SubscriptionExpiredThirdSetSixthARYesNotificationTitle"), daysPastSetEnd),
				_ => TranslationService.GetValue("SubscriptionExpiredThirdSetLastARYesNotificationTitle"),
			};
		}

		// Without auto-renew, days -6 and -14/-15 are formatted with daysExpired (6, 14 or 15).
		// Days -23, -25, -26 and -28 are formatted with daysPastSetEnd, giving 7, 5, 4 and 2.
		return days switch
		{
			> -2 => TranslationService.GetValue("SubscriptionExpiredFirstSetFirstARNoNotificationTitle"),
			> -3 => TranslationService.GetValue("SubscriptionExpiredFirstSetSecondARNoNotificationTitle"),
			> -4 => TranslationService.GetValue("SubscriptionExpiredFirstSetThirdARNoNotificationTitle"),
			> -5 => TranslationService.GetValue("SubscriptionExpiredFirstSetFourthARNoNotificationTitle"),
			> -6 => TranslationService.GetValue("SubscriptionExpiredFirstSetFifthARNoNotificationTitle"),
			> -7 => string.Format(TranslationService.GetValue("SubscriptionExpiredFirstSetSixthARNoNotificationTitle"), daysExpired),
			> -8 => TranslationService.GetValue("SubscriptionExpiredFirstSetLastARNoNotificationTitle"),
			> -10 => TranslationService.GetValue("SubscriptionExpiredSecondSetFirstARNoNotificationTitle"),
			> -12 => TranslationService.GetValue("SubscriptionExpiredSecondSetSecondARNoNotificationTitle"),
			> -14 => TranslationService.GetValue("SubscriptionExpiredSecondSetThirdARNoNotificationTitle"),
			> -16 => string.Format(TranslationService.GetValue("SubscriptionExpiredSecondSetFourthARNoNotificationTitle"), daysExpired),
			> -17 => TranslationService.GetValue("SubscriptionExpiredSecondSetFifthARNoNotificationTitle"),
			> -19 => TranslationService.GetValue("SubscriptionExpiredSecondSetSixthARNoNotificationTitle"),
			> -21 => TranslationService.GetValue("SubscriptionExpiredSecondSetSeventhARNoNotificationTitle"),
			> -23 => TranslationService.GetValue("SubscriptionExpiredSecondSetLastARNoNotificationTitle"),
			> -24 => string.Format(TranslationService.GetValue("SubscriptionExpiredThirdSetFirstARNoNotificationTitle"), daysPastSetEnd),
			> -25 => TranslationService.GetValue("SubscriptionExpiredThirdSetSecondARNoNotificationTitle"),
			> -26 => string.Format(TranslationService.GetValue("SubscriptionExpiredThirdSetThirdARNoNotificationTitle"), daysPastSetEnd),
			> -27 => string.Format(TranslationService.GetValue("SubscriptionExpiredThirdSetFourthARNoNotificationTitle"), daysPastSetEnd),
			> -28 => TranslationService.GetValue("SubscriptionExpiredThirdSetFifthARNoNotificationTitle"),
			> -29 => string.Format(TranslationService.GetValue("SubscriptionExpiredThirdSetSixthARNoNotificationTitle"), daysPastSetEnd),
			_ => TranslationService.GetValue("SubscriptionExpiredThirdSetLastARNoNotificationTitle"),
		};
	}

	private static string GetExpiredDescription(int days, bool autoRenewEnabled)
	{
		// These are derived exactly as in GetExpiredTitle, and only the non-auto-renew branch
		// below reads them.
		var daysExpired = Math.Abs(days);
		var daysPastSetEnd = 30 - daysExpired;

		if (autoRenewEnabled)
		{
			// Every arm in this branch reads a plain string with no formatting, over the same
			// ranges as the title tables.
			return days switch
			{
				> -2 => TranslationService.GetValue("SubscriptionExpiredFirstSetFirstARYesNotificationDescription"),
				> -3 => TranslationService.GetValue("SubscriptionExpiredFirstSetSecondARYesNotificationDescription"),
				> -4 => TranslationService.GetValue("SubscriptionExpiredFirstSetThirdARYesNotificationDescription"),
				> -5 => TranslationService.GetValue("SubscriptionExpiredFirstSetFourthARYesNotificationDescription"),
				> -6 => TranslationService.GetValue("SubscriptionExpiredFirstSetFifthARYesNotificationDescription"),
				> -7 => TranslationService.GetValue("SubscriptionExpiredFirstSetSixthARYesNotificationDescription"),
				> -8 => TranslationService.GetValue("SubscriptionExpiredFirstSetLastARYesNotificationDescription"),
				> -10 => TranslationService.GetValue("SubscriptionExpiredSecondSetFirstARYesNotificationDescription"),
				> -12 => TranslationService.GetValue("SubscriptionExpiredSecondSetSecondARYesNotificationDescription"),
				> -14 => TranslationService.GetValue("SubscriptionExpiredSecondSetThirdARYesNotificationDescription"),
				> -16 => TranslationService.GetValue("SubscriptionExpiredSecondSetFourthARYesNotificationDescription"),
				> -17 => TranslationService.GetValue("SubscriptionExpiredSecondSetFifthARYesNotificationDescription"),
				> -19 => TranslationService.GetValue("SubscriptionExpiredSecondSetSixthARYesNotificationDescription"),
				> -21 => TranslationService.GetValue("SubscriptionExpiredSecondSetSeventhARYesNotificationDescription"),
				> -23 => TranslationService.GetValue("SubscriptionExpiredSecondSetLastARYesNotificationDescription"),
				> -24 => TranslationService.GetValue("SubscriptionExpiredThirdSetFirstARYesNotificationDescription"),
				> -25 => TranslationService.GetValue("SubscriptionExpiredThirdSetSecondARYesNotificationDescription"),
				> -26 => TranslationService.GetValue("SubscriptionExpiredThirdSetThirdARYesNotificationDescription"),
				> -27 => TranslationService.GetValue("SubscriptionExpiredThirdSetFourthARYesNotificationDescription"),
				> -28 => TranslationService.GetValue("SubscriptionExpiredThirdSetFifthARYesNotificationDescription"),
				> -29 => TranslationService.GetValue("SubscriptionExpiredThirdSetSixthARYesNotificationDescription"),
				_ => TranslationService.GetValue("SubscriptionExpiredThirdSetLastARYesNotificationDescription"),
			};
		}

		// Three arms are formatted here: days -7 with daysExpired (7), and days -24 and -27 with
		// daysPastSetEnd (6 and 3).
		return days switch
		{
			> -2 => TranslationService.GetValue("SubscriptionExpiredFirstSetFirstARNoNotificationDescription"),
			> -3 => TranslationService.GetValue("SubscriptionExpiredFirstSetSecondARNoNotificationDescription"),
			> -4 => TranslationService.GetValue("SubscriptionExpiredFirstSetThirdARNoNotificationDescription"),
			> -5 => TranslationService.GetValue("SubscriptionExpiredFirstSetFourthARNoNotificationDescription"),
			> -6 => TranslationService.GetValue("SubscriptionExpiredFirstSetFifthARNoNotificationDescription"),
			> -7 => TranslationService.GetValue("SubscriptionExpiredFirstSetSixthARNoNotificationDescription"),
			> -8 => string.Format(TranslationService.GetValue("SubscriptionExpiredFirstSetLastARNoNotificationDescription"), daysExpired),
			> -10 => TranslationService.GetValue("SubscriptionExpiredSecondSetFirstARNoNotificationDescription"),
			> -12 => TranslationService.GetValue("SubscriptionExpiredSecondSetSecondARNoNotificationDescription"),
			> -14 => TranslationService.GetValue("SubscriptionExpiredSecondSetThirdARNoNotificationDescription"),
			> -16 => TranslationService.GetValue("SubscriptionExpiredSecondSetFourthARNoNotificationDescription"),
			> -17 => TranslationService.GetValue("SubscriptionExpiredSecondSetFifthARNoNotificationDescription"),
			> -19 => TranslationService.GetValue("SubscriptionExpiredSecondSetSixthARNoNotificationDescription"),
			> -21 => TranslationService.GetValue("SubscriptionExpiredSecondSetSeventhARNoNotificationDescription"),
			> -23 => TranslationService.GetValue("SubscriptionExpiredSecondSetLastARNoNotificationDescription"),
			> -24 => TranslationService.GetValue("SubscriptionExpiredThirdSetFirstARNoNotificationDescription"),
			> -25 => string.Format(TranslationService.GetValue("SubscriptionExpiredThirdSetSecondARNoNotificationDescription"), daysPastSetEnd),
			> -26 => TranslationService.GetValue("SubscriptionExpiredThirdSetThirdARNoNotificationDescription"),
			> -27 => TranslationService.GetValue("SubscriptionExpiredThirdSetFourthARNoNotificationDescription"),
			> -28 => string.Format(TranslationService.GetValue("SubscriptionExpiredThirdSetFifthARNoNotificationDescription"), daysPastSetEnd),
			> -29 => TranslationService.GetValue("SubscriptionExpiredThirdSetSixthARNoNotificationDescription"),
			_ => TranslationService.GetValue("SubscriptionExpiredThirdSetLastARNoNotificationDescription"),
		};
	}
}
