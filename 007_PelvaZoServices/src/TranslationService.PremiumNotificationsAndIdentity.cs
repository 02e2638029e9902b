/*
 * Fills the shared static s_dictionary with English display text, keyed by string identifiers.
 * Each private static method covers one screen or area: renewal and expiry notifications, the
 * dashboard news teaser, third-party antivirus status, the new-version welcome dialog, the
 * identity and digital footprint screens, script-scan blocks, blocked drivers and the first-run
 * welcome page. The methods only add entries and never read them back. A key exists only after the
 * method that adds it has run. Because every method writes into the same dictionary, keys from
 * different sections share one namespace. Some values hold a composite-format {0} that the caller
 * must fill in. Other values have their numbers written into the text.
 */
using PelvaZo.Core;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services
{
    public partial class TranslationService
    {
        #region Notifications

        /// <summary>
        /// Fills the English reminder text for subscription expiry and payment problems. Keys must
        /// match the ones callers look up exactly; a misspelled key here means that message is
        /// never found.
        /// </summary>
        private static void AddPremiumNotifications()
        {
            // The one-day wording has its own key so the text never reads "1 days". The caller
            // must choose this key or the next one by the day count.
            s_dictionary.Add("SubscriptionExpiresInDayNotificationTitle", "Your subscription expires in 1 day");
            // {0} is a composite format placeholder. The caller must pass the number of days when
            // formatting; if it doesn't, the braces appear literally on screen.
            s_dictionary.Add("SubscriptionExpiresInDaysNotificationTitle", "Your subscription expires in {0} days");
            // This description has no placeholder and no day count, so it goes with either the
            // one-day title or the many-days title without any formatting.
            s_dictionary.Add("ExpiresNotificationDescription", "Renew now to avoid losing real-time protection against malware, bad websites, and other threats.");
            // The plain expired title and the AutoRenew title on the next line are separate keys.
            // The AutoRenew wording speaks of a problem rather than an expiry, in line with the
            // AutoRenew descriptions below, which describe a failed renewal.
            s_dictionary.Add("SubscriptionExpiredNotificationTitle", "Your subscription has expired");
            // "There’s" uses a typographic apostrophe (’). A comparison against the same word
            // typed with an ASCII apostrophe will not match this value.
            s_dictionary.Add("SubscriptionExpiredAutoRenewNotificationTitle", "There’s a problem with your subscription");
            // This heading and the next one differ only in the reason they give. The next one
            // names a payment issue, so the caller picks between them by whether a payment failed.
            s_dictionary.Add("SubscriptionExpiredActionNeededToResumeProtection", "Action needed to resume protection");
            s_dictionary.Add("SubscriptionExpiredActionNeededPaymentIssue", "Action needed: Payment Issue");
            // This value says the user is now on a free, limited version. It embeds the product
            // name as literal text, as several other values in this file do, so a change of name
            // means editing each of them.
            s_dictionary.Add("ExpiredNotificationDescription", "You are now running a free, limited version of Draberia. Renew now to restore real-time protection against malware, bad websites, and other threats.");
            // This pairs with the AutoRenew title and describes a renewal that could not be made.
            // It has no placeholder.
            s_dictionary.Add("ExpiredNotificationAutoRenewDescription", "We were unable to renew your subscription. Please renew now to resume coverage and ensure you're protected.");
            // This key pairs with the next one the same way as the titles above: use this one when
            // more than one day is left, and the "OneDay" key when exactly one is left.
            s_dictionary.Add("ExpiredNotificationAutoRenewDescriptionLastWeek", "We were unable to complete your renewal. You have {0} days left to renew your subscription and resume your protection.");
            // Example: with 3 days left, formatting the LastWeek key with 3 gives "…You have 3
            // days left to renew…". With 1 day left, the caller takes this key instead, which
            // already reads "1 day" and takes no argument.
            s_dictionary.Add("ExpiredNotificationAutoRenewDescriptionLastWeekOneDay", "We were unable to complete your renewal. You have 1 day left to renew your subscription and resume your protection.");
            // This wording covers the final day with no number in it, so it needs no format
            // argument.
            s_dictionary.Add("ExpiredNotificationAutoRenewDescriptionLastDay", "We were unable to complete your renewal. Today is the last day to renew your subscription and resume real-time protection against malware and viruses.");
            // Neither this LastWeek description nor the LastDay one below has a placeholder,
            // unlike the AutoRenew LastWeek text. A day count passed when formatting them leaves
            // the output unchanged.
            s_dictionary.Add("ExpiredNotificationDescriptionLastWeek", "You are now running a free version of Draberia. Renew now to restore your premium features with always-on protection against malware and viruses.");
            // This is the last-day text for the case with no payment problem. It parallels the
            // AutoRenew LastDay text but keeps the "premium features" wording of the LastWeek
            // description above.
            s_dictionary.Add("ExpiredNotificationDescriptionLastDay", "Today is the last day to renew your subscription. Renew now to restore your premium features with always-on protection against malware and viruses.");
            // This is a short action label with no placeholder, and it is not tied to any one
            // notification set.
            s_dictionary.Add("RenewAndKeepMyData", "Renew and keep my data");
            // The ProtectionExpires keys (month, three weeks, two weeks, last week) each take the
            // remaining day count as {0}. The only exceptions are the three-weeks title and the
            // two-weeks and last-week descriptions, which have no placeholder.
            s_dictionary.Add("ProtectionExpiresInMonthNotificationTitle", "Your protection ends in {0} days");
            // The month description has no {0}, so for the month step only the title needs the day
            // count.
            s_dictionary.Add("ProtectionExpiresInMonthNotificationDescription", "You've been protected every day since you signed up. One click to make sure that doesn't change.");
            // The three-weeks title is fixed text. For this step the count moves to the
            // description on the next line, so the number goes to the description and not to the
            // title.
            s_dictionary.Add("ProtectionExpiresInThreeWeeksNotificationTitle", "Don't let your protection lapse");
            // Example: formatting with 21 gives "Threats don't wait. You have 21 days to renew,
            // and we'll handle the rest, like we always have."
            s_dictionary.Add("ProtectionExpiresInThreeWeeksNotificationDescription", "Threats don't wait. You have {0} days to renew, and we'll handle the rest, like we always have.");
            // The two-weeks title takes {0}. With 14 it reads "Your coverage ends in 14 days",
            // while its description is fixed.
            s_dictionary.Add("ProtectionExpiresInTwoWeeksNotificationTitle", "Your coverage ends in {0} days");
            s_dictionary.Add("ProtectionExpiresInTwoWeeksNotificationDescription", "Real-time threat blocking stops. Your scan history goes with it. Renew now and stay covered.");
            // The last-week title takes {0}. Formatting it with 5 gives "Your subscription ends in
            // 5 days", and the description on the next line is fixed.
            s_dictionary.Add("ProtectionExpiresLastWeekNotificationTitle", "Your subscription ends in {0} days");
            s_dictionary.Add("ProtectionExpiresLastWeekNotificationDescription", "Scan history, real-time protection, threat blocking. Last chance to stay covered.");

            //Protection Expired - No Payment Issue (ARNone)
            s_dictionary.Add("SubscriptionExpiredFirstSetFirstARNoNotificationTitle", "Your subscription has expired");
            // Each set runs First through Last, and every step has a Title key and a Description
            // key. A new step needs both keys, or the lookup for the missing one fails.
            s_dictionary.Add("SubscriptionExpiredFirstSetFirstARNoNotificationDescription", "Renewing takes less than a minute. Your protection, scan history and settings pick up right where they left off.");
            // Step names run First, Second, Third, Fourth, Fifth, Sixth, then Last. A caller that
            // builds keys from a step index must map the final step to "Last", not "Seventh", for
            // this set.
            s_dictionary.Add("SubscriptionExpiredFirstSetSecondARNoNotificationTitle", "Pick up where you left off");
            s_dictionary.Add("SubscriptionExpiredFirstSetSecondARNoNotificationDescription", "Your device is unprotected. One click restores real-time threat blocking, scanning and your full history instantly.");
            s_dictionary.Add("SubscriptionExpiredFirstSetThirdARNoNotificationTitle", "Your device is on its own right now");
            s_dictionary.Add("SubscriptionExpiredFirstSetThirdARNoNotificationDescription", "Real-time scanning is off. Threats are no longer being caught before they reach you. Renew to get back to full protection.");
            // Both strings of the Fourth step are fixed text and need no argument.
            s_dictionary.Add("SubscriptionExpiredFirstSetFourthARNoNotificationTitle", "Still thinking about it?");
            s_dictionary.Add("SubscriptionExpiredFirstSetFourthARNoNotificationDescription", "No setup, no hassle. Renewing picks up exactly where your protection stopped.");
            // The "0" in this title is part of the text, not a placeholder. It is shown exactly as
            // written and needs no argument.
            s_dictionary.Add("SubscriptionExpiredFirstSetFifthARNoNotificationTitle", "Threats blocked this week: 0");
            s_dictionary.Add("SubscriptionExpiredFirstSetFifthARNoNotificationDescription", "Without real-time protection, threats are getting through undetected. Trusted by millions, one click to get back on track.");
            // This title reuses the "{0} days" pattern, so the caller must supply the count of
            // days without protection.
            s_dictionary.Add("SubscriptionExpiredFirstSetSixthARNoNotificationTitle", "{0} days without real-time protection");
            // Unlike its title, this Sixth-step description is fixed text.
            s_dictionary.Add("SubscriptionExpiredFirstSetSixthARNoNotificationDescription", "Every day unprotected is a day threats go undetected. Renewing now restores everything instantly.");
            // "A week" in this title is literal wording. Only the description below reflects the
            // number passed in.
            s_dictionary.Add("SubscriptionExpiredFirstSetLastARNoNotificationTitle", "A week without protection");
            // The placeholder is in the description, not the title. Callers must format this
            // description string with the day count.
            s_dictionary.Add("SubscriptionExpiredFirstSetLastARNoNotificationDescription", "Your device has been exposed for {0} days. It takes less than a minute to get fully covered again.");

            // The second set follows the same First..Last naming as the first. Only the Seventh
            // step exists here and not in the first set's lists, so step counts differ between
            // sets.
            s_dictionary.Add("SubscriptionExpiredSecondSetFirstARNoNotificationTitle", "Don't lose your protection history");
            // Across the second ARNo set, the only string with {0} is the Fourth title. Every
            // other title and description here is fixed.
            s_dictionary.Add("SubscriptionExpiredSecondSetFirstARNoNotificationDescription", "Your scan history, quarantine log and threat data are still saved. Renew now to keep them.");
            s_dictionary.Add("SubscriptionExpiredSecondSetSecondARNoNotificationTitle", "Nothing to set up. Everything's waiting");
            s_dictionary.Add("SubscriptionExpiredSecondSetSecondARNoNotificationDescription", "Your scan history, settings and premium features are exactly where you left them. One click and you're back.");
            s_dictionary.Add("SubscriptionExpiredSecondSetThirdARNoNotificationTitle", "Your protection history is still intact");
            s_dictionary.Add("SubscriptionExpiredSecondSetThirdARNoNotificationDescription", "Renew now to keep access to your full history and get back to real-time protection.");
            // This is the one placeholder in the second ARNo set. Example: after 10 days without
            // protection, formatting gives "10 days without real-time protection".
            s_dictionary.Add("SubscriptionExpiredSecondSetFourthARNoNotificationTitle", "{0} days without real-time protection");
            s_dictionary.Add("SubscriptionExpiredSecondSetFourthARNoNotificationDescription", "Your device is running without real-time threat blocking. Renew now and we'll pick up from here.");
            s_dictionary.Add("SubscriptionExpiredSecondSetFifthARNoNotificationTitle", "Your protection is ready to restart");
            s_dictionary.Add("SubscriptionExpiredSecondSetFifthARNoNotificationDescription", "Takes less than a minute to get back to full protection against threats.");
            s_dictionary.Add("SubscriptionExpiredSecondSetSixthARNoNotificationTitle", "We've kept everything just as you left it");
            s_dictionary.Add("SubscriptionExpiredSecondSetSixthARNoNotificationDescription", "Your scan logs, quarantine history and premium settings are all still here. Renew now before they're gone for good.");
            // The Seventh step exists only in the second sets, ARNo and ARYes. The first and third
            // sets go from Sixth straight to Last, so a caller stepping through sets must not
            // assume every set has the same number of steps.
            s_dictionary.Add("SubscriptionExpiredSecondSetSeventhARNoNotificationTitle", "Still covered? No. Still all here? Yes.");
            s_dictionary.Add("SubscriptionExpiredSecondSetSeventhARNoNotificationDescription", "Your scan history, quarantine log and settings are saved.");
            // This is the last step of the second set. Its "for now" leads into the third set,
            // whose strings count down to deletion.
            s_dictionary.Add("SubscriptionExpiredSecondSetLastARNoNotificationTitle", "Your data is still saved, for now");
            s_dictionary.Add("SubscriptionExpiredSecondSetLastARNoNotificationDescription", "Scan logs, quarantine history and premium settings are all waiting. Renew now before permanent deletion starts.");

            // In the third set, most titles or descriptions carry {0}, the days left before
            // deletion. Strings without it, such as the Fifth title, should not be passed a count.
            s_dictionary.Add("SubscriptionExpiredThirdSetFirstARNoNotificationTitle", "{0} days left to save your data");
            // In the third ARNo set, the titles of the First, Third, Fourth and Sixth steps carry
            // {0}, and so do the descriptions of the Second and Fifth steps. For each step the
            // caller must format whichever of the two strings holds the placeholder.
            s_dictionary.Add("SubscriptionExpiredThirdSetFirstARNoNotificationDescription", "Your scan history, quarantine log and premium features will be permanently deleted soon.");
            s_dictionary.Add("SubscriptionExpiredThirdSetSecondARNoNotificationTitle", "Your premium features expire soon");
            // Example: with 5 days before deletion, formatting gives "In 5 days your scan history,
            // quarantine log and protection data are permanently gone. One click to keep
            // everything."
            s_dictionary.Add("SubscriptionExpiredThirdSetSecondARNoNotificationDescription", "In {0} days your scan history, quarantine log and protection data are permanently gone. One click to keep everything.");
            s_dictionary.Add("SubscriptionExpiredThirdSetThirdARNoNotificationTitle", "{0} days left to keep your protection history");
            s_dictionary.Add("SubscriptionExpiredThirdSetThirdARNoNotificationDescription", "Your premium data disappears soon. Renew today and keep your full protection history.");
            s_dictionary.Add("SubscriptionExpiredThirdSetFourthARNoNotificationTitle", "{0} days left to renew");
            s_dictionary.Add("SubscriptionExpiredThirdSetFourthARNoNotificationDescription", "Your scan history, quarantine log and premium settings will be permanently deleted when the window closes. Renew now to keep everything.");
            s_dictionary.Add("SubscriptionExpiredThirdSetFifthARNoNotificationTitle", "Your history will soon disappear");
            // Example: formatting with 3 gives "In 3 days, your scan history, quarantine log and
            // premium settings are deleted and can't be recovered. Renew now to keep them."
            s_dictionary.Add("SubscriptionExpiredThirdSetFifthARNoNotificationDescription", "In {0} days, your scan history, quarantine log and premium settings are deleted and can't be recovered. Renew now to keep them.");
            // This title has the same text as the First-step title of this set. The keys are
            // distinct, but for the same count they produce identical wording.
            s_dictionary.Add("SubscriptionExpiredThirdSetSixthARNoNotificationTitle", "{0} days left to save your data");
            // The title takes {0}, but this description has its day count written out in the text.
            // It is not filled in from a format argument.
            s_dictionary.Add("SubscriptionExpiredThirdSetSixthARNoNotificationDescription", "Your scan logs, quarantine history and premium settings will be gone permanently in two days. One click keeps everything.");
            // The Last step of the third set has no placeholder in either string. The final day is
            // conveyed by the words "Last day" and "today".
            s_dictionary.Add("SubscriptionExpiredThirdSetLastARNoNotificationTitle", "Last day to keep your protection history");
            s_dictionary.Add("SubscriptionExpiredThirdSetLastARNoNotificationDescription", "Your scan history and premium data will be deleted. Renew today to keep them.");

            //Protection Expired - Payment Issue (ARYes)
            s_dictionary.Add("SubscriptionExpiredFirstSetFirstARYesNotificationTitle", "Quick fix: update your payment method");
            // The ARYes keys mirror the ARNo layout (set and step names with Title/Description
            // suffixes). The caller can pick between the two families by swapping only the
            // ARNo/ARYes part of the key.
            s_dictionary.Add("SubscriptionExpiredFirstSetFirstARYesNotificationDescription", "Your card on file was declined. Takes 30 seconds to update and your protection resumes instantly.");
            // No title or description in the first ARYes set has a placeholder. In the first ARNo
            // set, the Sixth title and the Last description do. Swapping ARNo for ARYes in a key
            // can therefore change whether a format argument is needed.
            s_dictionary.Add("SubscriptionExpiredFirstSetSecondARYesNotificationTitle", "Your protection stopped due to a payment issue");
            s_dictionary.Add("SubscriptionExpiredFirstSetSecondARYesNotificationDescription", "No setup needed. Update your card now and real-time protection resumes right away.");
            s_dictionary.Add("SubscriptionExpiredFirstSetThirdARYesNotificationTitle", "One click to get your protection back");
            // "30 seconds" here, and in several ARYes descriptions below, is literal text. It is
            // not formatted in.
            s_dictionary.Add("SubscriptionExpiredFirstSetThirdARYesNotificationDescription", "Your card was declined. Update your payment in 30 seconds and everything restores automatically.");
            s_dictionary.Add("SubscriptionExpiredFirstSetFourthARYesNotificationTitle", "Real-time protection is off");
            s_dictionary.Add("SubscriptionExpiredFirstSetFourthARYesNotificationDescription", "A payment issue stopped your coverage. Update your card now to get back to full protection instantly.");
            s_dictionary.Add("SubscriptionExpiredFirstSetFifthARYesNotificationTitle", "Your protection is paused");
            s_dictionary.Add("SubscriptionExpiredFirstSetFifthARYesNotificationDescription", "A payment issue is keeping your real-time protection offline. Update your card to pick up right where you left off. No re-purchase needed.");
            s_dictionary.Add("SubscriptionExpiredFirstSetSixthARYesNotificationTitle", "Still unprotected? One update fixes that");
            s_dictionary.Add("SubscriptionExpiredFirstSetSixthARYesNotificationDescription", "Your card couldn't process the renewal. Update your payment in 30 seconds and your protection comes straight back.");
            // "A week on" is literal wording, and this Last title takes no count.
            s_dictionary.Add("SubscriptionExpiredFirstSetLastARYesNotificationTitle", "A week on. One small fix still needed");
            s_dictionary.Add("SubscriptionExpiredFirstSetLastARYesNotificationDescription", "Your payment didn't go through, but your subscription is still recoverable. Update your card now and pick up exactly where you left off.");

            // Like the second ARNo set, the second ARYes set has a Seventh step before Last. Both
            // second sets therefore have eight steps, while the first and third sets have seven.
            s_dictionary.Add("SubscriptionExpiredSecondSetFirstARYesNotificationTitle", "Your plan is waiting");
            s_dictionary.Add("SubscriptionExpiredSecondSetFirstARYesNotificationDescription", "Update your payment method in 30 seconds and your full protection, scan history and settings come straight back.");
            s_dictionary.Add("SubscriptionExpiredSecondSetSecondARYesNotificationTitle", "Your subscription is still recoverable");
            s_dictionary.Add("SubscriptionExpiredSecondSetSecondARYesNotificationDescription", "Real-time protection stopped, but your plan, history and settings are all still here. One update gets everything back.");
            // The day count here is days since the card was declined, passed as {0}.
            s_dictionary.Add("SubscriptionExpiredSecondSetThirdARYesNotificationTitle", "{0} days since your card was declined");
            // The description for this step is fixed. Only its title takes the day count.
            s_dictionary.Add("SubscriptionExpiredSecondSetThirdARYesNotificationDescription", "Real-time protection is still off. Update your payment method now and we'll pick up exactly where we left off.");
            s_dictionary.Add("SubscriptionExpiredSecondSetFourthARYesNotificationTitle", "Your scan history and settings are safe");
            s_dictionary.Add("SubscriptionExpiredSecondSetFourthARYesNotificationDescription", "We've held onto everything. Update your card and your full protection history, quarantine log and premium features come straight back.");
            s_dictionary.Add("SubscriptionExpiredSecondSetFifthARYesNotificationTitle", "No need to start from scratch");
            s_dictionary.Add("SubscriptionExpiredSecondSetFifthARYesNotificationDescription", "Your plan, protection history and settings are all still saved. Update your payment method and we'll restore everything instantly.");
            s_dictionary.Add("SubscriptionExpiredSecondSetSixthARYesNotificationTitle", "Something simple is keeping your protection offline");
            s_dictionary.Add("SubscriptionExpiredSecondSetSixthARYesNotificationDescription", "A payment issue is all that's standing between you and full coverage. Update your card now to get back on track.");
            s_dictionary.Add("SubscriptionExpiredSecondSetSeventhARYesNotificationTitle", "Your data is still here. Your payment info needs updating");
            // The em dash (—) is a literal character in the value. Keep it as it is when editing
            // or comparing.
            s_dictionary.Add("SubscriptionExpiredSecondSetSeventhARYesNotificationDescription", "Scan history, quarantine log, premium settings — all saved. Fix the payment and they're all back in seconds.");
            s_dictionary.Add("SubscriptionExpiredSecondSetLastARYesNotificationTitle", "Getting close to losing your protection history");
            s_dictionary.Add("SubscriptionExpiredSecondSetLastARYesNotificationDescription", "Your scan logs and premium settings are still recoverable, but not for much longer. Update your payment method now.");

            // The third-set ARYes titles with {0} expect the days left before the plan can no
            // longer be recovered.
            s_dictionary.Add("SubscriptionExpiredThirdSetFirstARYesNotificationTitle", "{0} days left to keep your plan");
            s_dictionary.Add("SubscriptionExpiredThirdSetFirstARYesNotificationDescription", "Your current plan and protection history are still recoverable. Update your card now to keep them.");
            // Example: with 4 days left this title reads "4 days left. Your history is still
            // recoverable".
            s_dictionary.Add("SubscriptionExpiredThirdSetSecondARYesNotificationTitle", "{0} days left. Your history is still recoverable");
            s_dictionary.Add("SubscriptionExpiredThirdSetSecondARYesNotificationDescription", "Your subscription and all your protection data can still be restored. Update your card now before the window closes.");
            // In the third ARYes set, only the First, Second and Sixth titles carry {0}. All of
            // its descriptions are fixed text, unlike the third ARNo set, where some descriptions
            // take the count.
            s_dictionary.Add("SubscriptionExpiredThirdSetThirdARYesNotificationTitle", "One card update keeps your whole history");
            s_dictionary.Add("SubscriptionExpiredThirdSetThirdARYesNotificationDescription", "Your plan, scan history and protection data are still saved. Update your payment now to keep them and avoid starting over.");
            s_dictionary.Add("SubscriptionExpiredThirdSetFourthARYesNotificationTitle", "The only thing stopping your protection is a card update");
            s_dictionary.Add("SubscriptionExpiredThirdSetFourthARYesNotificationDescription", "Scan history, quarantine log and premium settings are all still here. Fix your payment in 30 seconds to get them back.");
            s_dictionary.Add("SubscriptionExpiredThirdSetFifthARYesNotificationTitle", "Your payment info needs updating");
            s_dictionary.Add("SubscriptionExpiredThirdSetFifthARYesNotificationDescription", "Update your card now to keep your current plan and protection history. No need to start over.");
            s_dictionary.Add("SubscriptionExpiredThirdSetSixthARYesNotificationTitle", "{0} days to keep your protection history");
            s_dictionary.Add("SubscriptionExpiredThirdSetSixthARYesNotificationDescription", "After that, your subscription and protection data may no longer be recoverable. Update your card today.");
            // As in the third ARNo set, the Last step has no placeholder, and "today" carries the
            // final-day meaning.
            s_dictionary.Add("SubscriptionExpiredThirdSetLastARYesNotificationTitle", "Last chance: resume your protection today");
            s_dictionary.Add("SubscriptionExpiredThirdSetLastARYesNotificationDescription", "After today, you'll need to re-purchase. Update your card now to keep your current subscription and protection history.");

        }

        #endregion Notifications

        #region CustomDashboard

        /// <summary>
        /// Text for the news teaser on the dashboard.
        /// </summary>
        private static void AddCustomDashboard()
        {
            // "ReadMore" is a generic key. Since every section writes to the one dictionary, any
            // lookup of "ReadMore" gets this same text.
            s_dictionary.Add("ReadMore", "Read more");
            s_dictionary.Add("StayOneStepAheadOfThreats", "Stay one step ahead of threats!");
            // This value names the product as literal text, so a change of name means editing it
            // here.
            s_dictionary.Add("ReadBreakingNews", "Read breaking security news, advice, and tips from Draberia, to help you stay safe.");
        }
        #endregion CustomDashboard

        #region Advisor Anti-Virus Programs
        /// <summary>
        /// Status text for third-party antivirus, with states On, Off and Ignored. The short label
        /// and the longer "Information" text share the state suffix, so both must exist for each
        /// state.
        /// </summary>
        private static void AddAdvisorAntiVirusPrograms()
        {
            // There is one short label per state. The Ignored label reads "Monitoring" rather than
            // a status, so the visible wording differs from the state name in the key.
            s_dictionary.Add("AntiVirusProtectionOn", "Third-party AV is on");
            s_dictionary.Add("AntiVirusProtectionOff", "Third-party AV inactive");
            s_dictionary.Add("AntiVirusProtectionIgnored", "Third-party AV Monitoring");
            // The Information texts use the same On, Off and Ignored suffixes as the short labels.
            // A caller can build both keys from one state name.
            s_dictionary.Add("AntiVirusProtectionInformationOn", "Your device has added protection from third-party antivirus software.");
            // This string uses a typographic apostrophe (’), not an ASCII one. Keep the character
            // as it is when comparing or editing.
            s_dictionary.Add("AntiVirusProtectionInformationOff", "We couldn’t detect any active third-party antivirus on your device. To stay protected, turn on Windows Security.");
            // For the Ignored state, the text asks the user to check rather than reporting a
            // result.
            s_dictionary.Add("AntiVirusProtectionInformationIgnored", "Check for third-party antivirus active on your device.");
        }
        #endregion Advisor Anti-Virus Programs

        #region MB5 

        /// <summary>
        /// Text for the new-version welcome dialog. The trial length appears as literal text in the
        /// key name and the value, and nothing formats it in.
        /// </summary>
        private static void AddWelcomeToMb5Dialog()
        {
            // This is the dialog heading, with the product name written in as literal text.
            s_dictionary.Add("WelcomeToTheNewDraberia", "Welcome to the new Draberia");
            // Each "Desc" value here is a fixed sentence with no placeholder and no closing
            // period.
            s_dictionary.Add("RedesignedDesc", "Redesigned to provide a more user-centric experience, tailored specifically to meet your needs");
            s_dictionary.Add("OnlinePrivacyDesc", "Our industry-leading scanning and active protection now bundled with our next-gen VPN to keep you safer online");
            s_dictionary.Add("TrustedAdvisorDesc", "Trusted Advisor and our new easy-to-read Protection score helps you quickly see your security and privacy status");
            s_dictionary.Add("DigitalFootprintDesc", "Scan your digital footprint to see if your data has been exposed through breaches across the dark web, data brokers, and more");
            // Both the key name and the value say 14. Changing the trial length means renaming the
            // key and every lookup of it, not just editing the text.
            s_dictionary.Add("Start14DayTrial", "Start 14-day trial");
        }
        #endregion  MB5 

        #region Identity

        /// <summary>
        /// Text for the identity-protection and digital-footprint scan screens.
        /// </summary>
        private static void AddIdentityDisplayStrings()
        {
            s_dictionary.Add("IdentityProtection", "Identity Protection");
            s_dictionary.Add("IdentityDetails", "Identity Details");
            
            // These four keys follow the flow that the rest of this method lays out: enter an
            // email, verify it, scan, and the error case.
            s_dictionary.Add("IdentityEmailEntry", "Identity Email Entry");
            s_dictionary.Add("IdentityEmailVerification", "Identity Email Verification");
            s_dictionary.Add("IdentityScanInProgress", "Identity Scan In Progress");
            s_dictionary.Add("IdentityScanError", "Identity Scan Error");
            s_dictionary.Add("IdentityDescription", "Explore and manage your identity solutions");
            s_dictionary.Add("DiscoverYourDigitalFootprint", "Discover your digital footprint");
            s_dictionary.Add("DiscoverYourDigitalFootprintDescription", "Is your data exposed? Find out if your passwords and other personal data are for sale on the dark web.");
            s_dictionary.Add("ProtectYourDigitalIdentity", "Protect your digital identity");
            // "$2 million (USD)" is literal text, and no currency or number formatting is applied
            // to it.
            s_dictionary.Add("ProtectYourDigitalIdentityDescription", "Stop identity theft before it starts. Get ongoing dark web monitoring, rapid alerts, phone-based recovery guidance, up to $2 million (USD) identity insurance, and more.");
            s_dictionary.Add("ManageYourIdentityTheftProtection", "Manage your identity theft protection");
            // This value writes "My Account" with a space, while the activation strings further
            // down write "MyAccount" as one word. Both spellings are literal text.
            s_dictionary.Add("ManageYourIdentityTheftProtectionDescription", "Access your identity theft protection via My Account to setup alerts, review coverage, connect with a recovery agent, and more.");
            s_dictionary.Add("GoToMyAccount", "Go to My Account");

            // --- Verify Your Email ---
            s_dictionary.Add("VerifyYourEmail", "Verify your email");
            // The text ends without an address. The UI is expected to show the email right after
            // it, so no trailing punctuation is included.
            s_dictionary.Add("EnterSecurityCode", "Enter code sent to");
            s_dictionary.Add("Verify", "Verify");
            s_dictionary.Add("DidntGetAVerificationCode", "Didn't get a verification code?");
            s_dictionary.Add("ResendCode", "Resend code");
            // Separate keys distinguish a wrong code from an expired one. The caller chooses
            // between them according to the failure it receives.
            s_dictionary.Add("InvalidDFPVerificationCode", "The code you entered is invalid. Please try again.");
            s_dictionary.Add("ExpiredDFPVerificationCode", "The code you entered has expired.");
            // "NoConnection" is a generic key. It returns this one text wherever it is looked up,
            // not only in the verification view.
            s_dictionary.Add("NoConnection", "Please check your connection and try again.");
            s_dictionary.Add("WeResentCode", "We've resent the code.");

            // --- Scan In-Progress View ---
            s_dictionary.Add("DigitalFootprintScanInProgress", "Digital footprint scan in progress");
            // Each progress message ends in three periods, not a single ellipsis character.
            s_dictionary.Add("ScouringDataBreaches", "Scouring for data breaches...");
            // SSN stays abbreviated here. The result panels below spell it out as Social Security
            // Number (SSN).
            s_dictionary.Add("SearchingSSNExposure", "Searching for SSN exposure...");
            s_dictionary.Add("IdentifyingExposedPasswords", "Identifying exposed passwords...");
            s_dictionary.Add("ReviewingFinancialExposure", "Reviewing financial exposure...");
            s_dictionary.Add("EvaluatingLocationTracking", "Evaluating location tracking...");
            s_dictionary.Add("AnalyzingSocialMediaAccounts", "Analyzing social media accounts...");

            // --- Results View ---
            s_dictionary.Add("StartOver", "Start over");
            // The colon at the end makes this a lead-in to the results that follow.
            s_dictionary.Add("DigitalFootprintResults", "Digital footprint results:");
            // Like the verification prompt above, this is a lead-in that the email address
            // follows. It has no placeholder.
            s_dictionary.Add("InformationIsLinkedTo", "The information below is linked to");
            s_dictionary.Add("HowDidWeGetTheseResults", "How did we get these results?");
            s_dictionary.Add("HowDidWeGetTheseResultsInfotip",
                             "How did we get these results?\u2028" +
                             "\u2028" +
                             "Draberia scans the dark web, data brokers and other sources for exposed info linked to your email. We don't store the results or share them with anyone.\u2028" +
                             "\u2028" +
                             "Unfamiliar info found? It could be a mistake by a third party broker or a thief impersonating you. Regardless, someone linked it to your email, so be aware.");

            // --- Results View - Result Panels ---
            s_dictionary.Add("TakeAction", "Take action");
            // The key says StartAnotherScan, but the value reads "Start a new scan". Look the
            // string up by the key as written.
            s_dictionary.Add("StartAnotherScan", "Start a new scan");
            s_dictionary.Add("DataBreaches", "Data breaches");
            s_dictionary.Add("Ssn", "SSN");
            s_dictionary.Add("WorkExperience", "Work experience");
            s_dictionary.Add("Passwords", "Passwords");
            s_dictionary.Add("PersonalInformation", "Personal Information");
            s_dictionary.Add("Accounts", "Accounts");

            // --- Digital Footprint Results Panel Descriptions ---
            s_dictionary.Add("DataBreachesFound", "Data breaches found");
            s_dictionary.Add("DataBreachesDescription", "When your data is leaked or stolen from a breach, criminals can steal your identity.");
            s_dictionary.Add("NoDataBreachesFound", "No data breaches found");
            s_dictionary.Add("NoDataBreachesFoundDescription", "We didn't find any data breaches associated with this email.");
            s_dictionary.Add("SsnFound", "Social Security Number (SSN) found");
            s_dictionary.Add("SsnDescription", "A stolen Social Security Number can be used by criminals to access your credit, claim your benefits, and commit fraud.");
            s_dictionary.Add("NoSsnFound", "No Social Security Number (SSN) found");
            s_dictionary.Add("NoSsnFoundDescription", "We didn't find an SSN associated with this email.");
            s_dictionary.Add("PasswordsFound", "Passwords found");
            s_dictionary.Add("PasswordsDescription", "Stolen passwords can be used to steal data, buy things in your name, commit fraud, or lock you out of your accounts.");
            s_dictionary.Add("NoPasswordsFound", "No passwords found");
            s_dictionary.Add("NoPasswordsFoundDescription", "We didn't find any passwords associated with this email.");
            s_dictionary.Add("PersonalInformationFound", "Personal information found");
            s_dictionary.Add("PersonalInformationDescription", "The more personal information criminals have, the easier it is for them to impersonate you.");
            s_dictionary.Add("NoPersonalInformationFound", "No personal information found");
            s_dictionary.Add("NoPersonalInformationFoundDescription", "We didn't find any personal information associated with this email.");
            s_dictionary.Add("AccountsFound", "Accounts found");
            s_dictionary.Add("AccountsDescription", "Criminals can exploit public information from your online profiles to learn about you, making it easier for them to scam you.");
            s_dictionary.Add("NoAccountsFound", "No accounts found");
            s_dictionary.Add("NoAccountsFoundDescription", "We didn't find any accounts associated with this email.");

            // --- Digital Footprint - Result Panel Items ---
            s_dictionary.Add("YourSsnIs", "Your SSN is:");
            // Show and Hide form a pair for the same toggle, and both keys must exist for it to
            // have text in either state.
            s_dictionary.Add("ShowSensitiveInfo", "Show sensitive info");
            s_dictionary.Add("HideSensitiveInfo", "Hide sensitive info");
            s_dictionary.Add("Age", "Age");
            s_dictionary.Add("FinancialInformation", "Financial information");
            s_dictionary.Add("Vehicle", "Vehicle");
            s_dictionary.Add("DateOfBirth", "Date of birth");
            s_dictionary.Add("DriverLicense", "Driver License");
            s_dictionary.Add("Family", "Family");
            s_dictionary.Add("Webpage", "Webpage");
            s_dictionary.Add("Income", "Income");
            s_dictionary.Add("NetWorth", "Net worth");
            s_dictionary.Add("Passport", "Passport");
            s_dictionary.Add("PhoneNumber", "Phone number");
            s_dictionary.Add("VoterId", "Voter ID");
            // Lowercase values such as "credit score", "ends in", "married" and "single" are
            // fragments, unlike the capitalised labels above them.
            s_dictionary.Add("CreditScore", "credit score");
            s_dictionary.Add("EndsIn", "ends in");
            // The singular form has its own key. Use "HasChildren" with {0} only for counts other
            // than one.
            s_dictionary.Add("HasChild", "has 1 child");
            // Example: with 3 this reads "has 3 children". For a count of 1, the caller uses
            // HasChild instead, which gives "has 1 child".
            s_dictionary.Add("HasChildren", "has {0} children");
            s_dictionary.Add("Married", "married");
            s_dictionary.Add("Single", "single");
            // The Inferred values are separate keys from Married and Single, so the caller shows
            // stated versus inferred status through its choice of key.
            s_dictionary.Add("InferredMarried", "inferred married");
            s_dictionary.Add("InferredSingle", "inferred single");
            s_dictionary.Add("HighRisk", "High risk");
            s_dictionary.Add("YourDataIsExposed", "Your data is exposed");
            s_dictionary.Add("YourDataIsNotExposed", "Your data is not exposed");
            s_dictionary.Add("YourDataExposureHistory", "Your data exposure history");

            // --- Digital Footprint - Show Exit Confirmation UI ---
            s_dictionary.Add("ManageIdentity", "Manage Identity");
            s_dictionary.Add("AreYouSureYouWantToExit", "Are you sure you want to exit?");
            // The exit warning says the results won't be saved, which agrees with the infotip's
            // statement that results are not stored.
            s_dictionary.Add("AreYouSureYouWantToExitDescription", "Your results won't be saved and you'll have to start over.");
            s_dictionary.Add("Stay", "Stay");
            // The trailing colon makes this a lead-in to whatever detail is shown next.
            s_dictionary.Add("ExposedAt", "Exposed at:");
            // Show more and Show less are a matched pair of labels for one expand and collapse
            // control.
            s_dictionary.Add("ShowMore", "Show more");
            s_dictionary.Add("ShowLess", "Show less");
            s_dictionary.Add("DataExposed", "Data exposed");

            // --- Digital Footprint - Entry View Strings ---
            s_dictionary.Add("ProtectYourIdentity", "Protect your identity");
            s_dictionary.Add("FreeScan", "Free scan");
            // Text for the entry view of the free scan.
            s_dictionary.Add("DigitalFootprintScanTitle", "Is your personal info exposed? Let's find out!");
            // The em dash (—) is literal text in the value.
            s_dictionary.Add("DigitalFootprintScanDescription", "We'll scan using your email to discover your digital footprint — it's fast, simple, and free.");
            s_dictionary.Add("DigitalFootprintScanPolicy", "By continuing, you agree to receive product updates and helpful security tips.");
            s_dictionary.Add("WellNeverShareYourInformation", "We'll never share your information.");
            s_dictionary.Add("ReadOurPrivacyPolicy", "Read our privacy policy.");
            s_dictionary.Add("EmailAddress", "Email address");
            // This is example text shown in the email box.
            s_dictionary.Add("EmailExample", "yourname@example.com");
            // "42%" and "1 out of 5" are written into the text and are not formatted from any
            // value.
            s_dictionary.Add("PasswordExploitStatistic", "42% of users find one of their passwords exposed");
            s_dictionary.Add("AddressExploitStatistic", "1 out of 5 users finds their personal address is exposed");
            s_dictionary.Add("AreYouOneOfThem", "Are you one of them?");
            s_dictionary.Add("BackToIdentity", "Back to Identity");
            s_dictionary.Add("ProtectMyIdentity", "Protect my identity");

            // --- Activation (ITP and PDR) ---
            s_dictionary.Add("ActivateYourIdentityProtection", "Your Identity Protection is waiting");
            s_dictionary.Add("ActivateYourIdentityProtectionDescription", "Your subscription includes Identity Protection. To use this service, activate now in MyAccount.");
            // "24 hours" is literal text, as is "24-48 hours" in the Personal Data Remover footer
            // below.
            s_dictionary.Add("ActivateYourIdentityProtectionFooter", "Please note: it may take up to 24 hours for Identity Protection to appear active in Draberia.");
            s_dictionary.Add("ActivateNow", "Activate now");
            s_dictionary.Add("PersonalDataRemover", "Personal Data Remover");
            s_dictionary.Add("PersonalDataRemoverDescription", "Manage your Personal Data Removal via MyAccount settings, set up alerts, see recovery options and more.");
            s_dictionary.Add("ActivatePersonalDataRemover", "Your Personal Data Remover is waiting");
            s_dictionary.Add("ActivatePersonalDataRemoverDescription", "This is included in your subscription. Activate now to help keep your money and identity safe.");
            s_dictionary.Add("ActivatePersonalDataRemoverFooter", "Activation may take 24-48 hours to complete.");
            // "Manage" is a generic key, so any screen that looks it up gets this same text.
            s_dictionary.Add("Manage", "Manage");
        }
        #endregion Identity

        #region AMSI
        /// <summary>
        /// Text for script-scan blocks. The "AlwaysIgnore" variants add a sentence about the Allow
        /// list, so they must only be shown when that option is offered.
        /// </summary>
        private static void AddAmsiItems()
        {
            // "Block" is a one-word generic key shared with any other lookup of that name.
            s_dictionary.Add("Block", "Block");
            // Malware and PUP each have a plain variant and an AlwaysIgnore variant. The
            // AlwaysIgnore value is the plain sentence plus one more, so an edit to the shared
            // first sentence must be made in both keys.
            s_dictionary.Add("MalwareBlockedAlwaysIgnoreAmsiDescription", "You can block the malware (recommended) or ignore the warning if you trust the item. If you select Always ignore, the malware will be added to the Allow list and will no longer be identified as a threat.");
            s_dictionary.Add("MalwareBlockedAmsiDescription", "You can block the malware (recommended) or ignore the warning if you trust the item.");
            // This is the PUP variant of the text above, worded the same except for the item type.
            s_dictionary.Add("PUPBlockedAlwaysIgnoreAmsiDescription", "You can block the PUP (recommended) or ignore the warning if you trust the item. If you select Always ignore, the PUP will be added to the Allow list and will no longer be identified as a threat.");
            s_dictionary.Add("PUPBlockedAmsiDescription", "You can block the PUP (recommended) or ignore the warning if you trust the item.");
        }
        #endregion AMSI

        #region Blocked Driver
        /// <summary>
        /// The automatic-block and prompted variants share the same title but have different
        /// descriptions. The prompted one asks the user to choose allow or block.
        /// </summary>
        private static void AddBlockedDriverItems()
        {
            s_dictionary.Add("RtpBlockedDriver", "Self-protection activated");
            // "You’re" uses a typographic apostrophe, as does the prompted description below.
            s_dictionary.Add("RtpBlockedDriverDescription", "We blocked something that could interfere with your protection. You’re safe, and no further action is needed.");

            // This has the same title text as RtpBlockedDriver but a separate key, so either title
            // can be changed without affecting the other.
            s_dictionary.Add("RtpActionPromptedBlockedDriver", "Self-protection activated");
            s_dictionary.Add("RtpActionPromptedBlockedDriverDescription", "We detected something that could interfere with your protection. If you trust this item, you can allow it to run. If you’re unsure, it’s safer to block it.");

            // This is a standalone label with no description key in this group.
            s_dictionary.Add("VulnerableDriver", "Vulnerable driver");
        }
        #endregion Blocked Driver

        #region WelcomePage

        /// <summary>
        /// Text for the first-run welcome page.
        /// </summary>
        private static void AddWelcomePageItems()
        {
            s_dictionary.Add("WelcomePageTitle", "Welcome to Draberia!");
            s_dictionary.Add("WelcomePageDescription", "Let's set up your protection and reclaim your peace of mind");
            s_dictionary.Add("AlreadyHaveASubscription", "Already have a subscription?");
            s_dictionary.Add("DontHaveASubscriptionYet", "Don't have a subscription yet?");
            // The key contains "MBFreeVersion", but the value names the product's free version.
            // Use the key exactly as written.
            s_dictionary.Add("OrContinueWithMBFreeVersion", "Or you can continue with Draberia Free version");
            // "TryAgain" is a generic key shared across the dictionary.
            s_dictionary.Add("TryAgain", "Try again");
            // "(optional)" is part of the label text and is not added by code.
            s_dictionary.Add("EnterYourEmailOptional", "Enter your email address (optional)");
            // This string uses typographic apostrophes, as a few others in this file do.
            s_dictionary.Add("WelcomeFlowWelcomeToYourFreeTrialDesc", "You’ll get these advanced features free for the next two weeks. No credit card required.");
        }

        #endregion WelcomePage
    }
}
