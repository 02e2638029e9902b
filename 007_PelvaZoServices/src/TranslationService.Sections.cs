/*
 * Fills the shared s_dictionary with built-in English text for several features, one private
 * static method per section, each adding fixed key and text pairs that the rest of
 * TranslationService looks up. The supported-language list is built once, when the type is first
 * used. It starts with "en-US", then adds the last dot-separated part of each translation file
 * name without its extension, so "Strings.de-DE.ini" yields "de-DE". Duplicates are dropped
 * case-insensitively, so the first spelling wins. WidenString pads text for layout checks. Every
 * section method needs s_dictionary to exist before it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PelvaZo.Services;

/// <summary>
/// The English strings of the sections that AddDefaultItems adds and no other part declares; a
/// section holds the keys the code looks up for its feature.
/// </summary>
public partial class TranslationService
{
    // The code a translation file gives a line break with; English keeps it as a line break.
    private const string LinebreakMarker = @"\n";

    /// <summary>
    /// As a static string field it is null until some other member of the class assigns it.
    /// </summary>
    private static string s_languageCode;

    // English is built in; every other language is a translation file ending in "<code>.ini".
    private static readonly List<string> s_supportedLanguages = new[] { "en-US" }
        .Concat(GetAvailableTranslationFiles().Select(name => Path.GetFileNameWithoutExtension(name).Split('.').Last()))
        .Distinct(StringComparer.OrdinalIgnoreCase)
        .ToList();

    /// <summary>
    /// Lengthens a string by about 40 % with non-breaking spaces, so screens can be checked for
    /// languages with longer wording.
    /// </summary>
    private static string WidenString(string value)
    {
        // The pad length is value.Length * 2 / 5 with integer division, rounding down. "Settings"
        // (8 characters) gets 16 / 5 = 3 spaces, strings of one or two characters get none, and an
        // empty string stays empty. A null value throws on value.Length. Non-breaking spaces keep
        // a line break from being placed inside the padding.
        return value + new string(NON_BREAKING_SPACE, value.Length * 2 / 5);
    }

    private static void AddDeepScanModal()
    {
    }

    private static void AddPrivacyControls()
    {
        // The ! only silences the nullable warning and adds no run-time check, so a null
        // s_dictionary fails here with a NullReferenceException. Each setting is a pair: the bare
        // key is its title, and the same key with "Description" appended is its longer
        // explanation, so a new setting needs both keys.
        s_dictionary!.Add("AllowAppsToUseAdvertisingId",                   "Let apps use your advertising ID");
        s_dictionary!.Add("AllowAppsToUseAdvertisingIdDescription",        "Apps can show you ads based on your app activity.");
        s_dictionary!.Add("AllowDiagnosticData",                           "Send optional diagnostic data");
        s_dictionary!.Add("AllowDiagnosticDataDescription",                "Windows sends Microsoft extra data about how you use your device.");
        s_dictionary!.Add("AllowSuggestedContentInWindowsSettings",        "Show suggested content in Settings");
        s_dictionary!.Add("AllowSuggestedContentInWindowsSettingsDescription", "Windows suggests content and apps in the Settings app.");
        s_dictionary!.Add("AllowThirdPartyContentInWindowsNotifications",  "Show tips and suggestions in notifications");
        s_dictionary!.Add("AllowThirdPartyContentInWindowsNotificationsDescription", "Windows shows offers and tips as notifications.");
        s_dictionary!.Add("AllowThirdPartyContentOnLockScreen",            "Show tips and ads on the lock screen");
        s_dictionary!.Add("AllowThirdPartyContentOnLockScreenDescription", "Windows shows fun facts, tips and offers on the lock screen.");
        s_dictionary!.Add("AllowThirdPartyContentOnStartMenu",             "Show suggestions in Start");
        s_dictionary!.Add("AllowThirdPartyContentOnStartMenuDescription",  "Windows suggests apps and content in the Start menu.");
        s_dictionary!.Add("AllowWebSearchAppsToShowResults",               "Show web results in Windows search");
        s_dictionary!.Add("AllowWebSearchAppsToShowResultsDescription",    "Searches from the taskbar also look on the web.");
    }
    private static void AddNotificationsSettingsItems()
    {
        // The only string in this section, the text shown when the app list is empty.
        s_dictionary!.Add("NoAppsAdded",                                   "No apps added");
    }

    private static void AddWindowsFirewallControlItems()
    {
        // A Title and Description pair for the feature comes first. Then each filtering level
        // follows as a name key plus a matching key ending in "Information", running from High
        // down to No filtering.
        s_dictionary!.Add("WindowsFirewallControl",                        "Windows Firewall Control");
        s_dictionary!.Add("WindowsFirewallControlDescription",             "Choose which programs may connect to the internet and create rules for the Windows firewall.");
        s_dictionary!.Add("HighFiltering",                                 "High filtering");
        s_dictionary!.Add("HighFilteringInformation",                      "Blocks every connection that no rule allows.");
        s_dictionary!.Add("MediumFiltering",                               "Medium filtering");
        s_dictionary!.Add("MediumFilteringInformation",                    "Blocks outbound connections that no rule allows.");
        s_dictionary!.Add("LowFiltering",                                  "Low filtering");
        s_dictionary!.Add("LowFilteringInformation",                       "Allows outbound connections that no rule blocks.");
        s_dictionary!.Add("NoFiltering",                                   "No filtering");
        s_dictionary!.Add("NoFilteringInformation",                        "The Windows firewall is turned off.");
        s_dictionary!.Add("CreateRule",                                    "Create rule");
        s_dictionary!.Add("CustomizeRule",                                 "Customize rule");
        s_dictionary!.Add("ThisProgram",                                   "This program");
        s_dictionary!.Add("AllPrograms",                                   "All programs");
        s_dictionary!.Add("AllPorts",                                      "All ports");
        s_dictionary!.Add("CustomPorts",                                   "Custom ports");
        s_dictionary!.Add("CustomAddresses",                               "Custom addresses");
        s_dictionary!.Add("ApplyToAll",                                    "Apply to all programs and services");
        s_dictionary!.Add("ApplyToServicesOnly",                           "Apply to services only");
        // These short words are plain keys with no section prefix, so they share one key space
        // with every other section and must not be added again elsewhere.
        s_dictionary!.Add("All",                                           "All");
        s_dictionary!.Add("Any",                                           "Any");
        s_dictionary!.Add("Allow",                                         "Allow");
        s_dictionary!.Add("Both",                                          "Both");
        // Each key ending in "Validation" is the message for one rule that an entry in the rule
        // editor must pass.
        s_dictionary!.Add("NameValidation",                                "Enter a name for the rule.");
        s_dictionary!.Add("EmptyFieldValidation",                          "This field can't be empty.");
        s_dictionary!.Add("EmptyParametersValidation",                     "Remove the empty entries from the list.");
        s_dictionary!.Add("EmptySpacesValidation",                         "Remove the spaces from the list.");
        s_dictionary!.Add("DuplicateParametersValidation",                 "Remove the duplicate entries from the list.");
        s_dictionary!.Add("NegativeParametersValidation",                  "Negative values aren't allowed.");
        s_dictionary!.Add("IPAddressValidation",                           "Enter a valid IP address.");
        s_dictionary!.Add("IPRangeValidation",                             "Enter a valid IP address range.");
        s_dictionary!.Add("SubnetMaskValidation",                          "Enter a valid subnet mask.");
        // The stated range, 0 to 65535, is the full range of a 16-bit port number. The bounds are
        // written into the text, so a check with other bounds would need new text here and in each
        // translation file.
        s_dictionary!.Add("PortValueValidation",                           "Enter a port from 0 to 65535.");
        s_dictionary!.Add("PortRangeValidation",                           "Enter a valid port range.");
    }

    private static void AddSpotlightItems()
    {
        // Label and help text for an options selector, with no feature prefix on either key.
        s_dictionary!.Add("MoreOptions",                                   "More options");
        s_dictionary!.Add("OpenSelectionHelpText",                         "Opens the list of options");
    }

    private static void AddWebsiteBlockedNotificationItems()
    {
        // Verdict labels keyed by the verdict word itself, so a lookup by verdict name finds them
        // directly.
        s_dictionary!.Add("Malicious",                                     "Malicious");
        s_dictionary!.Add("Suspicious",                                    "Suspicious");
        s_dictionary!.Add("Safe",                                          "Safe");
    }

    private static void AddRestoreQuarantineDialogItems()
    {
        s_dictionary!.Add("FileNotFound",                                  "File not found");
    }

    private static void AddFreeWizardItems()
    {
        // Plan names as shown to the user. Paid plans have a variant whose key ends in "Expired",
        // and the team plan also has Trial and Trial-expired keys.
        s_dictionary!.Add("PremiumTrial",                                  "Premium Trial");
        s_dictionary!.Add("PremiumExpired",                                "Premium (expired)");
        s_dictionary!.Add("PremiumPlus",                                   "Premium Plus");
        s_dictionary!.Add("PremiumPlusExpired",                            "Premium Plus (expired)");
        s_dictionary!.Add("DrabeRiaPremium",                               "Draberia Premium");
        s_dictionary!.Add("DraberiaForTeamsPremium",                       "Draberia for Teams");
        s_dictionary!.Add("DraberiaForTeamsPremiumExpired",                "Draberia for Teams (expired)");
        s_dictionary!.Add("DraberiaForTeamsPremiumTrial",                  "Draberia for Teams Trial");
        s_dictionary!.Add("DraberiaForTeamsPremiumTrialExpired",           "Draberia for Teams Trial (expired)");
    }

    private static void AddScamGuardItems()
    {
        // These keys contain a dot and a lower-case, underscore-separated tail, so a lookup must
        // use exactly this spelling. The prefix keeps them apart from plain keys such as
        // "Reported".
        s_dictionary!.Add("SGError.network_error",                         "We couldn't reach the assistant. Check your internet connection and try again.");
        s_dictionary!.Add("SGError.unknown_error",                         "Something went wrong. Please try again.");
        s_dictionary!.Add("ErrorSendingReportConfirmation",                "We couldn't send your report. Please try again.");
        s_dictionary!.Add("Reported",                                      "Reported");
        s_dictionary!.Add("Phone",                                         "Phone");
        s_dictionary!.Add("UnsupportedFileType",                           "This file type isn't supported.");
        // Keys ending in "Template" hold a composite format string with one {0} placeholder.
        // Passed to string.Format with "10 MB", "Files can be at most {0}." becomes "Files can be
        // at most 10 MB."
        s_dictionary!.Add("FileTooLargeTemplate",                          "Files can be at most {0}.");
        s_dictionary!.Add("TotalFileSizeTooLargeTemplate",                 "All files together can be at most {0}.");
        s_dictionary!.Add("TotalPDFSizeTooLargeTemplate",                  "All PDF files together can be at most {0}.");
        s_dictionary!.Add("TooManyImagesTemplate",                         "You can attach at most {0} images.");
    }

    private static void AddFileShredderItems()
    {
        // Title and Description pair for the feature, followed by page texts and badges for each
        // state of a shredding run.
        s_dictionary!.Add("FileShredder",                                  "File Shredder");
        s_dictionary!.Add("FileShredderDescription",                       "Permanently delete files and folders so they can't be recovered.");
        s_dictionary!.Add("ShredderPageDescription",                       "Add the files and folders you want to delete permanently.");
        // There is one page description per run state, and each state also has a short ShredBadge
        // key below. A new state needs a key in both groups.
        s_dictionary!.Add("ShredderPageInProgressDescription",             "Shredding your files. This can take a while.");
        s_dictionary!.Add("ShredderPagePausingDescription",                "Pausing the shredding.");
        s_dictionary!.Add("ShredderPagePausedDescription",                 "Shredding is paused.");
        s_dictionary!.Add("ShredderPageCompleteDescription",               "Your files were shredded.");
        s_dictionary!.Add("ShredderPageInterruptedDescription",            "Shredding was interrupted.");
        s_dictionary!.Add("ShredderPageCancelledDescription",              "Shredding was cancelled.");
        s_dictionary!.Add("ShredderPageErrorDescription",                  "Shredding finished, but some files couldn't be shredded.");
        s_dictionary!.Add("ShredBadgeInProgress",                          "In progress");
        s_dictionary!.Add("ShredBadgePausing",                             "Pausing");
        s_dictionary!.Add("ShredBadgePaused",                              "Paused");
        s_dictionary!.Add("ShredBadgeComplete",                            "Complete");
        s_dictionary!.Add("ShredBadgeInterruped",                          "Interrupted");
        s_dictionary!.Add("ShredBadgeCancelled",                           "Cancelled");
        s_dictionary!.Add("ShredBadgeCompletedWithErrors",                 "Completed with errors");
        s_dictionary!.Add("SuccessfullyShredded",                          "Successfully shredded");
        // These two texts take two format arguments, placed as "(error {0}: {1})". If they go to
        // string.Format with only one argument, it throws a FormatException.
        s_dictionary!.Add("ErrorShredFile",                                "Couldn't shred this file (error {0}: {1}).");
        s_dictionary!.Add("ErrorShredFolder",                              "Couldn't shred this folder (error {0}: {1}).");
        // Single and multiple failures use separate keys rather than one counted template, so a
        // count of 1 reads naturally. The multiple-files text expects the count as {0}, for
        // example 3 gives "3 files in this folder couldn't be shredded."
        s_dictionary!.Add("ErrorShredFolderSingleFile",                    "One file in this folder couldn't be shredded.");
        s_dictionary!.Add("ErrorShredFolderMultipleFiles",                 "{0} files in this folder couldn't be shredded.");
        s_dictionary!.Add("ForbidFolderShreddingTitle",                    "This folder can't be shredded");
        s_dictionary!.Add("ForbidFolderShreddingDescription",              "System folders and drives can't be shredded, because Windows needs them.");
    }

    private static void AddQuarantineHelpItems()
    {
        s_dictionary!.Add("ProcessModule",                                 "Process module");
        s_dictionary!.Add("Unknow",                                        "Unknown");
    }

    private static void AddWebcamMonitoringItems()
    {
        // This section calls Add without the !, which only changes compiler warnings. At run time
        // both forms behave the same.
        s_dictionary.Add("WebcamAccessNotificationTitle", "An app is using your webcam");
        s_dictionary.Add("WebcamAccessNotificationDescription", "This app started using your webcam. If you don't recognize it, review it in Privacy Controls.");
    }

    private static void AddNotificationsSuppressionItems()
    {
        s_dictionary!.Add("NotificationsSuppressionTitle",                 "Don't notify while these apps are running");
        s_dictionary!.Add("AppAlreadyIncluded",                            "This app is already on the list.");
    }

    /// <summary>
    /// The advisor states the screen-reader text names (TrustedAdvisorScoreAccessibilityTextConverter
    /// looks each state up by its name); the score ratings are in the advisor's section.
    /// </summary>
    private static void AddAccessibilityItems()
    {
        s_dictionary.Add("NeedsImprovement", "Needs improvement");
        s_dictionary.Add("NoIssuesFound", "No issues found");
        s_dictionary.Add("IssuesFound", "Issues found");
        s_dictionary.Add("Loading", "Loading");
        s_dictionary.Add("Waiting", "Waiting");
    }

    private static void AddMonthlySummaryItems()
    {
        // The four headline counters of the summary. Their texts hold no placeholder, so the
        // number itself is shown apart from these labels.
        s_dictionary!.Add("ThreatsFoundAndBroughtToYourAttention",         "Threats found and brought to your attention");
        s_dictionary!.Add("ThreatsLockedDownAndNeutralized",               "Threats locked down and neutralized");
        s_dictionary!.Add("FilesScannedAndKeptInCheck",                    "Files scanned and kept in check");
        s_dictionary!.Add("ActionsTakenToStrengthenYourProtection",        "Actions taken to strengthen your protection");
        s_dictionary.Add("MonthlySummaryNotificationTitle", "Your monthly security summary is ready");
        s_dictionary.Add("MonthlySummaryNotificationDescription", "See how Draberia protected your device this month.");
        // Each check comes as an ItemOk and ItemNotOk pair, chosen by whether the check passed.
        // The 7 days here and the 21 days below are written into the text rather than passed as
        // {0}, so changing a period means changing the text here and in every translation file.
        s_dictionary.Add("MonthlySummaryDeviceScannedItemOk", "Your device was scanned in the last 7 days.");
        s_dictionary.Add("MonthlySummaryDeviceScannedItemNotOk", "Your device hasn't been scanned in the last 7 days. Run a scan to check for threats.");
        s_dictionary.Add("MonthlySummaryScheduledScanItemOk", "Scheduled scans are on and check your device regularly.");
        s_dictionary.Add("MonthlySummaryScheduledScanItemNotOk", "Scheduled scans are off. Turn them on to check your device regularly.");
        s_dictionary.Add("MonthlySummaryUpdatesItemOk", "Your app is up to date.");
        s_dictionary.Add("MonthlySummaryUpdatesItemNotOk", "Your app hasn't been updated in the last 21 days. Check for updates.");
    }

    private static void AddFreeVpnItems()
    {
        // The two speed labels name the VPN's states, and the Infotip keys below explain which
        // state applies.
        s_dictionary!.Add("StandardSpeed",                                 "Standard speed");
        s_dictionary!.Add("ReducedSpeed",                                  "Reduced speed");
        s_dictionary!.Add("InfotipFreeVpnAvailable",                       "The free VPN is available on this device.");
        s_dictionary!.Add("InfotipFreeVpnDataAvailable",                   "You have free VPN data left this month.");
        // Pairs with ReducedSpeed: it explains the slower speed once the month's free data is used
        // up.
        s_dictionary!.Add("InfotipFreeVpnDataUsed",                        "You used your free VPN data for this month, so the VPN runs at reduced speed.");
        // Fallback tip for when the remaining free data can't be read, so neither the data-left
        // nor the data-used tip applies.
        s_dictionary!.Add("InfotipFreeDataUnavailable",                    "Your free VPN data can't be checked right now.");
    }
}
