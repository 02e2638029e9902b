/*
 * Registers English display strings into the shared static s_dictionary, keyed by identifier. They
 * cover the Trusted Advisor screens, reboot prompts, the notification center, the help page and
 * the not-responding dialog. Each of the five static methods only calls Add on that dictionary and
 * none reads it back, so lookup and formatting happen wherever the keys are used. Most advisor
 * keys follow naming families: a feature name plus a state word such as On, Off, Ok, NotOk or
 * Ignored, with an Information variant for the longer body text. The exact spelling of every key
 * is therefore what callers depend on. Values containing {0} or {1} are composite format strings
 * that still need their arguments.
 */
namespace PelvaZo.Services
{
    public partial class TranslationService
    {
        #region Services SecurityAdvisor Section
        /// <summary>
        /// Fills s_dictionary with the advisor strings in one straight run of Add calls, with no
        /// branching. It must run before any lookup of these keys, and only once. Add does not
        /// overwrite the way an indexer assignment does, so with a standard Dictionary a second run
        /// throws ArgumentException and skips the remaining adds. The same happens for a key
        /// already added by another Add*Items method.
        /// </summary>
        static void AddSecurityAdvisorItems()
        {
            s_dictionary.Add("ThisPC", "This PC");
            // Weak, Medium, Strong and Basic are plain level labels with no placeholders, each
            // stored with its key as its text.
            s_dictionary.Add("Weak", "Weak");
            s_dictionary.Add("Medium", "Medium");
            s_dictionary.Add("Strong", "Strong");
            s_dictionary.Add("Basic", "Basic");
            s_dictionary.Add("ProtectionStatus", "Protection status");
            s_dictionary.Add("ProtectionStatusDescription", "Your protection status is based on the number of unresolved critical issues, warnings, and recommendations. To improve your device’s protection, resolve outstanding items within Trusted Advisor.");
            // A zero count has its own key, NoIssues, with no placeholder, so it needs no format
            // argument.
            s_dictionary.Add("NoIssues", "No issues");
            // The Nr keys come as singular and plural pairs that share one {0} slot, and the count
            // decides which key to fetch. For example, string.Format with NrIssues and 3 gives "3
            // issues", while 1 belongs with NrIssue for "1 issue". Only the trailing s separates
            // the two keys.
            s_dictionary.Add("NrIssue", "{0} issue");
            s_dictionary.Add("NrIssues", "{0} issues");
            s_dictionary.Add("NrCriticalIssue", "{0} critical issue");
            s_dictionary.Add("NrCriticalIssues", "{0} critical issues");
            s_dictionary.Add("NrWarning", "{0} warning");
            s_dictionary.Add("NrWarnings", "{0} warnings");
            s_dictionary.Add("NrRecommendation", "{0} recommendation");
            s_dictionary.Add("NrRecommendations", "{0} recommendations");
            // The ignored pair works like the pairs above: NrIgnoredIssues formatted with 2 gives
            // "2 ignored issues".
            s_dictionary.Add("NrIgnoredIssue", "{0} ignored issue");
            s_dictionary.Add("NrIgnoredIssues", "{0} ignored issues");
            s_dictionary.Add("YourProtectionIsStrong", "Your protection is strong. All items resolved.");
            s_dictionary.Add("LetsTidyUpYourSecurity", "Let’s tidy up your security");
            s_dictionary.Add("ToImproveSecurity", "To improve your security, we recommend the following changes.");
            // These are two separate failure texts for fetching other devices: a failed
            // connection, and no Internet connection at all. Neither has a placeholder.
            s_dictionary.Add("ConnectionError", "Connection error, cannot retrieve other devices information.");
            s_dictionary.Add("NoInternetConnection", "No Internet connection, cannot retrieve other devices information.");
            s_dictionary.Add("ClickToRefresh", "Click to refresh");
            s_dictionary.Add("OtherDevices", "Other devices");
            // The one-device case is its own key with the number written into the text, so it
            // takes no argument. MoreDevicesLeftInSubscription needs the count, e.g. 4 gives "You
            // still have 4 devices left in your subscription."
            s_dictionary.Add("OneDeviceLeftInSubscription", "You still have 1 device left in your subscription.");
            s_dictionary.Add("MoreDevicesLeftInSubscription", "You still have {0} devices left in your subscription.");
            s_dictionary.Add("ProtectMultipleDevices", "Protect multiple devices with one subscription.");
            s_dictionary.Add("OtherDevicesDetailsDescription", "Below are all of the devices that you’ve added to your subscription. To view and resolve one of these device’s issues, visit Trusted Advisor directly on that device. Currently, information about unresolved Trusted Advisor issues is only available for Windows devices.");
            s_dictionary.Add("DeviceName", "Device name");
            s_dictionary.Add("NumberOfIssues", "Number of issues");
            s_dictionary.Add("YouDontHaveSeatsAvailableOnSubscription", "You don’t have seats available on your subscription.");
            s_dictionary.Add("NoOtherDevicesInYourSubscription", "No other devices in your subscription");
            // This value has two slots: {0} is the seats left and {1} is the total seats.
            // Arguments 2 and 5 give "You have 2 out of 5 seats left on your subscription", and
            // passing them in the other order swaps the numbers in the sentence.
            s_dictionary.Add("DevicesLeftDescription", "You have {0} out of {1} seats left on your subscription");
            s_dictionary.Add("EnjoyTheConvenience", "Enjoy the convenience of protecting multiple devices with one subscription.");
            s_dictionary.Add("SeeProtectionPlans", "See protection plans");
            s_dictionary.Add("NotAvailable", "Not available");
            s_dictionary.Add("ResourceCenter", "Resource center");
            // The resource center heading and description are followed by five tile titles, none
            // of which takes an argument.
            s_dictionary.Add("ResourceCenterDescription", "Everything you need to know about cybersecurity basics.");
            s_dictionary.Add("StayAheadOfEveryThreat", "Stay ahead of every threat");
            s_dictionary.Add("ProtectYourDevices", "Protect your devices 24/7");
            s_dictionary.Add("BrowsePrivately", "Browse privately");
            s_dictionary.Add("SecureYourIdentity", "Secure your identity");
            s_dictionary.Add("GetExpertSupport", "Get expert support");

            // Categories
            s_dictionary.Add("CriticalIssues", "Critical issues");
            // These are category labels. IgnoredIssues is also the category name quoted in the
            // ViewAndResolveIgnoredIssues text further down, so renaming one without the other
            // leaves that hint pointing at a label that no longer exists.
            s_dictionary.Add("Warnings", "Warnings");
            s_dictionary.Add("Recommendations", "Recommendations");
            s_dictionary.Add("IgnoredIssues", "Ignored issues");
            s_dictionary.Add("GeneralSettings", "General settings");
            s_dictionary.Add("SoftwareUpdates", "Software updates");
            s_dictionary.Add("DeviceScans", "Device scans");
            // Lookups match the exact key text unless the dictionary uses a case-insensitive
            // comparer, so Onlineprivacy must be written with its lowercase p.
            s_dictionary.Add("Onlineprivacy", "Online privacy");

            // Online privacy
            s_dictionary.Add("WebProtectionOn", "Web Protection is on");
            // Title family: On states the resolved condition, Off is worded as the action to take,
            // and Ignored is the bare feature name used once the item is dismissed.
            s_dictionary.Add("WebProtectionOff", "Turn on Web Protection");
            s_dictionary.Add("WebProtectionIgnored", "Web Protection");

            // General settings
            s_dictionary.Add("MalwareProtectionOn", "Malware Protection is on");
            s_dictionary.Add("MalwareProtectionOff", "Turn on Malware Protection");
            s_dictionary.Add("RansomwareProtectionOn", "Ransomware Protection is on");
            s_dictionary.Add("RansomwareProtectionOff", "Turn on Ransomware Protection");
            s_dictionary.Add("RansomwareProtectionIgnored", "Ransomware Protection");
            s_dictionary.Add("ExploitProtectionOn", "Exploit Protection is on");
            s_dictionary.Add("ExploitProtectionOff", "Turn on Exploit Protection");
            s_dictionary.Add("FirewallOn", "Firewall is active");
            s_dictionary.Add("FirewallOff", "Turn on Firewall");
            s_dictionary.Add("FirewallIgnored", "Firewall");
            // Wi-Fi uses Secure and NotSecure where other features use On and Off, so code that
            // appends a state word must use these words for Wi-Fi.
            s_dictionary.Add("WifiSecure", "Your Wi-Fi connection is secure");
            s_dictionary.Add("WifiNotSecure", "Your Wi-Fi connection is not secure");
            s_dictionary.Add("WifiIgnored", "Wi-Fi connection");
            s_dictionary.Add("BruteForceProtectionOn", "Brute Force Protection is on");
            s_dictionary.Add("BruteForceProtectionOff", "Turn on Brute Force Protection");
            s_dictionary.Add("TamperProtectionOn", "Tamper Protection is on");
            s_dictionary.Add("TamperProtectionOff", "Turn on Tamper Protection");
            s_dictionary.Add("TamperProtectionIgnored", "Tamper Protection");
            // Keys with the MB prefix hold the Draberia app update strings. The text uses the
            // product name while the key keeps the older prefix, so lookups have to keep that
            // prefix as well.
            s_dictionary.Add("MBAutoUpdatesOn", "Automatic updates are on");
            s_dictionary.Add("MBAutoUpdatesOff", "Turn on automatic updates");
            s_dictionary.Add("MBAutoUpdatesIgnored", "Draberia updates");

            // Software updates
            s_dictionary.Add("WindowsUpdatesOn", "Windows is up-to-date");
            s_dictionary.Add("WindowsUpdatesOff", "Update Windows");
            s_dictionary.Add("WindowsUpdatesIgnored", "Windows updates");
            // Beyond On, Off and Ignored, Windows updates has three more title states:
            // ServiceProblem, NoUpdates and RebootRequired. Each is a separate key with no
            // placeholder. The 30 days in NoUpdates is fixed text and is not filled in from any
            // value.
            s_dictionary.Add("WindowsUpdatesServiceProblem", "There is a problem with Windows Update. Click View settings and check for updates.");
            s_dictionary.Add("WindowsUpdatesNoUpdates", "No Windows updates installed in the last 30 days");
            s_dictionary.Add("WindowsUpdatesRebootRequired", "Restart to update Windows");

            // Device Scan
            s_dictionary.Add("NoRecentScans", "No recent scans");
            // Recent and scheduled scans use Ok and NotOk as their state words. NoRecentScans
            // stands apart from RecentScansNotOk and does not follow that family.
            s_dictionary.Add("RecentScansOk", "You’re scanning regularly");
            s_dictionary.Add("RecentScansNotOk", "Scan your device");
            s_dictionary.Add("ScheduledScansOk", "Regular scans are scheduled");
            s_dictionary.Add("ScheduledScansNotOk", "Schedule a scan");
            s_dictionary.Add("ScheduledScansIgnored", "Scheduled scans");

            // Recommendation list
            s_dictionary.Add("BrowserGuardOk", "Browser Guard is installed");
            // Browser Guard registers only its Ok title here; its not-installed title is
            // InstallBrowserGuard, added with the detections overview texts. VPN registers only its
            // Ok and NotInstalled titles, not the full family of state keys.
            s_dictionary.Add("VPNOk", "Draberia VPN is installed. Privacy VPN protects your connection only if it is on");
            s_dictionary.Add("VPNNotInstalled", "Draberia VPN is not installed");

            // Last Scan Date
            s_dictionary.Add("Today", "Today");
            // Today, Yesterday and Older are three fixed labels for the last scan date. Older
            // carries no day count, because it has no placeholder.
            s_dictionary.Add("Yesterday", "Yesterday");
            s_dictionary.Add("Older", "Older");

            // Turnon keeps its lowercase o. It is a generic button label, separate from the Off
            // titles, which already read "Turn on ..." with the feature name.
            s_dictionary.Add("Turnon", "Turn on");
            s_dictionary.Add("Pending", "Pending");
            s_dictionary.Add("Successful", "Successful!");

            // ViewSettings is the button that the WindowsUpdatesServiceProblem text tells the user
            // to click, so rewording this label should go together with that sentence.
            s_dictionary.Add("ViewSettings", "View settings");
            s_dictionary.Add("ViewUpdates", "View updates");
            s_dictionary.Add("LearnMore", "Learn more");
            s_dictionary.Add("OpenSetup", "Open setup");
            s_dictionary.Add("ScanNow", "Scan now");

            // {0} and {1} fill the two sides of the fraction, so arguments 3 and 5 give "Complete
            // (3/5)".
            s_dictionary.Add("CompleteCardStatus", "Complete ({0}/{1})");

            // There is one empty-state sentence each for critical issues, warnings and
            // recommendations. Ignored issues gets a hint to open its category instead of an
            // empty-state sentence.
            s_dictionary.Add("NoNewCriticalIssues", "You have no new security critical issues.");
            s_dictionary.Add("NoNewWarnings", "You have no new security warnings.");
            s_dictionary.Add("NoNewRecommendations", "You have no new recommendations.");
            s_dictionary.Add("ViewAndResolveIgnoredIssues", "To view and resolve ignored issues, click the Ignored issues category.");

            // This is a progress text with no placeholder. The score itself is not inserted here.
            s_dictionary.Add("RetrievingProtectionScore", "Retrieving protection score...");
            s_dictionary.Add("GoToSettings", "Go to settings");

            // Privacy Controls, the target of this button, is also named inside the NotOk body
            // texts for Windows privacy, Remote Desktop programs and webcam programs.
            s_dictionary.Add("GoToPrivacyControls", "Go to Privacy Controls");
            // Online privacy section
            // Web Protection
            s_dictionary.Add("WebProtectionInformationOn", "Nice! We’re blocking harmful sites to keep you safe online.");
            s_dictionary.Add("WebProtectionInformationOff", "Browse safely, and keep your data secure while online.");
            s_dictionary.Add("WebProtectionInformationIgnored", "Blocks harmful sites to keep you safe online.");

            // General settings section
            // Malware Protection
            s_dictionary.Add("MalwareProtectionInformationOn", "All set! We're protecting your device from malware, spyware and other threats.");
            s_dictionary.Add("MalwareProtectionInformationOff", "Stop potential threats from harming your device.");
            s_dictionary.Add("MalwareProtectionInformationIgnored", "Stops sneaky threats that can harm your device.");

            // Ransomware Protection
            s_dictionary.Add("RansomwareProtectionInformationOn", "Great! We’re actively stopping ransomware from locking you out of your files.");
            s_dictionary.Add("RansomwareProtectionInformationOff", "Prevent ransomware from locking you out of your own files and demanding payment to restore access.");
            s_dictionary.Add("RansomwareProtectionInformationIgnored", "Ransomware can lock you out of your system and then will demand an online payment to restore access.");

            // Exploit Protection
            s_dictionary.Add("ExploitProtectionInformationOn", "All good! We're shielding your device from threats that try to exploit vulnerabilities in other applications.");
            s_dictionary.Add("ExploitProtectionInformationOff", "Prevent attacks that exploit weak spots in other applications.");
            s_dictionary.Add("ExploitProtectionInformationIgnored", "Prevents malicious software from taking advantage of flaws in other applications.");

            // Brute Force Protection
            s_dictionary.Add("BruteForceProtectionInformationOn", "We’re blocking any attempts to remotely access your device.");
            s_dictionary.Add("BruteForceProtectionInformationOff", "Protect your device from remote access attempts.");
            s_dictionary.Add("BruteForceProtectionInformationIgnored", "Helps prevent attacks via Remote Desktop.");

            // Firewall
            s_dictionary.Add("FirewallInformationOn", "Your firewall is on, adding a solid layer of network protection.");
            s_dictionary.Add("FirewallInformationOff", "Keep your device secure by blocking unauthorized access with a firewall.");
            s_dictionary.Add("FirewallInformationIgnored", "Keeps your device secure by blocking unauthorized access and protecting against network attacks.");

            // Wifi
            s_dictionary.Add("WifiInformationSecure", "Your data is safe on this secure network.");
            s_dictionary.Add("WifiInformationNotSecure", "Public Wi-Fi can expose your data, leaving you open to cybercrimes. Connect to a secure network or use a VPN to stay safe.");
            s_dictionary.Add("WifiInformationIgnored", "Unsecured Wi-Fi networks can expose your data and leave you vulnerable to cybercrimes.");

            // Tamper Protection
            s_dictionary.Add("TamperProtectionInformationOn", "Good job! Your security settings are locked and protected.");
            s_dictionary.Add("TamperProtectionInformationOff", "Prevent unauthorized changes to your Draberia security settings.");
            s_dictionary.Add("TamperProtectionInformationIgnored", "Ensures your settings are safe from unwanted changes.");

            // Draberia updates
            s_dictionary.Add("MBAutoUpdatesInformationOn", "Your Draberia app is now always up-to-date.");
            s_dictionary.Add("MBAutoUpdatesInformationOff", "Stay current with the latest Draberia protections and features.");
            s_dictionary.Add("MBAutoUpdatesInformationIgnored", "Stay current with the latest Draberia protections and features.");

            // Software updates section
            // Windows updates
            s_dictionary.Add("WindowsUpdatesInformationOn", "Excellent! Windows has all the latest updates, keeping your system secure.");
            s_dictionary.Add("WindowsUpdatesInformationOff", "Make sure your system is ready to handle the latest security challenges.");
            s_dictionary.Add("WindowsUpdatesInformationIgnored", "Outdated software can leave your device vulnerable. Keep Windows updated to keep it secure.");

            // Browserguard
            s_dictionary.Add("BrowserGuardInformationOk", "We’re blocking ads and tracking attempts, keeping your browsing secure.");
            s_dictionary.Add("BrowserGuardInformationNotInstalled", "Block ads, protect privacy, and prevent scams with Draberia Browser Guard.");
            s_dictionary.Add("BrowserGuardInformationIgnored", "Block ads, protect privacy, and prevent scams.  Install Draberia Browser Guard to enhance your browsing safety.");
            // Device scans section
            // Recent scans
            s_dictionary.Add("RecentScansInformationOk", "Nice job! Regular scans help keep your device safe.");
            s_dictionary.Add("RecentScansInformationNotOk", "It’s been a while since your last scan. Check now for any hidden threats!");
            s_dictionary.Add("RecentScansInformationIgnored", "Routine scans help detect threats early and keep your data secure.");
            // Scheduled scans
            s_dictionary.Add("ScheduledScansInformationOk", "Scheduled scans are set to run regularly, to keep you secure.");
            s_dictionary.Add("ScheduledScansInformationNotOk", "Regular scans keep your device running smoothly and securely. Set it and forget it!");
            s_dictionary.Add("ScheduledScansInformationIgnored", "Regular scans keep your device running smoothly and securely.");
            // Ignore recommendation
            s_dictionary.Add("IgnoreSecurityAdvisorItemHeader", "Ignore item?");
            s_dictionary.Add("IgnoreSecurityAdvisorItemBody", "When you ignore a recommendation, we stop monitoring it, and you won't receive alerts. If you'd like us to go back to monitoring it, just remove it from the ignored list.");

            // Device health - Device uptime
            s_dictionary.Add("DeviceHealth", "Device health");
            s_dictionary.Add("DeviceUptimeOk", "You’ve recently restarted your computer");
            s_dictionary.Add("DeviceUptimeNotOk", "Restart your computer");
            s_dictionary.Add("DeviceUptimeInformationOk", "Great! Regular restarts keep your device healthy.");
            s_dictionary.Add("DeviceUptimeInformationNotOk", "Restarting can help apply updates and keep things running smoothly.");
            s_dictionary.Add("DeviceUptimeInformationIgnored", "Restarting your device helps apply updates and maintain security. Make sure to restart regularly.");

            // Home page
            s_dictionary.Add("SecurityAdvisorNotificationTitle", "Improve your protection!");
            s_dictionary.Add("SAIssueNotificationDesc", "Trusted Advisor has a recommendation or two that can boost your protection.");
            s_dictionary.Add("CheckSA", "Check Trusted Advisor");

            // Startup programs
            s_dictionary.Add("StartupImpactTitle", "Check for apps that may impact your device startup and performance");
            s_dictionary.Add("StartupImpactInformation", "One or more installed programs may be impacting the time it takes to start Windows and slowing down your computer's performance. Draberia recommends you review the list of programs that start when you turn on your computer. Make sure you don’t turn off any essential programs (e.g. apps for your mouse, keyboard, and others).");
            s_dictionary.Add("ViewApps", "View apps");

            // Groups and sections
            s_dictionary.Add("AllClearTitle", "You’re doing great — no recommendations.");
            s_dictionary.Add("AllClearDescription", "We’ll let you know if we spot anything that needs your attention.");
            s_dictionary.Add("LastRecommendationForNow", "That’s our last recommendation for now. Great job!");
            // SecureYourDeviceInXQuickSteps takes the step count in {0}, e.g. 3 gives "Secure your
            // device in 3 quick steps". A count of 1 has its own key with the number written in,
            // named with 1 where the plural uses X.
            s_dictionary.Add("SecureYourDeviceInXQuickSteps", "Secure your device in {0} quick steps");
            s_dictionary.Add("SecureYourDeviceIn1QuickStep", "Secure your device in 1 quick step");
            s_dictionary.Add("ErrorGroupDescription", "Strengthen your protection and keep your device secure.");
            s_dictionary.Add("ActiveGroupTitle", "Your security at a glance");
            s_dictionary.Add("ActiveGroupDescription", "Take a look at the actions you’ve taken and your current security layers.");
            // Each group has a title and a description key. The Trusted Advisor section
            // descriptions below are separate keys from these.
            s_dictionary.Add("IgnoredRecommendations", "Ignored recommendations");
            s_dictionary.Add("IgnoredRecommendationsDescription", "Suggestions you’ve chosen to dismiss. These won’t affect your security score or trigger alerts.");
            s_dictionary.Add("AdvancedProtection", "Advanced protection");
            s_dictionary.Add("AdvancedProtectionDescription", "Unlock premium security features for even stronger protection. Upgrade now for more peace of mind and advanced security.");
            s_dictionary.Add("YourProtectionScoreIs", "Your protection score is:");
            s_dictionary.Add("TrustedAdvisorErrorSectionDescription", "Trusted Advisor will recommend ways to boost your device’s health and security. Feel free to ignore any suggestion at any time.");
            s_dictionary.Add("TrustedAdvisorIgnoredSectionDescription", "You can always bring any recommendation back from the ignored list to start monitoring it again and receive alerts.");

            // User Account Control
            s_dictionary.Add("UACSettingsOk", "Your User Account Control settings are secure");
            s_dictionary.Add("UACSettingsNotOk", "Your Windows security alerts need attention");
            s_dictionary.Add("UACSettingsIgnored", "Your User Account Control settings are currently ignored");
            s_dictionary.Add("UACSettingsOkInformation", "Your device clearly alerts you before letting apps make system changes.");
            s_dictionary.Add("UACSettingsNotOkInformation", "Your current Windows settings make it harder to spot potentially dangerous system changes. Adjust your User Account Control settings to better protect your device.");
            s_dictionary.Add("UACSettingsIgnoredInformation", "This may be putting your security at risk. You can enable it anytime for better security.");

            // Windows privacy settings
            s_dictionary.Add("WindowsPrivacySettingsOk", "Your Windows privacy is in good shape");
            s_dictionary.Add("WindowsPrivacySettingsNotOk", "Take control of your Windows privacy settings");
            s_dictionary.Add("WindowsPrivacySettingsIgnored", "Your Windows privacy settings are currently ignored");
            s_dictionary.Add("WindowsPrivacySettingsOkInformation", "Your device now prioritizes your privacy, blocking unnecessary content and tracking.");
            s_dictionary.Add("WindowsPrivacySettingsNotOkInformation", "Windows may use targeted ads, tracking, and personalized content that affect your privacy and clutter your experience. Use Privacy Controls to disable these features and regain control.");
            s_dictionary.Add("WindowsPrivacySettingsIgnoredInformation", "Some Windows features that affect your privacy may still be enabled. You can re-enable this recommendation at any time.");

            // Suggestions
            s_dictionary.Add("1SuggestionItem", "Improve privacy and performance with this 1 tip");
            s_dictionary.Add("XSugestionItems", "Improve privacy and performance with these {0} tips");
            s_dictionary.Add("SuggestionItemsDescription", "Make a big impact with small changes, for a smoother and more private experience.");
            s_dictionary.Add("TrustedAdvisorSuggestionSectionDescription", "You can ignore any suggestion, for any length of time, and we’ll stop monitoring it or alerting you about it.");

            // Digital Footprint scan
            s_dictionary.Add("DFPScanOk", "You already ran a Digital Footprint scan");
            s_dictionary.Add("DFPScanNotOk", "Check if your personal information is exposed");
            s_dictionary.Add("DFPScanIgnored", "Digital Footprint scan ignored");
            s_dictionary.Add("DFPScanOkInformation", "Great job taking control of your privacy. Remember to run more scans in the future, because new data breaches happen every day.");
            s_dictionary.Add("DFPScanNotOkInformation", "Data breaches happen every day. Your email, passwords, or personal details could already be out there. Run a free Digital Footprint scan to see what’s been exposed and learn steps to secure your information.");
            s_dictionary.Add("DFPScanIgnoredInformation", "Skipping a Digital Footprint scan means potential data leaks could go unchecked. A quick scan can help you stay ahead of identity theft.");
            s_dictionary.Add("RunAFreeScan", "Run a free scan");

            // Identity Protection activation
            s_dictionary.Add("IDTPActivationActivated", "Identity Protection is Active and working for you");
            s_dictionary.Add("IDTPActivationPending", "Hang tight, your Identity Protection is on the way!");
            s_dictionary.Add("IDTPActivationProblem", "Activate your Identity Protection (Included in plan)");
            s_dictionary.Add("IDTPActivationIgnored", "Identity Protection activation ignored");
            s_dictionary.Add("IDTPActivationActivatedInformation", "Great job! We are actively monitoring your identity and keeping your personal information safe from threats. We will alert you if anything suspicious comes up.");
            s_dictionary.Add("IDTPActivationPendingInformation", "We’re setting things up to keep your identity safe. Activation may take up to 24 hours. Check back soon for your full protection.");
            s_dictionary.Add("IDTPActivationProblemInformation", "Identity theft can happen to anyone. Complete activation to ensure you have critical safeguards in place to monitor and protect your identity from fraudsters. Taking this step helps prevent unauthorized access to your sensitive information and secures your online presence.");
            s_dictionary.Add("IDTPActivationIgnoredInformation", "Identity Protection is included in your plan. Activating it is highly recommended, and will secure your financial accounts, social media, and other essential online assets.");
            s_dictionary.Add("GoToIdentity", "Go to Identity");

            // Remote Desktop programs
            s_dictionary.Add("RemoteDesktopProgramsOk", "You’ve reviewed all Remote Desktop programs");
            // The NotOk and Ignored titles hold the same text, and both carry {0} for the number
            // of programs found. Both therefore need the count as an argument, e.g. 2 gives "We
            // found 2 Remote Desktop program(s) on your device". The Ok title has no slot.
            s_dictionary.Add("RemoteDesktopProgramsNotOk", "We found {0} Remote Desktop program(s) on your device");
            s_dictionary.Add("RemoteDesktopProgramsIgnored", "We found {0} Remote Desktop program(s) on your device");
            s_dictionary.Add("RemoteDesktopProgramsOkInformation", "You’ve marked known Remote Desktop programs. Remote access tools on your device are not a risk.");
            s_dictionary.Add("RemoteDesktopProgramsNotOkInformation", "These programs could allow remote access to your PC. Visit our Privacy Controls to make sure you recognize and trust each one.");
            s_dictionary.Add("RemoteDesktopProgramsIgnoredInformation", "You’ve disabled alerts for Remote Desktop programs. You can change this by restoring this item.");

            // Monthly scan
            s_dictionary.Add("MonthlyScanOk", "Free monthly device scan active");
            s_dictionary.Add("MonthlyScanNotOk", "Protect your device with monthly scans");
            s_dictionary.Add("MonthlyScanIgnored", "Free monthly device scan");
            s_dictionary.Add("MonthlyScanOkInformation", "You have a free monthly device scan that spots risks and boosts protection. Well done! We’ll alert you if attention is needed.");
            s_dictionary.Add("MonthlyScanNotOkInformation", "Enable your free scan to check for malware and risks every month. Simple and essential for keeping you protected.");
            s_dictionary.Add("MonthlyScanIgnoredInformation", "Enabling your free monthly scans can help you catch malware and vulnerabilities early to keep you and your device safe.");
            s_dictionary.Add("EnableFreeScan", "Enable free scan");
            s_dictionary.Add("MonthlyScanDialogTitle", "A threat scan once a month - on us!");
            s_dictionary.Add("MonthlyScanDialogDescription", "Each month, we’ll run a free scan to spot any new threats and keep your device safe.");
            s_dictionary.Add("SoundsGood", "Sounds good");
            s_dictionary.Add("EnableFreeMonthlyScan", "Enable free monthly scan");
            s_dictionary.Add("WantUnlimitedAutomaticScans", "Want unlimited automatic scans?");
            s_dictionary.Add("FreeMonthlyScan", "Free Monthly Scan");
            s_dictionary.Add("MonthlyScanBannerDescription", "Your free monthly scan will run automatically. You can disable or re-enable it anytime.");
            s_dictionary.Add("ScheduledScansWillAppearHere", "Scheduled scans will appear here.");

            // Silent protection
            s_dictionary.Add("SilentProtectionEnabledTitle", "Running silently. But still watching.");
            s_dictionary.Add("SilentProtectionEnabledBody", "Notifications are off and your monthly scan is set. Enjoy your free protection.");
            s_dictionary.Add("NotificationsSilencedTitle", "Notifications silenced, protection isn't.");
            s_dictionary.Add("NotificationsSilencedBody", "We turned off promotions, product news, and tips. Only your security notifications stay on. If you change your mind, you can adjust these anytime in Settings.");

            // Webcam Monitoring
            s_dictionary.Add("WebcamMonitoringEnableOk", "Webcam Monitoring is active");
            s_dictionary.Add("WebcamMonitoringEnableNotOk", "Control which apps use your webcam");
            s_dictionary.Add("WebcamMonitoringEnableIgnored", "Webcam Monitoring helps protect your privacy");
            s_dictionary.Add("WebcamMonitoringEnableOkInformation", "We’re watching which apps try to use your webcam and will let you know if anything suspicious happens. Your privacy is protected.");
            s_dictionary.Add("WebcamMonitoringEnableNotOkInformation", "Keep your privacy in your hands. Turn on Webcam Monitoring to know which apps are using your webcam, so you can remove the ones you don't trust.");
            s_dictionary.Add("WebcamMonitoringEnableIgnoredInformation", "Know which apps are using your webcam, so you can remove the ones you don't trust.");
            s_dictionary.Add("WebcamMonitoringOk", "You’ve reviewed all the programs accessing your webcam");
            // Only this NotOk title has a {0} slot for the program count, e.g. 3 gives "We found 3
            // program(s) accessing the webcam on your device". WebcamMonitoringIgnored has no
            // slot, unlike the Remote Desktop Ignored title.
            s_dictionary.Add("WebcamMonitoringNotOk", "We found {0} program(s) accessing the webcam on your device");
            s_dictionary.Add("WebcamMonitoringIgnored", "We won't alert you about programs accessing your webcam");
            s_dictionary.Add("WebcamMonitoringOkInformation", "You’ve marked known programs accessing your webcam, recognizing them as not threats.");
            s_dictionary.Add("WebcamMonitoringNotOkInformation", "These programs could allow attackers to access your webcam without your knowledge. Visit our Privacy Controls to make sure you recognize and trust each one.");
            s_dictionary.Add("WebcamMonitoringIgnoredInformation", "You’ve disabled Trusted Advisor suggestions for programs accessing your webcam. You can change this by restoring this item.");
        }
        #endregion

        #region Services Reboot Notifications Section
        /// <summary>
        /// Registers the reboot texts into the same dictionary with Add. With a standard
        /// Dictionary, the same rule holds: one call only, and no key shared with another section.
        /// </summary>
        static void AddRebootNotificationsItems()
        {
            // RebootRequired is the short heading. The reason texts below explain why a restart is
            // needed.
            s_dictionary.Add("RebootRequired", "Reboot required");

            // Reboot reasons : notifications and reboot prompt.
            s_dictionary.Add("RebootRequiredForQuarantine", "In order to complete the quarantine process, you must restart your computer.");
            s_dictionary.Add("RebootNow", "Reboot now");
            s_dictionary.Add("RestartForRecentUpdate", "To finish installing a recent update, your computer needs to restart.");
            // Quarantine completion uses two keys. Log reports the removal and the saved log file,
            // and Restart asks whether to restart now. RebootNow above is the button label.
            s_dictionary.Add("RebootRequiredToCompleteQuarantineLog", "All selected items have been removed successfully. A log file has been saved to the logs folder.");
            s_dictionary.Add("RebootRequiredToCompleteQuarantineRestart", "Your computer needs to be restarted to complete the removal process. Would you like to restart now?");
        }

        #endregion

        #region Services Content Dialog Section
        /// <summary>
        /// Adds the delete-all confirmation texts, namely the title, the question and the primary
        /// button label, plus the two notification center headings.
        /// </summary>
        static void AddNotificationCenterItems()
        {
            s_dictionary.Add("DeleteAllNotificationsTitle", "Delete message");
            s_dictionary.Add("DeleteAllNotificationsContent", "Are you sure you want to delete all of the messages?");
            s_dictionary.Add("DeleteAllNotificationsPrimaryButtonText", "Yes, delete");

            s_dictionary.Add("NotificationCenter", "Notification Center");
            s_dictionary.Add("NotificationsHistory", "Notifications History");
        }
        #endregion

        #region Services Help page Section
        /// <summary>
        /// Adds the help page headings followed by link titles, each paired with a one-line
        /// description key.
        /// </summary>
        static void AddHelpPageItems()
        {
            // Common
            s_dictionary.Add("Help", "Help");
            s_dictionary.Add("HelpPage", "Help Page");
            s_dictionary.Add("HelpAndSupport", "Help & Support");

            s_dictionary.Add("DraberiaUserGuide", "Draberia User Guide");
            s_dictionary.Add("UserGuideDescription", "Read the official instruction manual");
            s_dictionary.Add("DraberiaSupport", "Draberia Support");
            s_dictionary.Add("SupportDescription", "Find answers and troubleshoot issues");
            s_dictionary.Add("SupportTool", "Support tool");
            s_dictionary.Add("SupportToolDescription", "Find and fix software issues automatically");
            s_dictionary.Add("DraberiaLabs", "Draberia Labs");
            s_dictionary.Add("LabsDescription", "Learn about the latest in cybersecurity");
            // FAQ is the only help link here without a matching description key.
            s_dictionary.Add("FAQ", "Frequently asked questions");
        }
        #endregion

        #region Services ServiceNotRegistered Dialog Section
        /// <summary>
        /// Adds the dialog texts for the app not responding: a heading, a close button, a contact
        /// button and the restart instruction.
        /// </summary>
        static void AddServiceNotRegisteredDialogItems()
        {
            s_dictionary.Add("CloseDraberia", "Close Draberia");
            s_dictionary.Add("DraberiaNotResponding", "Draberia is not responding");
            s_dictionary.Add("ContactSupport", "Contact Support");
            s_dictionary.Add("CloseAndRestart", "Please close Draberia and restart your computer. If this problem continues, contact support");
        }

        #endregion
    }
}
