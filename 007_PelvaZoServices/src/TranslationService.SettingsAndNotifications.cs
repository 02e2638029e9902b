/*
 * Supplies the English display text for the settings pages, update checks, Play Mode, About page,
 * Tamper Protection and notifications by filling the shared static s_dictionary of
 * TranslationService. Each method adds one group of key and text pairs. None of them reads the
 * table or returns anything, so the table is their only shared state. Keys are the identifiers
 * that lookups must match exactly. Values are user-facing text: some are whole sentences, some are
 * fragments meant to sit beside other text, and a few are composite-format templates with a {0}
 * slot. No key repeats exactly within these groups, but one pair differs only in letter case.
 */
namespace PelvaZo.Services;

public partial class TranslationService
{
    /// <summary>
    /// Adds a single entry, the display name for the Teams product code.
    /// </summary>
    private static void AddProductCodeItems()
    {
        // The key's mixed letter case is part of the key, so a lookup must spell it exactly this
        // way unless s_dictionary ignores case.
        s_dictionary.Add("DrabeRiaTeamsProduct", "Draberia for Teams");
    }

    /// <summary>
    /// Adds the Advanced Exploit Protection page text in this order: the page title, its
    /// performance warning, the section headers, the penetration-testing toggle and its warning,
    /// and then the per-option titles.
    /// </summary>
    private static void AddAdvancedExploitProtectionSettingsItems()
    {
        s_dictionary.Add("AdvancedExploitProtectionSettings", "Advanced Exploit Protection settings");
        // The apostrophe in "computer’s" is a typographic one, not ASCII. The literal only comes
        // out right if the source file is read in an encoding that keeps that character, such as
        // UTF-8.
        s_dictionary.Add("AdvExploitProtSettingsDesc", "Changing these settings can affect your computer’s performance. Avoid making changes unless instructed to by Draberia Support.");
        s_dictionary.Add("ApplicationHardening", "Application hardening");
        s_dictionary.Add("AdvancedMemoryProtection", "Advanced memory protection");
        s_dictionary.Add("AdvancedBehaviorProtection", "Advanced behavior protection");
        s_dictionary.Add("JavaProtection", "Java protection");
        s_dictionary.Add("PenetrationTesting", "Penetration Testing");
        // This is the toggle label. The next entry is the longer warning text about turning the
        // same blocking on.
        s_dictionary.Add("BlockPenTestModeEnabled", "Block penetration testing attacks");
        // The warning names both possible costs, false positives and application conflicts, in one
        // sentence, so it can be shown as a single body without further formatting.
        s_dictionary.Add("PenTestingConfirmationBody", "Enabling this setting provides aggressive blocking capabilities for Exploit Protection but may potentially result in false-positives or other application conflicts.");
        // The exploit protection options' titles, keyed by the option's name without "AEOption_"; Ransomware has its entry elsewhere.
        s_dictionary.Add("RopTopLevel", "ROP top level");
        s_dictionary.Add("RopCallerProtection", "ROP caller protection");
        s_dictionary.Add("RopCallerCheckProtection", "ROP caller check protection");
        s_dictionary.Add("RopStackPivotProtection", "ROP stack pivot protection");
        s_dictionary.Add("RopStackPivotFallbackProtection", "ROP stack pivot fallback protection");
        s_dictionary.Add("RopUnmanagedStackPivotProtection", "ROP unmanaged stack pivot protection");
        s_dictionary.Add("RopSimExecProtection", "ROP simulated execution protection");
        s_dictionary.Add("RopMemProtProtection", "ROP memory protection");
        s_dictionary.Add("RopTrapEmuProtection", "ROP trap emulation protection");
        s_dictionary.Add("MemoryScan", "Memory scan");
        // "(reserved)" is part of the shown title itself. This option gets a display name like the
        // others even though the text marks it as reserved.
        s_dictionary.Add("FlowReserved", "Flow (reserved)");
        s_dictionary.Add("AttackSurfaceReduction", "Attack surface reduction");
        // These four keys keep their "ASR_" prefix and underscore. Unlike the camel-case keys
        // around them, a lookup has to include the prefix.
        s_dictionary.Add("ASR_APIRules", "Attack surface reduction API rules");
        s_dictionary.Add("ASR_PowerShellRules", "Attack surface reduction PowerShell rules");
        s_dictionary.Add("ASR_UserCredentialsTheftRules", "Attack surface reduction user credentials theft rules");
        s_dictionary.Add("ASR_InjectionRules", "Attack surface reduction injection rules");
    }

    /// <summary>
    /// Adds the General settings page text: update intervals and units, startup, self-protection,
    /// theme, logging, beta updates, statistics, Security Center, proxy, language and dashboard
    /// style.
    /// </summary>
    private static void AddGeneralSettingsItems()
    {
        s_dictionary.Add("UpdateThreatIntelligence", "Update threat intelligence");
        s_dictionary.Add("UpdateThreatIntelligenceCheck", "Automatically check for threat intelligence updates");
        s_dictionary.Add("Minutes", "Minutes");
        // "Hour(s)" and "Day(s)" cover one and many in a single string, so no count formatting is
        // needed. "Minutes" has no such form and is always plural.
        s_dictionary.Add("Hours", "Hour(s)");
        s_dictionary.Add("Days", "Day(s)");
        s_dictionary.Add("ApplicationUpdates", "Application updates");
        s_dictionary.Add("AutoApplyUpdates", "Automatically download and install updates");
        s_dictionary.Add("NotifyNewVersion", "Notify me when a new version becomes available");
        // The tooltip says which notifications stay on when the toggle is off: critical updates
        // and in-product ones. That rule lives only in this text here.
        s_dictionary.Add("NotifyNewVersionTooltip", "With this setting turned off, you will no longer receive desktop notifications when an update is available. Notifications for critical updates and notifications inside the product will still display.");
        s_dictionary.Add("CheckForUpdates", "Check for updates");
        s_dictionary.Add("UpdateAvailable", "Update available");
        s_dictionary.Add("WindowsStartup", "Windows startup");
        s_dictionary.Add("AutoStart", "Launch Draberia in the background when Windows starts");
        s_dictionary.Add("DelayedStart", "Delay Real-Time Protection when Draberia starts");
        // Unlike "Minutes", "Hour(s)" and "Day(s)" above, this unit is lowercase. It reads as a
        // word after a number in the sentence begun by the DelayedStart label, as in "... starts
        // 15 seconds".
        s_dictionary.Add("Seconds", "seconds");
        s_dictionary.Add("SelfProtection", "Enable self-protection module");
        s_dictionary.Add("SelfProtectionEarlyStart", "Enable self-protection module early start");
        s_dictionary.Add("DisplayTheme", "Display theme");
        s_dictionary.Add("FollowWindowsSetting", "Follow Windows setting");
        s_dictionary.Add("LightMode", "Light mode");
        s_dictionary.Add("DarkMode", "Dark mode");
        s_dictionary.Add("InvertColors", "Change colors to reduce eye strain");
        s_dictionary.Add("EventLogData", "Event log data");
        s_dictionary.Add("CollectEnhancedLogData", "Collect enhanced event log data for support (not recommended)");
        s_dictionary.Add("BetaUpdates", "Beta updates");
        s_dictionary.Add("GetEarlyAccess", "Get early access to the latest software and security features");
        s_dictionary.Add("UsageAndThreatStatistics", "Usage and threat statistics");
        s_dictionary.Add("HelpFightMalware", "Help fight malware by providing usage and threats statistics");
        s_dictionary.Add("WindowsSecurityCenter", "Windows Security Center");
        s_dictionary.Add("WindowsSecurityCenterIntegration", "Always register Draberia in the Windows Security Center");
        s_dictionary.Add("EnableBetaUpdatesTitle", "Would you like to enable Beta Application Updates?");
        // The disclaimer uses typographic quotes around “AS - IS”. Like the other non-ASCII
        // characters here, they depend on the source encoding being kept.
        s_dictionary.Add("EnableBetaUpdatesDescription", "Beta software is sometimes provided by software providers as preview releases for quick bug fixes and access to new features. Beta software is not fully tested by Draberia and may include significant issues. Draberia strongly recommends that you back up all of your data prior to using Beta software from any source. Beta software is offered “AS - IS” and does not carry any warranties or support services.");
        s_dictionary.Add("EnableBetaUpdates", "Enable Beta Application Updates");
        s_dictionary.Add("ViewPrivacyPolicy", "View privacy policy");
        s_dictionary.Add("ProxyServer", "Proxy server");
        s_dictionary.Add("ProxyServerDescription", "Allow Draberia to connect to the Internet using a proxy server");
        s_dictionary.Add("Address", "Address");
        s_dictionary.Add("EnterProxyServerName", "Enter Proxy Server Name");
        // The range is fixed text with no placeholder. Its bounds match those in
        // InvalidPortPleaseEnterBetween, and 65535 is the highest TCP/UDP port number.
        s_dictionary.Add("PortRange", "1 - 65535");
        s_dictionary.Add("ProxyServerAuthentication", "Proxy server authentication");
        s_dictionary.Add("Username", "Username");
        s_dictionary.Add("Password", "Password");
        s_dictionary.Add("EnterTheUserName", "Enter the User Name");
        // The username and password prompts sit under the ProxyServerAuthentication header added
        // just above them.
        s_dictionary.Add("EnterThePassword", "Enter the Password");
        s_dictionary.Add("Language", "Language");
        s_dictionary.Add("DashboardStyle", "Dashboard style");
        s_dictionary.Add("EnableLegacyDashboard", "Enable legacy dashboard style");
        // The key speaks of an invalid proxy server, but the text only reports an empty name. That
        // is the one case it describes.
        s_dictionary.Add("InvalidProxyServer", "Name must not be empty");
    }

    /// <summary>
    /// This method is public while every other method in the class part is private, so it can be
    /// called from outside TranslationService. It adds the scan and detection settings text, the
    /// allow list, scan priority, context-menu scanning and the PUP/PUM choices.
    /// </summary>
    public static void AddScanAndDetectionsSettingsItems()
    {
        s_dictionary.Add("AIDetectThreats", "Use artificial intelligence to detect threats");
        s_dictionary.Add("ExpertSystemAlgorithms", "Use expert system algorithms to identify malicious files");
        s_dictionary.Add("AllowList", "Allow list");
        // The word "trusted" here is user-facing advice in the description only. Nothing in this
        // class checks it.
        s_dictionary.Add("AllowListDescription", "Add trusted items here to stop Draberia from detecting or blocking them.");
        s_dictionary.Add("PreviouslyDetectedExploit", "Previously detected exploit");
        s_dictionary.Add("Website", "Website");
        s_dictionary.Add("FileOrFolder", "File or folder");
        // Together with "Website" and "FileOrFolder" above, this gives the labels for the kinds of
        // items the allow list description refers to.
        s_dictionary.Add("ApplicationWebProcess", "Application Web Process");
        s_dictionary.Add("ManualScanPerformanceImpact", "Manual scan performance impact");
        // The two priority options are opposites. Each label states its trade-off in parentheses:
        // faster scans against lower system impact.
        s_dictionary.Add("PrioritizeScans", "Prioritize scans (faster scans)");
        s_dictionary.Add("PrioritizeSystem", "Prioritize system (less performance impact)");
        s_dictionary.Add("WindowsExplorerSettings", "Windows Explorer settings");
        s_dictionary.Add("AllowContextScan", "Allow to scan files and applications from the context menu");
        s_dictionary.Add("PotentiallyUnwantedItems", "Potentially unwanted items");
        s_dictionary.Add("DetectPups", "Detect Potentially Unwanted Programs (PUPs)");
        s_dictionary.Add("DetectPums", "Detect Potentially Unwanted Modifications (PUMs)");
        // These three entries are the detection choices listed under the PUP and PUM toggles. Only
        // "Always" carries "(recommended)" in its text.
        s_dictionary.Add("AlwaysDetect", "Always (recommended)");
        s_dictionary.Add("IgnoreDetections", "Ignore Detections");
        s_dictionary.Add("WarnUser", "Warn User");
        // The tooltip applies to both Real-Time Protection and scans, though it is added in the
        // scan settings group.
        s_dictionary.Add("PotentiallyUnwantedItemsTooltip", "These features pertain to both Real-Time Protection and Scans.");
    }

    /// <summary>
    /// Adds the Protection page text: layer titles and descriptions, turn-on and turn-off dialogs,
    /// email attachment blocking, automatic quarantine, fileless protection, and the Brute Force
    /// trigger rule with its port and attempt strings.
    /// </summary>
    private static void AddProtectionSettingsItems()
    {
        s_dictionary.Add("RealTimeProtection", "Real-Time Protection");
        s_dictionary.Add("RealTimeProtectionInactive", "Real-Time Protection is inactive");
        s_dictionary.Add("ProactiveSecurity", "Proactive security, 24/7 peace of mind");
        s_dictionary.Add("ActiveProtection", "Active protection");
        s_dictionary.Add("WebProtection", "Web protection");
        s_dictionary.Add("WebProtectionDescription", "Block online scams, phishing sites, and sites containing ransomware.");
        s_dictionary.Add("BrowserGuardSettingsBody", "Manage your settings within the browser extension");
        s_dictionary.Add("OpenBrowserGuardSettings", "Open Browser Guard settings");
        s_dictionary.Add("ViewHelpDocumentation", "View help documentation");
        s_dictionary.Add("BruteForceProtection", "Brute Force Protection");
        s_dictionary.Add("BruteForceProtectionDescription", "Block unauthorized users from accessing your computer remotely over the internet.");
        // The tooltip explains why the layer exists: RDP exposed to the Internet invites password
        // guessing.
        s_dictionary.Add("BruteForceProtectionInfoTip", "If your Windows computer is connected to the Internet and you have Remote Desktop Protocol (RDP) turned on, hackers can try to access it remotely by guessing your username and password. This is called a brute force attack. Brute Force Protection can defend your device from these attacks.");
        s_dictionary.Add("MalwareProtection", "Malware and PUP protection");
        s_dictionary.Add("MalwareProtectionDescription", "Protect from malicious software, PUP (Potentially Unwanted Program), viruses that might invade, damage, or disable devices.");
        s_dictionary.Add("RansomwareProtection", "Ransomware protection");
        s_dictionary.Add("RansomwareProtectionDescription", "Detect and prevent malicious software from locking you out of your system.");
        s_dictionary.Add("ExploitProtection", "Exploit protection");
        s_dictionary.Add("ExploitProtectionDescription", "Block malware that take advantage of bugs and vulnerabilities in a system in order to allow the exploit’s creator to take control.");
        s_dictionary.Add("TamperProtection", "Tamper Protection");
        s_dictionary.Add("TamperProtectionDescription", "Limit who can change your Draberia security settings");
        s_dictionary.Add("TurnOnBruteForceProtection", "Turn on Brute Force Protection?");
        // The turn-on dialog says Brute Force Protection needs Web Protection. The turn-off dialog
        // below states the same dependency from the other side: turning Web Protection off
        // disables Brute Force Protection.
        s_dictionary.Add("TurnOnBruteForceProtectionDescription", "To access this setting, turn on Web Protection.");
        s_dictionary.Add("TurnOn", "Turn On");
        s_dictionary.Add("TurnOffWebProtection", "Turn off Web Protection?");
        // The text ends in a question, so it fits the TurnOff and TurnOn button labels added
        // beside these dialog bodies.
        s_dictionary.Add("TurnOffWebProtectionDescription", "Brute Force Protection will be disabled while Web Protection is turned off. Do you wish to continue?");
        s_dictionary.Add("TurnOff", "Turn Off");
        s_dictionary.Add("BlockPotentiallyMaliciousEmailAttachments", "Block potentially malicious email attachments");
        // The limit to Outlook for Windows is stated only in this text.
        s_dictionary.Add("BlockPotentiallyMaliciousEmailAttachmentsDescription", "Applies to Outlook for Windows only. Does not protect online versions of Outlook or other online or local email applications.");
        s_dictionary.Add("ConfigureProtectedApplications", "Configure protected applications");
        s_dictionary.Add("AdvancedSettings", "Advanced settings");
        s_dictionary.Add("AutomaticQuarantine", "Automatic quarantine");
        s_dictionary.Add("AutomaticQuarantineMalware", "Automatically quarantine malware upon detection");
        s_dictionary.Add("AutomaticUnquarantineFalsePositive", "Automatically unquarantine when detected malware is a false positive");
        s_dictionary.Add("AdvancedScriptAndFilelessProtection", "Advanced script and fileless protection");
        s_dictionary.Add("AdvancedScriptAndFilelessProtectionDescription", "Improves detection and protection from fileless threats.");
        s_dictionary.Add("TurnOnMalwareProtection", "Turn on Malware and PUP Protection?");
        // The key reads TurnOn..., but the text says "To access this setting". Its wording matches
        // the Brute Force and Exploit Protection prompts, where the header asks and the body
        // explains.
        s_dictionary.Add("TurnOnMalwareProtectionDescription", "To access this setting, turn on Malware and PUP Protection.");
        // 3389 is the well-known default port for Remote Desktop Protocol. The number is written
        // into the text, so changing the default elsewhere would also need this string changed.
        s_dictionary.Add("RestoreDefault3389", "Restore default: 3389");
        s_dictionary.Add("TriggerRule", "Trigger rule");
        // These three prompts match the three parts of the trigger rule that TriggerRuleInfotip
        // describes: the attempt count, the time frame and the block duration.
        s_dictionary.Add("SelectNumberOfFailedAttempts", "Select number of failed attempts");
        s_dictionary.Add("SelectAttemptsTimeFrame", "Select the attempts time frame");
        s_dictionary.Add("SelectDurationOfBlock", "Select the duration of the block");
        s_dictionary.Add("TriggerRuleInfotip", "By setting a trigger rule for brute force protection, you define the maximum number of failed login attempts an IP address can make within a specified time frame. Once this threshold is exceeded, the system blocks further attempts from that IP address for a predetermined period, helping to prevent unauthorized access while minimizing disruption to legitimate users.");
        s_dictionary.Add("DefaultPortAssignedByWindows", "Default Port assigned by Windows");
        // The range in this message matches PortRange, here written without spaces around the
        // dash.
        s_dictionary.Add("InvalidPortPleaseEnterBetween", "Please enter a port between 1-65535");
        // "{0}" is a composite-format slot. Formatted with 1 this gives "1 attempt", and
        // AttemptsTemplate with 5 gives "5 attempts". Singular and plural are separate keys, so
        // the caller picks one by the count.
        s_dictionary.Add("AttemptTemplate", "{0} attempt");
        s_dictionary.Add("AttemptsTemplate", "{0} attempts");

    }

    /// <summary>
    /// Adds the Protected Applications page text: the turn-on prompt, duplicate-entry messages, the
    /// add-application form and its program-type choices.
    /// </summary>
    private static void AddProtectedApplicationsItems()
    {
        s_dictionary.Add("ProtectedApplications", "Protected applications");
        s_dictionary.Add("TurnOnExploitProtectionHeader", "Turn on Exploit Protection?");
        s_dictionary.Add("TurnOnExploitProtectionDescription", "To access these settings, turn on Exploit Protection.");
        // Two distinct messages cover an application already on the list, one for user-added
        // protection and one for internal protection.
        s_dictionary.Add("ApplicationAlreadyProtected", "This application is already being protected.");
        s_dictionary.Add("ApplicationAlreadyInternallyProtected", "This application is already being protected internally.");
        s_dictionary.Add("ProtectedApplicationsDesc", "You can add and edit custom items, select and delete (not recommended) individual applications to protect.");
        s_dictionary.Add("Default", "Default");
        s_dictionary.Add("AddAnApplication", "Add an application");
        s_dictionary.Add("ApplicationName", "Application name");
        s_dictionary.Add("ApplicationFile", "Application file");
        // The text is example input for the application-file field, not a value the code checks
        // against.
        s_dictionary.Add("ExampleExplorerExe", "Example: Explorer.exe");
        s_dictionary.Add("ProgramType", "Program type");
        s_dictionary.Add("Browsers", "Browsers");
        s_dictionary.Add("ChromeBasedBrowsers", "Chrome-based Browsers");
        s_dictionary.Add("MediaPlayers", "Media Players");
        s_dictionary.Add("MSOffice", "MS Office");
        s_dictionary.Add("PDFReaders", "PDF Readers");
        // "Other" closes the program-type list that starts with "Browsers", so it covers any
        // application outside the named categories.
        s_dictionary.Add("Other", "Other");
        s_dictionary.Add("Add", "Add");
        s_dictionary.Add("TellMeMore", "Tell me more");
    }

    /// <summary>
    /// Adds the text for the update-check flow: the VPN warning, checking, downloading and
    /// installing states, the scan-in-progress blocks, restart prompts, failure text and the
    /// update-available offer.
    /// </summary>
    private static void AddCheckForUpdatesItems()
    {
        s_dictionary.Add("VPNWillDisconnect", "VPN will disconnect during update");
        // The warning is that traffic stays unprotected until VPN is turned back on by hand. The
        // text asks the user to do that.
        s_dictionary.Add("VPNWillDisconnectDescription", "During and after the update your network activity will be public. Remember to turn VPN back on when the update is complete.");
        s_dictionary.Add("StartUpdate", "Start update");
        s_dictionary.Add("CheckingForUpdatesDots", "Checking for updates...");
        s_dictionary.Add("DraberiaIsUpToDate", "Draberia is up to date");
        s_dictionary.Add("DownloadingUpdate", "Downloading update...");
        s_dictionary.Add("NewVersionAvailable", "New version available");
        s_dictionary.Add("UpdateNow", "Update now");
        s_dictionary.Add("InstallingUpdate", "Installing update...");
        s_dictionary.Add("ScanInProgressDots", "Scan in progress...");
        s_dictionary.Add("ScanPaused", "Scan is paused");
        // These two scan states and this message go together. An update check is refused while a
        // scan runs or is paused.
        s_dictionary.Add("WaitForScanFinish", "Please wait for the scan to finish before checking for updates.");
        s_dictionary.Add("DraberiaRestartRequired", "Draberia restart required");
        s_dictionary.Add("DraberiaRunInstaller", "To finish this update, Draberia needs to restart and run an installer.");
        s_dictionary.Add("DraberiaCloseAndInstall", "Do you want to close Draberia and install now?");
        s_dictionary.Add("Later", "Later");
        s_dictionary.Add("Install", "Install");
        s_dictionary.Add("Restart", "Restart");
        s_dictionary.Add("DraberiaNeedsRestart", "To finish this update, Draberia needs to restart.");
        // The trailing space after the colon is part of the text. A countdown value placed after
        // it reads "Draberia restarting in: 10", so trimming the value would glue the number to the
        // colon.
        s_dictionary.Add("DraberiaRestartingIn", "Draberia restarting in: ");
        s_dictionary.Add("UpdateInProgress", "Update in progress...");
        // This message covers a second check started while one is still running.
        s_dictionary.Add("UnableCheckUpdateInProgress", "Unable to check now, because an update check is already in progress.");
        s_dictionary.Add("SomethingWentWrong", "Something went wrong");
        // The text ends with "visit our" and no trailing space or full stop. The SupportSite entry
        // "support site." completes the sentence, so whatever joins them supplies the space.
        s_dictionary.Add("SomethingWentWrongDescription", "One or more items in the current update did not complete successfully. Please check your internet connection and try again. If you need more help, visit our");
        s_dictionary.Add("SupportSite", "support site.");
        s_dictionary.Add("RestartRequired", "Restart required");
        // A pending restart from an earlier scan's quarantine is another state that blocks
        // checking for updates. The text asks for the restart first.
        s_dictionary.Add("RestartRequiredCompleteQuarantine", "Your computer needs to restart to complete the quarantine process for a previous scan. Please restart your computer before checking for updates.");
        s_dictionary.Add("RestartComputer", "Restart computer");
        s_dictionary.Add("InstallNow", "Install now");
        // The text warns that a restart may be needed during this update, which ties it to the
        // restart entries above.
        s_dictionary.Add("UpdateAvailableDescription", "A new and improved version of Draberia is now available for free. You may be prompted to restart computer during this update.");
    }

    /// <summary>
    /// Adds the Play Mode page text: its description, the duplicate and refused-application
    /// messages, the delete-all confirmation and the table title.
    /// </summary>
    private static void AddPlayModeItems()
    {
        s_dictionary.Add("PlayModeDesc", "Suspend notifications and updates when selected apps are open.");
        s_dictionary.Add("PlayModeApplication", "Play Mode Application");
        s_dictionary.Add("ApplicationIncludedAlready", "This application is already included.");
        // The text states that Draberia's own applications cannot be added to Play Mode. The check
        // itself is not made here.
        s_dictionary.Add("CannotAddDraberiaToPlayMode", "Cannot add Draberia applications to Play Mode.");
        // The body speaks of "all of the items" and names no list, so the same text could confirm
        // any delete-all.
        s_dictionary.Add("DeleteAllConfirmationBody", "Are you sure you want to delete all of the items?");
        s_dictionary.Add("TablePlayModeApps", "Play mode applications");
    }

    private static void AddAboutItems()
    {
        s_dictionary.Add("AboutDraberia", "About Draberia");
        s_dictionary.Add("ProductInformation", "Product information");
        s_dictionary.Add("DraberiaVersion", "Draberia version");
        s_dictionary.Add("DatabasePackageVersionAbout", "Database package version");
        s_dictionary.Add("ProductSupport", "Product support");
        s_dictionary.Add("LastUpdated", "Last updated");
        s_dictionary.Add("LegalAndPolicy", "Legal and Policy");
        s_dictionary.Add("ViewProductInformation", "View product information and get help");
        s_dictionary.Add("GiveFeedback", "Give feedback");
        s_dictionary.Add("ThirdPartyNotices", "Third-party notices");
        s_dictionary.Add("EULA", "End User License Agreement (EULA)");
        // The © sign is a non-ASCII character in the literal. It depends on the source encoding
        // being kept.
        s_dictionary.Add("Copyright", "© Draberia. All rights reserved.");

        // Set apart from the rest by a blank line, this entry is the page's own name rather than
        // text shown on it.
        s_dictionary.Add("AboutPage", "About Page");
    }

    /// <summary>
    /// Adds the scan-complete notification text.
    /// </summary>
    private static void AddScanNotificationItems()
    {
        s_dictionary.Add("AwesomeNoThreats", "Awesome! No threats were detected.");
        s_dictionary.Add("NotificationScanComplete", "Scan complete");
        s_dictionary.Add("ViewScanReport", "View Scan Report");
        s_dictionary.Add("ViewScanResults", "View Scan Results");
        // The four detection messages form a two-by-two set: potential threats (PUP/PUM) or
        // threats, automatically quarantined or left for the user. A result that is not
        // auto-cleaned gets the "take action now" wording.
        s_dictionary.Add("DetectionsPupPumAutoClean", "One or more potential threats were automatically quarantined.");
        s_dictionary.Add("DetectionsAutoClean", "One or more threats were automatically quarantined.");
        s_dictionary.Add("DetectionsPupPumNotAutoClean", "One or more potential threats were detected. View the scan results and take action now.");
        s_dictionary.Add("DetectionsNotAutoClean", "One or more threats were detected. View the scan results and take action now.");
    }

    /// <summary>
    /// Adds the Tamper Protection text: item selection, setting a password, entering it, the
    /// forgotten and wrong-password messages, and the shut-down and uninstall labels.
    /// </summary>
    private static void AddTamperProtectionItems()
    {
        s_dictionary.Add("TamperSelectionDescription", "Select the items you want to block others from accessing or making changes to:");
        s_dictionary.Add("BlockAll", "Block all");
        s_dictionary.Add("ConfigureProtection", "Configure protection");

        s_dictionary.Add("TPSetPasswordTitle", "Create a password to protect Draberia from changes");
        s_dictionary.Add("ConfirmPassword", "Confirm password");
        // The 256-character limit appears here only as text. This string alone does not enforce
        // it.
        s_dictionary.Add("TamperPasswordBoxDescr", "Specify a password (maximum password length is 256 characters)");
        s_dictionary.Add("PasswordsDoNotMatch", "Passwords do not match");
        // Together with PasswordsDoNotMatch, this gives the two password-creation errors:
        // mismatched confirmation, and leading or trailing whitespace.
        s_dictionary.Add("PasswordsWhitespacesError", "Passwords cannot start or end with whitespace");


        s_dictionary.Add("EnterYourPassword", "Enter your password");
        // The 30-minute window after entering the password is written into the sentence. A change
        // to that period elsewhere would leave this text stale.
        s_dictionary.Add("TamperEnterPasswordDescr", "Enter your Tamper Protection password. After verifying your identity, you will be able to make changes to your settings for the next 30 minutes.");
        s_dictionary.Add("EnterPassword", "Enter password");


        // The text gives reinstalling as the only recovery from a forgotten password.
        s_dictionary.Add("TamperPasswordForgot", "Forgot your password? You will need to reinstall Draberia.");


        s_dictionary.Add("Enter", "Enter");


        s_dictionary.Add("TamperProtectionWrongPass", "The password you entered is incorrect. Please verify and try again.");

        s_dictionary.Add("ShutDownDraberia", "Shut down Draberia");
        s_dictionary.Add("UninstallDraberia", "Uninstall Draberia");
    }

    /// <summary>
    /// Adds the notification text: Real-Time Protection state and errors, PUP, PUM, malware,
    /// exploit, ransomware, RDP and website blocks with their actions, the support tool download,
    /// threat category words, quarantine restores, trial and welcome messages, and reminders.
    /// </summary>
    private static void AddNotificationItems()
    {
        s_dictionary.Add("RTPTurnedOff", "Real-Time Protection turned off");
        s_dictionary.Add("RTPTurnedOffDescription", "One or more Real-Time Protection layers are turned off. Turn on all layers for full protection against threats. Access Settings to manage all protection settings.");
        s_dictionary.Add("PUPType", "Potentially Unwanted Program (PUP)");
        s_dictionary.Add("PUMType", "Potentially Unwanted Modification (PUM)");
        s_dictionary.Add("ExploitAttemptBlocked", "Real-Time Protection detected and blocked an exploit attempt. To learn more, view the report.");
        s_dictionary.Add("PUPBlockedFull", "Potentially Unwanted Program (PUP) blocked");
        s_dictionary.Add("PUMBlockedFull", "Potentially Unwanted Modification (PUM) blocked");
        s_dictionary.Add("MalwareHeuristicWebThreat", "Malware Heuristic WebThreat");
        s_dictionary.Add("MalwareHeuristicWebThreatBlocked", "Malware Heuristic WebThreat blocked");
        s_dictionary.Add("PUPBlockedDescription", "Real-Time Protection detected and automatically quarantined a Potentially Unwanted Program. To restore or delete the program, open the Quarantine.");
        s_dictionary.Add("PUMBlockedDescription", "Real-Time Protection detected and automatically quarantined a Potentially Unwanted Modification. To restore or delete the item, open the Quarantine.");
        s_dictionary.Add("MalwareBlockedDescription", "Real-Time Protection detected and automatically quarantined a malicious file. To restore or delete the program, open the Quarantine.");
        // The text begins in lowercase with "detected and blocked", so it reads as the end of a
        // sentence whose subject, such as a threat name, is placed before it.
        s_dictionary.Add("RTPBlockNoLongerThreatDescription", "detected and blocked by Real-Time Protection. It is no longer a threat.");
        s_dictionary.Add("OpenQuarantine", "Open Quarantine");
        s_dictionary.Add("ManageExclusions", "Manage Exclusions");
        s_dictionary.Add("RdpBlocked", "Remote connection blocked");
        // This entry uses a typographic apostrophe ("don’t"), while
        // WebsiteBlockExclusionsDescription below uses a plain one ("don't"). Code that compares
        // these texts literally would see different characters.
        s_dictionary.Add("RdbBlockedDescription", "Draberia temporarily blocked a computer that might not be authorized to access your device. You don’t have to take any action at this time. Check your Detection History to learn more.");
        s_dictionary.Add("WebsiteBlockedDueTo", "Website blocked due to");
        s_dictionary.Add("WebsiteBlockExclusionsDescription", "If you don't want to block this website, you can exclude it from website protection by accessing Exclusions.");
        // The three GeneralBlockNotification descriptions share one pattern for PUP, PUM and
        // malware. Only the malware one adds that an excluded item is no longer identified as a
        // threat.
        s_dictionary.Add("GeneralBlockNotificationPUPDescription", "You can quarantine the PUP (recommended) or ignore it. If you select Always ignore, the PUP will be added to Exclusions.");
        s_dictionary.Add("GeneralBlockNotificationPUMDescription", "You can quarantine the PUM (recommended) or ignore it. If you select Always ignore, the PUM will be added to Exclusions.");
        s_dictionary.Add("GeneralBlockNotificationMalwareDescription", "You can quarantine the malware (recommended) or ignore it. If you select Always ignore, the malware will be added to Exclusions and will no longer be identified as a threat.");
        // These two action labels match the "Always ignore" choice the descriptions above explain.
        // Only Always Ignore adds the item to Exclusions.
        s_dictionary.Add("IgnoreOnce", "Ignore Once");
        s_dictionary.Add("AlwaysIgnore", "Always Ignore");
        // The two ransomware messages differ only by the closing Quarantine sentence. One is for a
        // blocked item that was also quarantined, the other for one that was only stopped.
        s_dictionary.Add("ARWStoppedAndQuarantined", "Ransomware detected and blocked by Real-Time Protection. It is no longer a threat. To delete the ransomware entirely, open the Quarantine.");
        s_dictionary.Add("ARWStopped", "Ransomware detected and blocked by Real-Time Protection. It is no longer a threat.");
        s_dictionary.Add("RTPErrorOccured", "Real-Time Protection error occurred");
        s_dictionary.Add("ProtectionLayersNotResponding", "One or more protection layers are not responding.");
        s_dictionary.Add("ForFurtherAssistance", "For further assistance, please download the Draberia Support Tool.");
        s_dictionary.Add("DownloadSupportTool", "Download Support Tool");
        s_dictionary.Add("DownloadTool", "Download Tool");
        // With DownloadTool as the button label, this gives the confirmation before the download.
        // The error and progress strings below cover the results.
        s_dictionary.Add("DownloadSupportToolConfirmationBody", "Are you sure you want to download the Support Tool?");
        s_dictionary.Add("DownloadSupportToolError", "A file error occurred trying to download the Support Tool!");
        s_dictionary.Add("DownloadingSTPleaseWait", "Downloading Support Tool... Please wait.");
        s_dictionary.Add("Snooze", "Snooze");
        // These category entries use the category word itself as both key and text, in lowercase.
        // They fit after phrases like WebsiteBlockedDueTo, and any lookup must pass the word in
        // this exact case.
        s_dictionary.Add("adware", "adware");
        s_dictionary.Add("compromised", "compromised");
        s_dictionary.Add("exploit", "exploit");
        s_dictionary.Add("fraud", "fraud");
        s_dictionary.Add("hijack", "hijack");
        s_dictionary.Add("malvertising", "malvertising");
        s_dictionary.Add("malware", "malware");
        s_dictionary.Add("pharma", "pharma");
        s_dictionary.Add("phishing", "phishing");
        s_dictionary.Add("ransomware", "ransomware");
        s_dictionary.Add("riskware", "riskware");
        s_dictionary.Add("spam", "spam");
        s_dictionary.Add("spyware", "spyware");
        // Trojan is the only category key and text that starts with a capital letter. A lookup
        // must use "Trojan", not "trojan".
        s_dictionary.Add("Trojan", "Trojan");
        s_dictionary.Add("worm", "worm");
        // This key differs from BruteForceProtection only in letter case. The two stay separate
        // entries only while s_dictionary compares keys case-sensitively, and their texts differ
        // in capitalisation as well.
        s_dictionary.Add("Bruteforceprotection", "Brute force protection");
        // Port scan sits among the blocked-category words but keeps the camel-case key style
        // rather than the lowercase one.
        s_dictionary.Add("PortScan", "Port scan");
        s_dictionary.Add("QuarantineItemRestored", "Quarantined item restored");
        s_dictionary.Add("QuarantineItemRestoredDescription", "Restored a previously quarantined item due to a false positive detection.");

        s_dictionary.Add("TrialReset", "We're boosting your security for free");
        // The 14-day trial length is fixed in the sentence rather than filled from a {0} slot like
        // YourProtectionTrialEndsInXDays.
        s_dictionary.Add("TrialResetDescription", "Get 24/7 protection against cyberthreats and try out our latest features, free for 14 days.");

        // The three numbered items are separate keys, one per bullet line of the welcome
        // notification body.
        s_dictionary.Add("WelcomeToMb5NotificationBodyItem1", "Modern and redesigned user experience");
        s_dictionary.Add("WelcomeToMb5NotificationBodyItem2", "Scan for your data on the dark web");
        s_dictionary.Add("WelcomeToMb5NotificationBodyItem3", "Industry-leading malware removal plus next-gen VPN");

        // The colon is part of the text and, unlike DraberiaRestartingIn, no trailing space
        // follows it. Anything placed after it has to bring its own spacing.
        s_dictionary.Add("Reminder", "Reminder:");
        s_dictionary.Add("ComparePlans", "Compare plans");
        s_dictionary.Add("YourProtectionTrialAboutToEndTitle", "Your protection trial is about to end.");
        // "{0}" takes the day count. Formatted with 3 it reads "Your protection trial ends in 3
        // days". The last day has its own text in YourProtectionTrialEndsToday rather than a count
        // of 0.
        s_dictionary.Add("YourProtectionTrialEndsInXDays", "Your protection trial ends in {0} days.");
        s_dictionary.Add("YourProtectionTrialEndsToday", "Your protection trial ends today.");
        s_dictionary.Add("GoToNotificationSettings", "Go to notification settings");
    }
}
