/*
 * Loads English display text into the shared static lookup s_dictionary, one key/text pair per Add
 * call. The pairs are grouped into seven private static methods, one per screen area: trial
 * notifications, trial modals, subscription modals, the new-downloads notification,
 * restore-default confirmations, Trusted Advisor and trial lifecycle notifications. None of them
 * reads or returns anything. The dictionary must already exist before any of them runs. All seven
 * write into the same store, so a key used in one group cannot be reused in another. Some texts
 * are format strings with {0}/{1} placeholders, and some are sentence pieces that a caller joins
 * with numbers.
 */
namespace PelvaZo.Services;

/// <summary>
/// Translation Service that provides translated strings for given keys used in the SOLSALIX application.
/// The Translation Service is initialized with a key-value dictionary that is added to in chunks by sections.
/// </summary>
public partial class TranslationService
{
    /// <summary>
    /// Translated Strings for -Used in - Trial Notifications,
    /// </summary>
    private static void AddTrialNotifications()
    {
        // The null-forgiving operator only tells nullable analysis that s_dictionary is set; it
        // adds no check, so calling this before the field is assigned throws
        // NullReferenceException. The text is a composite format string: formatting it with
        // "Premium" and 3 gives "Your Premium trial expires in 3 days", so callers must pass two
        // arguments.
        s_dictionary!.Add("PremiumTrialExpiresInDaysTitle",                  "Your {0} trial expires in {1} days");
        // This one-hour text has the tier name and count written in, so it takes no format
        // arguments, unlike the less-than-one-hour text below, which needs one.
        s_dictionary!.Add("PremiumTrialExpiresInOneHourTitle",               "Your Premium trial expires in 1 hour");
        // Only {0} is present, so one argument is needed; with "Premium" it reads "Your Premium
        // trial expires in less than 1 hour".
        s_dictionary!.Add("PremiumTrialExpiresInLessThanOneHourTitle",       "Your {0} trial expires in less than 1 hour");
        // This text is identical to the TeamsTrialExpiredDescription value on the next line.
        // Because the keys differ, both Adds succeed, and editing one value does not change the
        // other.
        s_dictionary!.Add("PremiumTrialExpiresDescription",                  "Upgrade now so you don’t lose real-time protection against malware, bad websites, and other threats.");
        s_dictionary!.Add("TeamsTrialExpiredDescription",                    "Upgrade now so you don’t lose real-time protection against malware, bad websites, and other threats.");
        // The same wording is stored again under YourDeviceIsNoLongerProtected in AddTrialModals;
        // only keys have to be unique, not texts.
        s_dictionary!.Add("PremiumTrialExpiredTitle",                        "Your device is no longer protected");
        s_dictionary!.Add("PremiumTrialExpiredDescription",                  "Keep Shieldworks Premium for always-on protection against viruses, ransomware and hackers.");
        // These short action labels have no placeholders and can be shown as they are.
        s_dictionary!.Add("EndTrial",                                        "End trial");
        s_dictionary!.Add("PremiumTrialExpiredDescriptionTest1",             "Your protection has expired, leaving you exposed to malware, scams, and hackers. Upgrade now to stay safe, before it’s too late.");
        s_dictionary!.Add("SecureMyDevice",                                  "Secure my device");
        s_dictionary!.Add("IllRiskIt",                                       "I’ll risk it");
        s_dictionary!.Add("KeepMeProtected",                                 "Keep me protected");
        s_dictionary!.Add("KeepMeSafe",                                      "Keep me safe");
        s_dictionary!.Add("PremiumProtectionAlmostOver",                     "Your premium protection is almost over");
        s_dictionary!.Add("LessThanOneHourOfSafetyLeft",                     "Less than an hour of safety left!");
        s_dictionary.Add("PremiumTrialExperimentalDescriptionDays",          "In {0} days, your trial of real-time protection will stop, leaving you exposed to malware, scams, and hackers.\u2028\u2028Let’s keep your identity, money and devices safe.");
        // Unlike its Days counterpart, this text has no placeholder, so it is used without format
        // arguments.
        s_dictionary.Add("PremiumTrialExperimentalDescriptionLessThanOneHour", "Your trial’s ending, and so is your real-time protection. Don’t give malware, scams, and hackers free access to your identity, money and devices.");
    }

    /// <summary>
    /// Translated Strings for -Used in - Trial Modals,
    /// </summary>
    private static void AddTrialModals()
    {
        // If any Add throws, for example on a key that is already present, the pairs added earlier
        // in the method stay in the dictionary and the rest of the method is skipped.
        s_dictionary!.Add("PremiumTrialLessThanAWeekLeftTitle",                            "Your trial has less than a week left");
        // The wording matches PremiumTrialExpiresInDaysTitle exactly under a different key, so
        // both pairs coexist. It needs two arguments, e.g. "Premium" and 6.
        s_dictionary!.Add("PremiumTrialEndsInDaysTitle",                                   "Your {0} trial expires in {1} days");
        // The one-day count is written into the text, so only {0} is filled.
        s_dictionary!.Add("PremiumTrialEndsIn1DayTitle",                                   "Your {0} trial ends in 1 day");
        // This needs two arguments: "Premium" and 5 give "Your Premium trial expires in 5 hours".
        s_dictionary!.Add("PremiumTrialEndsInHoursTitle",                                  "Your {0} trial expires in {1} hours");
        s_dictionary!.Add("PremiumTrialAboutToEndTitle",                                   "Your {0} trial is about to end");
        s_dictionary!.Add("PremiumTrialExpiringDescription",                               "Upgrade now before you lose your Premium features.");
        // This Teams text carries a {0} placeholder, whereas TeamsTrialExpiredDescription in
        // AddTrialNotifications has none, so the two keys are formatted differently.
        s_dictionary!.Add("TeamsTrialExpiringDescription",                                 "Keep {0} for always-on protection against viruses, ransomware and hackers.");
        // {0} is filled by the caller; both this title and the description below need exactly one
        // argument.
        s_dictionary!.Add("PremiumTrialExpiredModalTitle",                                 "Your {0} trial has expired");
        s_dictionary!.Add("PremiumTrialExpiredModalDescription",                           "To restore your Real-Time Protection, upgrade to {0}.");
        s_dictionary!.Add("ContinueFree",                                                  "Continue Free");
        s_dictionary!.Add("BuyNowToStayProtected",                                         "Buy now to stay protected against threats with Shieldworks always-on protection.");
        s_dictionary!.Add("BuyNowToReactivateProtection",                                  "Buy now to reactivate protection against threats with Shieldworks always-on protection.");
        s_dictionary!.Add("PreventsNewThreats",                                            "Prevents new threats");
        s_dictionary!.Add("TrialEndedProtectionStatusChanged",                             "Your trial has ended and your protection has changed.");
        s_dictionary!.Add("StopsUnauthorizedAccess",                                       "Stops unauthorized access");
        s_dictionary!.Add("BlocksFakeScamWebsites",                                        "Blocks fake and scam websites");
        s_dictionary!.Add("AutomaticScansAndCleanDevice",                                  "Automatic scans and clean device");
        s_dictionary!.Add("SecuresPrivateDocuments",                                       "Secures private documents");
        s_dictionary!.Add("KeepsYourDeviceRunningSmoothly",                                "Keeps your device running smoothly");
        // Only the day count is a placeholder here, unlike the two-argument trial titles above; 2
        // gives "Your trial expires in 2 days".
        s_dictionary!.Add("YourTrialExpiresInXDays",                                       "Your trial expires in {0} days");
        s_dictionary!.Add("YourTrialExpiresToday",                                         "Your trial expires today");
        s_dictionary!.Add("YourDeviceIsNoLongerProtected",                                 "Your device is no longer protected");
        s_dictionary!.Add("CleansInfectedDevice",                                          "Cleans infected device");
        // This value duplicates SecuresPrivateDocuments word for word; the keys differ by one
        // letter, so each Add succeeds.
        s_dictionary!.Add("SecurePrivateDocuments",                                        "Secures private documents");
        s_dictionary!.Add("StopsFakeScamWebsites",                                         "Stops fake/scam websites");
        s_dictionary!.Add("BlockHackerAccess",                                             "Blocks hacker access");
        s_dictionary!.Add("ContinueWithFree",                                              "Continue with Free");
        s_dictionary!.Add("PremiumProtection",                                             "Premium protection");
        s_dictionary!.Add("YourTrialHasExpired",                                           "Your trial has expired.");
        // The trial-summary keys come in counted and "No" variants. Counted titles take one
        // argument, e.g. 1500 gives "Scanned 1500 files", while "No" titles and all Desc texts
        // take none.
        s_dictionary!.Add("TrialSummaryScannedFilesTitle",                                 "Scanned {0} files");
        s_dictionary!.Add("TrialSummaryScannedFilesDesc",                                  "And kept your photos, documents, and apps safe from harm");
        s_dictionary!.Add("TrialSummaryNoScannedFilesTitle",                               "Helped keep your personal data safe");
        s_dictionary!.Add("TrialSummaryNoScannedFilesDesc",                                "By watching your files and apps closely");
        // {0} is the blocked count; 7 gives "Blocked 7 real-time threats".
        s_dictionary!.Add("TrialSummaryBlockedThreatsTitle",                               "Blocked {0} real-time threats");
        s_dictionary!.Add("TrialSummaryBlockedThreatsDesc",                                "Before they could harm your device or steal info");
        s_dictionary!.Add("TrialSummaryNoBlockedThreatsTitle",                             "Watched for threats in real time");
        s_dictionary!.Add("TrialSummaryNoBlockedThreatsDesc",                              "To keep your device and personal information safe");
        // 240 gives "Monitored 240 processes"; the matching No variant two lines down needs no
        // number.
        s_dictionary!.Add("TrialSummaryMonitoredProcessesTitle",                           "Monitored {0} processes");
        s_dictionary!.Add("TrialSummaryMonitoredProcessesDesc",                            "To instantly detect and stop suspicious activity");
        s_dictionary!.Add("TrialSummaryNoMonitoredProcessesTitle",                         "Monitored your device");
        s_dictionary!.Add("TrialSummaryNoMonitoredProcessesDesc",                          "To catch suspicious activity instantly");
        // 3 gives "Resolved 3 issues"; the Desc texts for this pair start in lower case after the
        // title.
        s_dictionary!.Add("TrialSummaryResolvedIssuesTitle",                               "Resolved {0} issues");
        s_dictionary!.Add("TrialSummaryResolvedIssuesDesc",                                "That could’ve slowed you down or exposed you to risk");
        s_dictionary!.Add("TrialSummaryNoResolvedIssuesTitle",                             "Checked for potential issues");
        s_dictionary!.Add("TrialSummaryNoResolvedIssuesDesc",                              "That could compromise performance or put you at risk");
        s_dictionary!.Add("MostProtectionsAreOff",                                         "Most of these advanced protections are now off");
        s_dictionary!.Add("StayFullyProtected",                                            "Do you want to stay fully protected?");
        s_dictionary!.Add("YesKeepMeProtected",                                            "Yes, keep me protected");
        s_dictionary!.Add("YourProtectionScore",                                           "Your protection score");
        s_dictionary!.Add("ProtectionScoreDescGood",                                       "Great work staying safe!");
        s_dictionary!.Add("ProtectionScoreDescBad",                                        "Trusted Advisor has suggestions to improve this");
        s_dictionary!.Add("LoadingTrialSummary",                                           "Loading Trial summary...");
        // One placeholder is needed for the day count, e.g. 5 gives "Your free trial ends in 5
        // days".
        s_dictionary!.Add("YourFreeTrialEndsInXDays",                                      "Your free trial ends in {0} days");
        s_dictionary!.Add("SeeHowWereKeepingYouSafe",                                      "See how we’re keeping you safe during your trial");
        s_dictionary!.Add("SafeguardingYourPersonalInformation",                           "Safeguarding your personal information");
        s_dictionary!.Add("WatchingForThreats",                                            "Watching for threats in real time");
        s_dictionary!.Add("MonitoringSusActivity",                                         "Monitoring suspicious activity");
        s_dictionary!.Add("ScanningYourDeviceForHiddenRisks",                              "Scanning your device for hidden risks");
        s_dictionary!.Add("KeepItUp",                                                      "Keep it up!");
        s_dictionary!.Add("KeepImproving",                                                 "Keep improving!");
        s_dictionary!.Add("UpgradeNowToKeepYourProtection",                                "Upgrade now to keep your protection active when your trial ends");
        // The text ends with no colon or trailing space, so anything shown after it must bring its
        // own separator.
        s_dictionary!.Add("YourProtectionScoreIsNoColon",                                  "Your protection score is");
        s_dictionary!.Add("YourPremiumTrialHasEnded",                                      "Your Premium trial has ended");
        s_dictionary!.Add("ThisIsWhatPremiumDidForYou",                                    "This is what Premium did for you");
        s_dictionary!.Add("WhatsNext",                                                     "What's next");
        s_dictionary!.Add("KeepImprovingYourSecurity",                                     "Keep improving your security");
        // Each of the three sections below uses a Title, Description and Button triple with plain
        // text and no placeholders.
        s_dictionary!.Add("DFPSectionTitle",                                               "Check your data trail");
        s_dictionary!.Add("DFPSectionDescription",                                         "Find out if your personal data was exposed in a breach.");
        s_dictionary!.Add("DFPSectionButton",                                              "Scan for free");
        s_dictionary!.Add("ScamGuardSectionTitle",                                         "Stop scams in time");
        s_dictionary!.Add("ScamGuardSectionDescription",                                   "Drop in anything suspicious for an instant answer.");
        s_dictionary!.Add("ScamGuardSectionButton",                                        "Go to Scam Guard");
        s_dictionary!.Add("FileShredderSectionTitle",                                      "Erase files for good");
        s_dictionary!.Add("FileShredderSectionDescription",                                "File Shredder makes sure they're unrecoverable.");
        s_dictionary!.Add("FileShredderSectionButton",                                     "Shred now");
        // The Scanner, RTP and TrustedAdvisor Desc keys are sentence pieces without placeholders
        // or edge spaces; a caller puts the counts between them and adds the spacing. For example,
        // 3 and 1200 give "Found and removed 3 threats from 1200 files checked".
        s_dictionary!.Add("ScannerDesc1A",                                                 "Found and removed");
        s_dictionary!.Add("ScannerDesc1B",                                                 "threats from");
        s_dictionary!.Add("ScannerDesc1C",                                                 "files checked");
        // This two-piece form has one count between the pieces: 800 gives "Checked 800 files and
        // found no threats".
        s_dictionary!.Add("ScannerDesc2A",                                                 "Checked");
        s_dictionary!.Add("ScannerDesc2B",                                                 "files and found no threats");
        // The third scanner form is a whole sentence with no number slot.
        s_dictionary!.Add("ScannerDesc3",                                                  "Kept your device, files, and personal info safe");
        // RTPDesc1 takes two numbers between its three pieces: 240 and 2 give "Monitored 240
        // processes and blocked 2 threats before they reached you".
        s_dictionary!.Add("RTPDesc1A",                                                     "Monitored");
        s_dictionary!.Add("RTPDesc1B",                                                     "processes and blocked");
        s_dictionary!.Add("RTPDesc1C",                                                     "threats before they reached you");
        // This has the same text as RTPDesc1A; the 2 form takes a single count after it.
        s_dictionary!.Add("RTPDesc2A",                                                     "Monitored");
        s_dictionary!.Add("RTPDesc2B",                                                     "processes and was ready to stop threats before they could reach you");
        s_dictionary!.Add("RTPDesc3",                                                      "Your Real-time protection watched for threats in real time");
        // The score goes after the last piece, which has nothing after it: 4 and 85 give "You
        // fixed 4 security issues and your protection score is 85".
        s_dictionary!.Add("TrustedAdvisorDesc1A",                                          "You fixed");
        s_dictionary!.Add("TrustedAdvisorDesc1B",                                          "security issues and your protection score is");
        s_dictionary!.Add("TrustedAdvisorDesc2A",                                          "Your protection score is");
        // This piece opens with a comma, so no space may be added before it. With 70 and 2 the
        // sentence reads "Your protection score is 70, but 2 security issues still need your
        // attention".
        s_dictionary!.Add("TrustedAdvisorDesc2B",                                          ", but");
        s_dictionary!.Add("TrustedAdvisorDesc2C",                                          "security issues still need your attention");
        // The text is identical to TrustedAdvisorDesc2A and YourProtectionScoreIsNoColon, but is
        // kept under its own key.
        s_dictionary!.Add("TrustedAdvisorDesc3",                                           "Your protection score is");
        // The wording differs from YourTrialExpiresInXDays ("ends" against "expires"), so each key
        // must be picked on purpose; both take one day count.
        s_dictionary!.Add("YourTrialEndsInXDays",                                   "Your trial ends in {0} days");
        s_dictionary!.Add("YourTrialEndsInADay",                                    "Your trial ends in 1 day");
        s_dictionary!.Add("RightNowYoureFullyProtected",                            "Right now, you're fully protected. When your trial ends, some crucial protections will turn off.");
        s_dictionary!.Add("RightNow",                                               "Right now");
        s_dictionary!.Add("RightNowDesc1",                                          "Threats are stopped before they reach you");
        s_dictionary!.Add("RightNowDesc2",                                          "Dangerous sites and downloads are blocked");
        s_dictionary!.Add("RightNowDesc3",                                          "Your device is protected around the clock");
        // InXDays needs one argument, while InADay has the single day written in. The three
        // InXDaysDesc texts below have no placeholders.
        s_dictionary!.Add("InXDays",                                                "In {0} days");
        s_dictionary!.Add("InADay",                                                 "In 1 day");
        s_dictionary!.Add("InXDaysDesc1",                                           "Your device will be exposed to threats");
        s_dictionary!.Add("InXDaysDesc2",                                           "Dangerous sites and downloads won't be stopped");
        s_dictionary!.Add("InXDaysDesc3",                                           "You'll need to scan manually to find and fix issues");
    }

    /// <summary>
    /// Translated Strings for -Used in - Subscription Modals,
    /// </summary>
    private static void AddSubscriptionModals()
    {
        // Of the subscription texts, only SubscriptionEndsInHoursTitle has a placeholder; 6 gives
        // "Your subscription expires in 6 hours".
        s_dictionary!.Add("SubscriptionExpiresSoonTitle",    "Your subscription expires soon");
        s_dictionary!.Add("SubscriptionEndsInHoursTitle",    "Your subscription expires in {0} hours");
        s_dictionary!.Add("SubscriptionAboutToEndTitle",     "Your subscription is about to end");
        s_dictionary!.Add("SubscriptionExpiringDescription", "Time is running out. Renew your subscription to keep your Real-Time Protection.");
        s_dictionary!.Add("SubscriptionExpiredModalTitle",   "Your subscription has expired");
        s_dictionary!.Add("SubscriptionExpiredModalDescription", "Renew your subscription to keep your Real-Time Protection.");
        // This is a plain button label with no arguments.
        s_dictionary!.Add("RenewNow",                        "Renew now");
    }

    /// <summary>
    /// Translated Strings for -Used in Scan New Downloads Notifications
    /// </summary>
    private static void AddScanNewDownloadsNotification()
    {
        // The notification uses a title, a body and a StartScan action label, none of which take
        // arguments.
        s_dictionary!.Add("ScanNewDownloadsNotificationTitle", "New downloads detected");
        s_dictionary!.Add("ScanNewDownloadsNotificationDescription", "Looks like you've downloaded some new files. We recommend a quick scan to make sure they don't contain any threats and avoid infection.");
        s_dictionary!.Add("StartScan", "Start Scan");
    }

    /// <summary>
    /// Translated Strings for Restore (Reset) Default Settings
    /// </summary>
    private static void AddRestoreDefaultSettings()
    {
        // "Confirm" and the shared ResetSettingsConfirmationTitle serve every settings area. Each
        // Reset…ConfirmationContent key names one area and takes no arguments.
        s_dictionary!.Add("Confirm", "Confirm");
        s_dictionary!.Add("ResetSettingsConfirmationTitle", "Restore default settings");
        s_dictionary!.Add("ResetGeneralSettingsConfirmationContent", "General default settings will be restored. Please confirm the action.");
        s_dictionary!.Add("ResetScanAndDetectionsSettingsConfirmationContent", "Scan and detections default settings will be restored. Please confirm the action.");
        s_dictionary!.Add("ResetProtectionSettingsConfirmationContent", "Protection default settings will be restored. Please confirm the action.");
        s_dictionary!.Add("ResetNotificationsSettingsConfirmationContent", "Notifications default settings will be restored. Please confirm the action.");
        s_dictionary!.Add("ResetVPNSettingsConfirmationContent", "VPN default settings will be restored. Please confirm the action.");
        s_dictionary!.Add("ResetAdvancedExploitProtectionSettingsConfirmationContent", "Advanced Exploit Protection default settings will be restored. Please confirm the action.");
    }

    /// <summary>
    /// Translated Strings for -Used in - Trusted Advisor,
    /// </summary>
    private static void AddTrustedAdvisor()
    {
        //General
        s_dictionary!.Add("ProtectionScore", "Protection score");
        // The five rating labels are added in rising order from Poor to Excellent; the key matches
        // the text except VeryGood, which is stored as "Very good".
        s_dictionary!.Add("Poor", "Poor");
        s_dictionary!.Add("Fair", "Fair");
        s_dictionary!.Add("Good", "Good");
        s_dictionary!.Add("VeryGood", "Very good");
        s_dictionary!.Add("Excellent", "Excellent");
        s_dictionary!.Add("AllItemsResolved", "All items resolved");
        s_dictionary!.Add("ScanToViewProtectionStatus", "Scan this device to view your protection status.");
        s_dictionary!.Add("ViewAll", "View all");
        // These are singular and plural forms to put after a count, e.g. "1 issue" but "0 issues"
        // or "3 issues".
        s_dictionary!.Add("IssueSuffix", "issue");
        s_dictionary!.Add("IssuesSuffix", "issues");

        //Trusted Advisor
        s_dictionary!.Add("YourFreeTrialEnded", "Your free trial ended!");
        // The description on the next line ends with a colon, so it reads as a lead-in to whatever
        // is shown after it.
        s_dictionary!.Add("AdvisorTrialEndedTitle", "Your trial is over, but threats don’t stop");
        s_dictionary!.Add("AdvisorTrialEndedDescription", "Upgrade now to keep up the great protection you’ve been enjoying:");
        s_dictionary!.Add("MalwareAndPupProtection", "Malware & PUP protection");
        s_dictionary!.Add("Tamperprotection", "Tamper protection");
        s_dictionary!.Add("AutomaticScans", "Automatic scans");
        // The feature labels here are similar to those in AddTrialModals (PreventsNewThreats
        // against PreventNewThreats), but the keys differ, so none of these Adds collides.
        s_dictionary!.Add("PreventNewThreats", "Prevent new threats");
        s_dictionary!.Add("BlockScamWebsites", "Block scam websites");
        s_dictionary!.Add("SecureYourDataFromAttacks", "Secure your data from attacks");
        s_dictionary!.Add("AutomaticallyScanAndCleanYourDevice", "Automatically scan and clean your device");
        s_dictionary!.Add("StopUnauthorizedRemoteAccess", "Stop unauthorized remote access");
        s_dictionary!.Add("PasswordProtectDraberiaApp", "Password-protect the Shieldworks app");
        s_dictionary!.Add("WouldYouLikeToStayProtected", "Would you like to stay protected?");
        // This has the same text as IllRiskIt in AddTrialNotifications except for the "No, "
        // prefix; the two are separate keys.
        s_dictionary!.Add("NoIllRiskIt", "No, I’ll risk it");
        s_dictionary!.Add("YesRestoreMyProtection", "Yes, restore my protection");
        s_dictionary!.Add("SeeDetails", "See details");
        s_dictionary!.Add("BoostYourScore", "Boost your score");
        s_dictionary!.Add("ReviewChanges", "Review changes");
        s_dictionary!.Add("RemoveFromIgnoredList", "Remove from ignored list");
        s_dictionary!.Add("HowDoesThisWork", "How does this work?");
        s_dictionary!.Add("WhatIsAProtectionScoreTitle", "What is a protection score?");
        s_dictionary!.Add("AmISafeTitle", "Am I safe?");
        s_dictionary!.Add("WhatIsAProtectionScoreDescription", "Trusted Advisor gives you an easy-to-understand assessment of your device's security with a single protection score, and clear, expert-driven advice.\u2028Your score reflects the effectiveness of your utilization of our features. If you’re rocking a 100% rating then you know you’re crushing it. If your score dips below 100%, we’ll explain why, and offer you a checklist of items to improve your security.");
        s_dictionary!.Add("AmISafeDescription", "Even with an excellent score, absolute safety is not assured, though it places you in the closest proximity to it. By consistently adhering to our recommendations, you'll be in the optimal state of security attainable.");
        s_dictionary!.Add("TryForFree", "Try for Free");
        s_dictionary!.Add("SeeWhatsNext", "See what's next");
        s_dictionary!.Add("CheckingForNewRecommendations", "Checking for new recommendations...");
        s_dictionary!.Add("NowThatYouHaveUpgraded", "Now that you’ve upgraded, we have some new recommendations!");
    }

    /// <summary>
    /// Translated Strings for -Used in - Trial Lifecycle Notifications,
    /// </summary>
    private static void AddTrialLifecycleNotifications()
    {
        // The lifecycle keys pair a Title with a Description for each topic; the action labels
        // StartYourFreeTrial, CheckItOut and ExploreSettings are added among them.
        s_dictionary!.Add("LifecycleScheduleScanTitle", "Scan what you want, when you want");
        s_dictionary!.Add("LifecycleScheduleScanDescription", "You can schedule scans to run anytime and choose what you want to inspect. We can remove threats automatically or notify you.");
        s_dictionary!.Add("StartYourFreeTrial", "Start your free trial");
        s_dictionary!.Add("LifecycleVPNTitle", "Guard your privacy with Shieldworks VPN");
        s_dictionary!.Add("LifecycleVPNDescription", "Protect your privacy and data from hackers and internet providers trying to spy on you. Shieldworks VPN – your very own private internet access for peace of mind and security.");
        s_dictionary!.Add("LifecycleRTPTitle", "What is Real-Time Protection?");
        s_dictionary!.Add("LifecycleRTPDescription", "Learn how Real-Time Protection keeps an eye on your devices, blocking malware before it has a chance to cause problems.");
        s_dictionary.Add("LifecycleSettingsTitle", "Make your protection your own");
        s_dictionary!.Add("LifecycleSettingsDescription", "You can configure how Shieldworks protects your device. See how you can adjust your scan frequency, threat detection and cleanup options, and more.");
        s_dictionary!.Add("LifecycleSecurityStatsTitle", "Check out our security stats");
        s_dictionary!.Add("LifecycleSecurityStatsDescription", "See how Shieldworks is protecting devices around the globe. We'll also provide a report if any threats were found on your device.");
        // The figure is fixed text, not a placeholder, so this title is used without format
        // arguments.
        s_dictionary!.Add("LifecycleMillionBlocksPerDayTitle", "20 million per day");
        s_dictionary!.Add("LifecycleMillionBlocksPerDayDescription", "That's the number of threats detected or blocked every day by Shieldworks. Upgrade to Premium to keep your devices protected.");
        s_dictionary!.Add("CheckItOut", "Check it out");
        s_dictionary!.Add("ExploreSettings", "Explore settings");
        // The text differs from YourTrialExpiresToday in AddTrialModals only in the leading "Your"
        // and capital letter. The keys are distinct, so the last Add of this method does not
        // conflict.
        s_dictionary!.Add("TrialExpiresToday", "Trial expires today");
    }
}
