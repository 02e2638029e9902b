/*
 * Fills the shared s_dictionary table with English texts for the first-scan flow, the upgrade and
 * trial screens, the What's New panel, loading statuses, payment notices, the tray menu and the
 * Tools page. Each static method here only writes key and text pairs, and nothing in these methods
 * reads the table back. Placeholders such as {0} and {1} are left in the text for the caller to
 * fill, while singular wordings get keys of their own with the number written in. AddTools also
 * calls AddSystemTweaksItems, so the tweak labels arrive with the Tools texts.
 */
namespace PelvaZo.Services
{
    public partial class TranslationService
    {
        /// <summary>
        /// Adds the first-scan flow texts to the shared table. Keys are plain strings looked up
        /// elsewhere, so renaming a key here silently breaks every screen that asks for the old
        /// one. All the Add methods in this class write into the same table, so a key must not be
        /// added twice across them.
        /// </summary>
        private static void AddOmniscanItems()
        {
            s_dictionary.Add("OmniscanStartTitle2", "It’s time for your first scan!");
            s_dictionary.Add("RunFullScan", "Run full scan");
            s_dictionary.Add("Startscan", "Start scan");
            s_dictionary.Add("ScanningYourDeviceForThreats", "Scanning your device for threats...");
            s_dictionary.Add("ThisMayTakeAFewMinutesWellLetYouKnowWhenScanFinished", "This may take a few minutes. We’ll let you know when the scan has finished.");
            s_dictionary.Add("PauseDeviceScan", "Pause device scan");
            s_dictionary.Add("ResumeDeviceScan", "Resume device scan");
            s_dictionary.Add("SkipDeviceScan", "Skip device scan");
            s_dictionary.Add("SkipScanDialogHeader", "Skip scan?");
            // GoBack and Skip are short generic labels. Any screen that asks for these keys gets
            // these texts, so rewording them for one dialog changes them everywhere they are used.
            s_dictionary.Add("GoBack", "Go back");
            s_dictionary.Add("Skip", "Skip");
            s_dictionary.Add("IllScanLater", "I'll scan later");
            // ThreatsDetectedTitle and ThreatsDetectedDesc form a title and body pair that share
            // one key stem.
            s_dictionary.Add("ThreatsDetectedTitle", "Threats detected!");
            s_dictionary.Add("ThreatsDetectedDesc", "We found some malware or potentially unwanted programs on your device. We suggest you quarantine the items below to stop them from harming your data.");
            // This is the singular form with the count written in. It has no placeholder, so
            // formatting it with a number leaves the text unchanged.
            s_dictionary.Add("Quarantine1Item", "Quarantine 1 item");
            // The {0} is filled with the item count at display time. A count of one uses the
            // separate Quarantine1Item key, so this template only has to read correctly for plural
            // counts.
            s_dictionary.Add("QuarantineItemsTemplate", "Quarantine {0} items");
            s_dictionary.Add("SkipThreatsDialogBody", "If you skip quarantine, these items will stay on your computer and appear in future scans.");
            // The text is identical to SuccessXThreatsResolved. Both keys are kept because each is
            // looked up by its own name, so changing one does not change the other.
            s_dictionary.Add("SuccessThreatsResolvedTemplate", "Success! {0} threats resolved");
            s_dictionary.Add("GreatNewsNoThreats", "Great news, no threats detected");
            s_dictionary.Add("NextTrustedAdvisorScan", "Next, our Trusted Advisor will check for any gaps in your security");
            s_dictionary.Add("TrustedAdvisorScanTitle", "Trusted Advisor is checking for gaps in your defenses.");
            s_dictionary.Add("TrustedAdvisorScanDesc", "Checking your security settings, device configuration, Wi-Fi security, and software updates...");
            s_dictionary.Add("HeresWhatWeFound", "Here’s what we found");
            s_dictionary.Add("NextDarkWebScan", "Next, we'll search the dark web for any leaked or stolen information about you.");
            s_dictionary.Add("AdvisorScanNoIssues", "Trusted Advisor will continue monitoring these things for you, in case anything changes.");
            s_dictionary.Add("AdvisorScanSolveIssuesLater", "Don’t worry, we’ll help take care of these issues later.");
            // Each of the four checks has three keys that share a prefix, StatusOk, StatusProblem
            // and Desc, for example FirewallStatusOk, FirewallStatusProblem and FirewallDesc. The
            // Ok and Problem texts are opposites, so rewording one usually means rewording the
            // other.
            s_dictionary.Add("FirewallStatusOk", "Firewall enabled");
            s_dictionary.Add("FirewallStatusProblem", "Firewall disabled");
            s_dictionary.Add("FirewallDesc", "Blocks network attacks and unauthorized access");
            // For Remote Desktop the Ok text says disabled and the Problem text says enabled, the
            // reverse of the firewall pair. The key suffix, not the verb in the text, tells which
            // state is the good one.
            s_dictionary.Add("RDPStatusOk", "Remote Desktop is disabled");
            s_dictionary.Add("RDPStatusProblem", "Remote Desktop is enabled");
            s_dictionary.Add("RDPDesc", "Enabling increases risk of hackers accessing your device");
            s_dictionary.Add("WifiStatusOk", "Wi-Fi connection is secure");
            s_dictionary.Add("WifiStatusProblem", "Wi-Fi connection is not secure");
            s_dictionary.Add("WifiDesc", "Unsecured Wi-Fi increases risk of attacks");
            s_dictionary.Add("WindowsUpdatesStatusOk", "Windows is up to date");
            s_dictionary.Add("WindowsUpdatesStatusProblem", "Windows is out of date");
            s_dictionary.Add("WindowsUpdatesDesc", "Windows updates provide essential security and performance improvements");
            s_dictionary.Add("DeviceScan", "Device Scan");
            s_dictionary.Add("DigitalFootprint", "Digital Footprint");
            s_dictionary.Add("YourScanRecommendations", "Your scan recommendations");
            // Lookups must use this key exactly as it is spelled here.
            s_dictionary.Add("ToProtectWeReccommend", "To protect your devices and identity from hackers and scammers, we recommend:");
            // Three recommendation items follow, each a title key with a matching Desc key:
            // identity theft protection, always-on threat protection and device monitoring.
            s_dictionary.Add("IdentityTheftProtection", "Identity theft protection");
            s_dictionary.Add("IdentityTheftProtectionDesc", "Includes real-time monitoring and identity theft insurance");
            s_dictionary.Add("AlwaysOnThreatProtection", "Always-on threat protection");
            s_dictionary.Add("AlwaysOnThreatProtectionDesc", "Blocks malware and viruses");
            s_dictionary.Add("DeviceMonitoring", "Device monitoring");
            s_dictionary.Add("DeviceMonitoringDesc", "Provides device health and security recommendations");
            // SkipDFPScan, AreYouSureYouWantToSkipThisScan and WeWontSaveYourExposedData read in
            // sequence as a header, a question and a note.
            s_dictionary.Add("SkipDFPScan", "Skip Digital Footprint Scan?");
            s_dictionary.Add("AreYouSureYouWantToSkipThisScan", "Are you sure you want to skip this scan?");
            // The curly quotes around Identity are characters inside the string, not C# string
            // delimiters, so they need no escaping.
            s_dictionary.Add("WeWontSaveYourExposedData", "We won’t save your exposed data. You can go to the “Identity” page later to scan again.");
            s_dictionary.Add("ReviewRecommendations", "Review recommendations");
            s_dictionary.Add("AlmostThere", "Almost there!");
            s_dictionary.Add("PersonalInfoIsSafe", "Let's make sure your personal info is safe");
            s_dictionary.Add("EnterYourEmailToFindOut", "Enter your email to find out if your private data has been exposed and is putting you at risk for identity theft and financial losses");
            s_dictionary.Add("ExploreDraberia", "Explore Draberia");
            s_dictionary.Add("EnterEmailToScan", "Enter email to scan");
            s_dictionary.Add("HasYourDataBeenExposed", "Has your personal data been exposed online? Scan using your primary email to see your digital footprint. It’s fast, simple, and free.");
            s_dictionary.Add("DraberiaTos", "Draberia Terms of Service");
            s_dictionary.Add("PrivacyPolicy", "Privacy Policy");
            s_dictionary.Add("ManageProtection", "Manage protection");
            // The figures in DfpMessage1 to DfpMessage3 are fixed wording and nothing fills them
            // in, so changing a statistic means editing the string itself.
            s_dictionary.Add("DfpMessage1", "95%+ of emails scanned found exposed personally identifiable data");
            s_dictionary.Add("DfpMessage2", "Identity theft happens every 22 seconds");
            s_dictionary.Add("DfpMessage3", "US consumers lost $12.5 billion to fraud in 2024");
            // Step1 to Step3 pair by number with OmniscanStartStep1Description to
            // OmniscanStartStep3Description below, so keep the numbers aligned if a step is added
            // or moved.
            s_dictionary.Add("Step1", "Step 1");
            s_dictionary.Add("Step2", "Step 2");
            s_dictionary.Add("Step3", "Step 3");
            s_dictionary.Add("OmniscanStartStep1Description", "Find and remove anything harmful on your device");
            s_dictionary.Add("OmniscanStartStep2Description", "See where your online data is exposed");
            s_dictionary.Add("OmniscanStartStep3Description", "Get simple steps to boost your security");
            // The disclaimer, the EnterYourEmailAddress placeholder text and the tooltip are three
            // separate keys for the email prompt. EnterYourEmailAddress and EnterEmailToScan stay
            // independent even though both ask for an email.
            s_dictionary.Add("OmniscanEmailRequiredDisclaimer", "Enter your email to get started");
            s_dictionary.Add("EnterYourEmailAddress", "Enter your email address");
            s_dictionary.Add("OmniscanEmailRequiredTooltip", "We need this to find leaks tied to your email on the dark web, and help you protect your identity.");
            s_dictionary.Add("YourScanIsComplete", "Your scan is complete. To secure your device, upgrade to always-on protection.");
            s_dictionary.Add("SecurityGaps", "Security gaps");
            s_dictionary.Add("ScanInProgress", "Scan in progress...");
            s_dictionary.Add("HangTightThisWillTakeAFewMinutes", "Hang tight! This will take a few minutes.");
            s_dictionary.Add("ResumeAnytime", "Resume anytime");
            s_dictionary.Add("HereAreYourScanResults", "Here are your scan results:");
            s_dictionary.Add("OnlineSafety", "Online safety");
            s_dictionary.Add("DeviceSecurity", "Device security");
            s_dictionary.Add("ScanningForHiddenThreatsOnYourDevice", "Scanning for hidden threats on your device");
            s_dictionary.Add("CheckingForAnyExposedPersonalInfoOnline", "Checking for any exposed personal info online");
            // This text ends in a single ellipsis character, while ScanningForExposedData ends in
            // three periods. The two are different characters and are kept as typed.
            s_dictionary.Add("ScanningForThreats", "Scanning for threats…");
            s_dictionary.Add("ScanningForExposedData", "Scanning for exposed data...");
            s_dictionary.Add("ScanNotStarted", "Scan not started");
            s_dictionary.Add("EmailNotEntered", "Email not entered");
            // The colon is part of both texts, as their key names show.
            s_dictionary.Add("EmailColon", "Email:");
            s_dictionary.Add("ItemsScannedColon", "Items scanned:");
            s_dictionary.Add("PauseScan", "Pause scan");
            s_dictionary.Add("ResumeScan", "Resume scan");
            // CancelScan and CancelScanQuestionMark differ only by the question mark in their
            // texts, and the key suffix keeps them apart.
            s_dictionary.Add("CancelScan", "Cancel scan");
            s_dictionary.Add("ContinueScan", "Continue scan");
            s_dictionary.Add("CancelScanQuestionMark", "Cancel scan?");
            s_dictionary.Add("CancelOmniscanDescription", "If you cancel now, you won’t see your full scan results or any actions that may be needed to keep your device and personal info safe.");
            // This tooltip and OmniscanFullDFPScanErrorDescription further down share their first
            // sentence but end differently, so each must be edited on its own.
            s_dictionary.Add("DFPScanErrorTooltip", "We couldn't finish checking for exposed personal info. You’ll be able to complete this later.");
            s_dictionary.Add("BeforeYouSkip", "Before you skip");
            s_dictionary.Add("SkipOmniscanDescription", "Completing the scan gives you a full picture of your device and identity, and helps you keep them safe.");
            s_dictionary.Add("ViewRecommendations", "View recommendations");
            s_dictionary.Add("SkipAnyway", "Skip anyway");
            s_dictionary.Add("FixIssues", "Fix issues");
            s_dictionary.Add("NoThreatsFound", "No threats found");
            // The text matches the "{0} threats found" part of XThreatsFoundLetsFixThemNow but is
            // a separate entry. A count of zero reads better with NoThreatsFound than with "0
            // threats found".
            s_dictionary.Add("ThreatsFoundTemplate", "{0} threats found");
            // The text is identical to XDataBreachesFound. Editing one leaves the other unchanged.
            s_dictionary.Add("DataBreachesFoundTemplate", "{0} data breaches found");
            s_dictionary.Add("OmniscanErrorDescription", "The scan couldn’t finish this time. You can start a new scan anytime from the dashboard.");
            // The statistic in this bubble title is fixed text, not a value filled in at run time.
            s_dictionary.Add("OmniscanScanInProgressBubbleTitle", "Did you know? 1 in 20 emails is a phishing scam.");
            s_dictionary.Add("OmniscanScanInProgressBubbleDescription", "These emails try to steal your info or infect your device, even when they look safe.");
            s_dictionary.Add("OmniscanNoThreatsBubbleTitle", "You’re all good!");
            // OmniscanNoThreatsBubbleDescription and OmniscanNoThreatsNoDfpBubbleDescription both
            // sit under OmniscanNoThreatsBubbleTitle, and the second leaves out online safety.
            s_dictionary.Add("OmniscanNoThreatsBubbleDescription", "Your device security and online safety are looking well. Let’s help you keep it that way.");
            s_dictionary.Add("OmniscanNoThreatsNoDfpBubbleDescription", "Your device security is looking well. Let’s help you keep it that way.");
            s_dictionary.Add("OmniscanThreatsFoundBubbleTitle", "Issues found that need your attention");
            // The four bubble descriptions from here down cover the combinations of device-scan
            // and data-breach outcomes. The NoDfp variants are for runs where the breach check
            // gave no result, so their wording must not mention personal data.
            s_dictionary.Add("OmniscanBothThreatsFoundBubbleDescription", "We found threats on your device and your personal info may be exposed. Let’s take care of these now.");
            s_dictionary.Add("OmniscanScanThreatsFoundDfpOkBubbleDescription", "Your personal data looks safe. However we found threats on your device that could put it at risk. Let’s fix these issues now.");
            s_dictionary.Add("OmniscanScanOkDfpThreatsFoundBubbleDescription", "We didn’t find threats on your device. However, your email appears in data breaches that could put you at risk.");
            s_dictionary.Add("OmniscanScanThreatsFoundNoDfpBubbleDescription", "We found threats on your device that could put it at risk. Let’s fix these issues now.");
            // Plural form with {0} as the count. One threat uses 1ThreatFoundLetsFixItNow instead,
            // so this text is only shown with counts other than one.
            s_dictionary.Add("XThreatsFoundLetsFixThemNow", "{0} threats found, let’s fix them now");
            // A key may begin with a digit because it is only a string. It is still matched
            // exactly, character for character.
            s_dictionary.Add("1ThreatFoundLetsFixItNow", "1 threat found, let’s fix it now");
            // This is the plural form, with the count as {0}. Success1ThreatResolved is its
            // singular partner, with the number written in.
            s_dictionary.Add("SuccessXThreatsResolved", "Success! {0} threats resolved");
            s_dictionary.Add("Success1ThreatResolved", "Success! 1 threat resolved");
            s_dictionary.Add("HeresWhatWeFoundComma", "Here’s what we found:");
            s_dictionary.Add("AllSelectedThreatsHaveBeenResolvedWellDone", "All selected threats have been resolved. Well done!");
            s_dictionary.Add("WhyThisMatters", "Why this matters");
            s_dictionary.Add("TheseThreatsCanCompromiseYourDevice", "These threats can compromise your device and slow it down. Resolving them now keeps you protected.");
            s_dictionary.Add("WillYouRememberToScanTomorrow", "Will you remember to scan tomorrow?");
            s_dictionary.Add("ThreatsDontRestOurAutoScansKeepYouProtected", "Threats don’t rest. Our auto-scans feature helps keep you protected in real-time, all the time.");
            // ContinueWithoutResolution is a plain label with no placeholder, unlike the
            // ResolveXThreats text that follows.
            s_dictionary.Add("ContinueWithoutResolution", "Continue without resolution");
            // Paired with Resolve1Threat in the same way. {0} is the number of threats to resolve.
            s_dictionary.Add("ResolveXThreats", "Resolve {0} threats");
            s_dictionary.Add("Resolve1Threat", "Resolve 1 threat");
            s_dictionary.Add("MoreDetails", "More details");
            s_dictionary.Add("LessDetails", "Less details");
            // ThreatsFound and ThreatsResolved are bare headings without a count. The counted
            // wordings live under the Template, X and 1 keys.
            s_dictionary.Add("ThreatsFound", "Threats found");
            s_dictionary.Add("ThreatsResolved", "Threats resolved");
            // YouHaveUnresolvedThreats and its Desc key are a title and body pair.
            s_dictionary.Add("YouHaveUnresolvedThreats", "You have unresolved threats");
            s_dictionary.Add("YouHaveUnresolvedThreatsDesc", "If you choose to ignore, they will stay on your device and we will flag them again next time you scan.");
            // Takes two arguments in order. {0} is the number resolved and {1} the total, for
            // example 3 and 5 give "3 of 5 threats resolved". Swapping them in the text reverses
            // the meaning.
            s_dictionary.Add("NumOfThreatsResolvedTemplate", "{0} of {1} threats resolved");
            s_dictionary.Add("YourFirstScanIsComplete", "Your first scan is complete");
            s_dictionary.Add("HeresTheExposedDataWeFoundComma", "Here’s the exposed data we found:");
            s_dictionary.Add("PersonalIdentifiers", "Personal Identifiers");
            s_dictionary.Add("TheseBreachesExposeYourPersonalData", "These breaches expose your personal data and put your money and identity at risk. Review them now to prevent misuse.");
            s_dictionary.Add("XDataBreachesFound", "{0} data breaches found");
            // Singular partner of XDataBreachesFound above.
            s_dictionary.Add("1DataBreachFound", "1 data breach found");
            // The text names the Identity protection page in its wording, so a rename of that page
            // has to be copied here by hand.
            s_dictionary.Add("OmniscanFullDFPScanErrorDescription", "We couldn't finish checking for exposed personal info. You can start a new online safety scan anytime from the Identity protection page.");
            s_dictionary.Add("ShowDetails", "Show details");
            s_dictionary.Add("Breach", "Breach");
            s_dictionary.Add("ReportedOn", "Reported on");
            // OmniscanUpsellTitle repeats the second sentence of YourScanIsComplete, but they are
            // separate keys and change independently.
            s_dictionary.Add("OmniscanUpsellTitle", "To secure your device, upgrade to always-on protection");
            s_dictionary.Add("OmniscanTrustedAdvisorTitle", "Boost your security with Trusted Advisor");
            // The NoProblems and YesProblems descriptions are the two variants under
            // OmniscanTrustedAdvisorTitle, as their suffixes read: one for a run with no issues
            // and one for a run with issues.
            s_dictionary.Add("OmniscanTrustedAdvisorDescriptionNoProblems", "Trusted advisor monitors your security and lets you know if anything needs your attention.");
            s_dictionary.Add("OmniscanTrustedAdvisorDescriptionYesProblems", "You’ll be able to review and manage these recommendations anytime in the dashboard.");
            // This consent text differs from EnterEmailPolicy in the trial method, which also
            // mentions marketing emails and unsubscribing. Changing one leaves the other as it is.
            s_dictionary.Add("EnterMandatoryEmailPolicy", "By entering your email, you agree to receive our security tips. We will never sell or use your email for any other purposes.");
            // The recommendation keys come in two runs, titles first and then descriptions in the
            // same order. Each title pairs with the key that has Description in place of Title,
            // for example OmniscanFirewallTitle with OmniscanFirewallDescription, so renaming one
            // half of a pair breaks the match.
            s_dictionary.Add("OmniscanWebProtectionTitle", "Protect your browsing");
            // This title is word for word the same as OmniscanMalwareProtectionDescription. They
            // are still separate keys.
            s_dictionary.Add("OmniscanMalwareProtectionTitle", "Stop threats that steal data or damage your device.");
            s_dictionary.Add("OmniscanRansomwareProtectionTitle", "Lock down your files");
            s_dictionary.Add("OmniscanExploitProtectionTitle", "Close security gaps");
            s_dictionary.Add("OmniscanFirewallTitle", "Block unauthorized connections");
            s_dictionary.Add("OmniscanBruteForceProtectionTitle", "Block password attacks");
            s_dictionary.Add("OmniscanRecentScansTitle", "Scan more often");
            s_dictionary.Add("OmniscanWindowsUpdatesTitle", "Update Windows");
            s_dictionary.Add("OmniscanTamperProtectionTitle", "Lock your settings");
            s_dictionary.Add("OmniscanScheduledScansTitle", "Set up scheduled scans");
            s_dictionary.Add("OmniscanDeviceUptimeTitle", "Restart your computer");
            s_dictionary.Add("OmniscanMBAutoUpdatesTitle", "Turn on auto-updates");
            s_dictionary.Add("OmniscanAntiVirusProgramsTitle", "Turn on antivirus protection");
            s_dictionary.Add("OmniscanUACSettingsTitle", "Strengthen your security alerts");
            s_dictionary.Add("OmniscanDFPScanTitle", "Check for leaked info");
            s_dictionary.Add("OmniscanIDTPActivationTitle", "Turn on identity monitoring");
            s_dictionary.Add("OmniscanWindowsPrivacySettingsTitle", "Limit Windows tracking");
            s_dictionary.Add("OmniscanRemoteDesktopProgramsTitle", "Review remote access programs");
            s_dictionary.Add("OmniscanWifiTitle", "Switch to a secure network");
            s_dictionary.Add("OmniscanBrowserGuardTitle", "Add Browser Guard");
            s_dictionary.Add("OmniscanFreeMonthlyScanTitle", "Enable free monthly scans");
            s_dictionary.Add("OmniscanWebcamMonitoringEnableTitle", "Enable Webcam Monitoring");
            // These follow the same order as the titles above, so the nth description belongs to
            // the nth title.
            s_dictionary.Add("OmniscanWebProtectionDescription", "Block dangerous websites that try to steal data or harm your device");
            s_dictionary.Add("OmniscanMalwareProtectionDescription", "Stop threats that steal data or damage your device.");
            s_dictionary.Add("OmniscanRansomwareProtectionDescription", "Stop ransomware from holding your photos and documents hostage.");
            s_dictionary.Add("OmniscanExploitProtectionDescription", "Stop hackers from exploiting vulnerabilities in your apps.");
            s_dictionary.Add("OmniscanFirewallDescription", "Stop hackers and unknown devices from reaching yours.");
            s_dictionary.Add("OmniscanBruteForceProtectionDescription", "Stop attackers who try thousands of combinations to break in.");
            s_dictionary.Add("OmniscanRecentScansDescription", "Regular scans catch threats before they cause problems.");
            s_dictionary.Add("OmniscanWindowsUpdatesDescription", "Install the latest security fixes.");
            s_dictionary.Add("OmniscanTamperProtectionDescription", "Prevent malware from disabling your protection.");
            s_dictionary.Add("OmniscanScheduledScansDescription", "Catch threats without having to remember.");
            s_dictionary.Add("OmniscanDeviceUptimeDescription", "Apply updates and keep things running smoothly.");
            s_dictionary.Add("OmniscanMBAutoUpdatesDescription", "Get the latest protection automatically.");
            s_dictionary.Add("OmniscanAntiVirusProgramsDescription", "Enable Windows Security or another antivirus.");
            s_dictionary.Add("OmniscanUACSettingsDescription", "Get warned before apps make risky changes.");
            s_dictionary.Add("OmniscanDFPScanDescription", "See if your email or passwords are exposed.");
            s_dictionary.Add("OmniscanIDTPActivationDescription", "Watch your accounts and credit for threats.");
            s_dictionary.Add("OmniscanWindowsPrivacySettingsDescription", "Turn off targeted ads and activity tracking.");
            // The "X" is literal text, not a {0} placeholder. Formatting with a count does not
            // replace it.
            s_dictionary.Add("OmniscanRemoteDesktopProgramsDescription", "Make sure you recognize all X programs.");
            s_dictionary.Add("OmniscanWifiDescription", "Or use VPN to protect your connection.");
            s_dictionary.Add("OmniscanBrowserGuardDescription", "Block ads, trackers, and scams for free.");
            s_dictionary.Add("OmniscanFreeMonthlyScanDescription", "Get a free checkup every month.");
            // The string ends with a space after webcam, and the space is part of the stored text.
            s_dictionary.Add("OmniscanWebcamMonitoringEnableDescription", "Know and control which apps can access your webcam ");
            // The three Ok item titles and three descriptions below pair up by First, Second and
            // Third. Keep the numbering aligned when adding or reordering items.
            s_dictionary.Add("OmniscanTrustedAdvisorOkFirstItemTitle", "Reminds you to scans regularly");
            s_dictionary.Add("OmniscanTrustedAdvisorOkSecondItemTitle", "Checks for Windows updates");
            s_dictionary.Add("OmniscanTrustedAdvisorOkThirdItemTitle", "Checks your device security settings");
            s_dictionary.Add("OmniscanTrustedAdvisorOkFirstItemDescription", "Prompts you to run scans so threats don’t go unnoticed.");
            s_dictionary.Add("OmniscanTrustedAdvisorOkSecondItemDescription", "Notifies you when updates are available to keep your system secure.");
            s_dictionary.Add("OmniscanTrustedAdvisorOkThirdItemDescription", "Flags settings that could leave your device vulnerable.");
        }

        /// <summary>
        /// Adds the upgrade-offer texts. KeepProtectedTitle and KeepProtectedTeamsTitle are
        /// alternatives for the same slot.
        /// </summary>
        private static void AddKeepProtectedItems()
        {
            // There is a single KeepProtectedDesc, and it sits under either title variant.
            s_dictionary.Add("KeepProtectedTitle", "Keep your device and identity protected");
            s_dictionary.Add("KeepProtectedTeamsTitle", "Keep your computer and data protected");
            s_dictionary.Add("KeepProtectedDesc", "Get Draberia all-in-one protection and stay one step ahead of cybercriminals, worry-free.");
            // The rating and review count are fixed text here, not values filled in at run time.
            // The double spaces around the bar are part of the string.
            s_dictionary.Add("StarsReviewsString", "4.80  |  16K+ customer reviews");
            // These four feature lines have no Desc keys of their own.
            s_dictionary.Add("AlertsWhenDeviceIsAtRisk", "Alerts when your device is at risk");
            s_dictionary.Add("ProtectsAndInsuresYourIdentity", "Protects and insures your identity");
            s_dictionary.Add("ScheduledScans", "Scheduled scans");
            s_dictionary.Add("AutomaticScansKeepYourDeviceSecure", "Automatic scans keep your device secure");
        }

        /// <summary>
        /// Adds the trial and free welcome texts. Each title has a matching Desc key that is shown
        /// beside it.
        /// </summary>
        private static void AddTrialFreeDialogItems()
        {
            // The trial and free welcomes each have a title and a Desc key. The em dash in
            // WelcomeToDraberiaFreeDesc is a literal character in the text.
            s_dictionary.Add("WelcomeToYourFreeTrial", "Welcome to your free trial!");
            s_dictionary.Add("WelcomeToYourFreeTrialDesc", "You’ll get these advanced features free for the next two weeks");
            s_dictionary.Add("WelcomeToDraberiaFree", "Welcome to Draberia Free!");
            s_dictionary.Add("WelcomeToDraberiaFreeDesc", "Start with free basic security — upgrade anytime for complete, always-on protection");
            // The five feature titles from here each have their Desc key directly after them.
            s_dictionary.Add("AlwaysOnProtection", "Always-on protection");
            s_dictionary.Add("AlwaysOnProtectionDesc", "Click, surf, and play with 24x7 threat protection");
            s_dictionary.Add("CleanDevice", "Clean device");
            s_dictionary.Add("CleanDeviceDesc", "Manually scan and clean your device");
            s_dictionary.Add("ExpertAdvice", "Expert advice");
            s_dictionary.Add("ExpertAdviceDesc", "Get notified when your device is at risk");
            s_dictionary.Add("CompleteProtection", "Complete protection");
            s_dictionary.Add("CompleteProtectionDesc", "Protect your device, privacy, and identity");
            s_dictionary.Add("AutomaticScanning", "Automatic scanning");
            s_dictionary.Add("AutomaticScanningDesc", "Scheduled scans run when your device is idle");
            // ContinueWithFreeTrial and EnterEmailPolicy are not titles and have no Desc partner.
            s_dictionary.Add("ContinueWithFreeTrial", "Continue with free trial");
            s_dictionary.Add("EnterEmailPolicy", "By entering your email, you agree to receive security tips, marketing emails, and agree to our privacy policy. You can unsubscribe at any time.");
            // The 14-day length is written into this text and into TrialPeriod and FreePeriod.
            // Those three strings must agree with each other. WelcomeToYourFreeTrialDesc says "two
            // weeks", which matches the same length.
            s_dictionary.Add("WelcomeToYourFreeTrialExperimentTitle", "Enjoy 14 days of premium protection on us. Then continue with free or subscribe.");
            // Day 14 ends the trial and FreePeriod starts at day 15. Changing the trial length
            // means editing both lines.
            s_dictionary.Add("TrialPeriod", "Day 1 to 14 • trial");
            // The bullet character between the day range and the label is part of the string, as
            // it is in TrialPeriod.
            s_dictionary.Add("FreePeriod", "Day 15 onward • free");
            // WhatsIncluded heads the six feature lines that follow, none of which has a Desc key.
            s_dictionary.Add("WhatsIncluded", "What's included");
            s_dictionary.Add("ScanAndRemoveThreats", "Scan and remove threats");
            s_dictionary.Add("CheckLinkOrMessageScam", "Check if a link or message is a scam");
            s_dictionary.Add("ExposedInfoOnline", "Track your exposed info online");
            s_dictionary.Add("StopThreatsBeforeTheyStrike", "Stop threats before they strike");
            s_dictionary.Add("BlockDangerousSites", "Block dangerous sites");
            s_dictionary.Add("GetAlertsAndMuchMore", "Get instant alerts and much more");
        }

        /// <summary>
        /// Adds the What's New panel texts. The keys Seemore and Seehistory have a single capital
        /// letter and must be looked up with exactly that spelling.
        /// </summary>
        private static void AddWhatsNewItems()
        {
            s_dictionary.Add("WhatsNew", "What's New");
            s_dictionary.Add("Seemore", "See more");
            s_dictionary.Add("WhatsNewEmptyDesc", "Looks like there’s nothing new to report—stay tuned for future updates!");
            s_dictionary.Add("Seehistory", "See history");
            s_dictionary.Add("WhatsNewHistory", "What's New History");
        }

        /// <summary>
        /// Adds the startup status lines, shown in turn while the app loads.
        /// </summary>
        private static void AddLoadingWindow()
        {
            // These status lines end in three periods rather than an ellipsis character.
            s_dictionary.Add("Starting", "Starting...");
            s_dictionary.Add("StartingAntiMalwareService", "Starting Anti-Malware Service...");
            s_dictionary.Add("InitializingDraberia", "Initializing Draberia...");
            s_dictionary.Add("FinishingUp", "Finishing up...");
        }

        /// <summary>
        /// Adds the payment-failure notification texts.
        /// </summary>
        private static void AddAutoRenewalFailedNotificationItems()
        {
            s_dictionary.Add("ActionNeededPaymentIssue", "Action Needed: Payment Issue");
            // {0} is inserted after "within the next", so the value passed must carry its own
            // unit, for example "3 days". A bare number would read as "within the next 3".
            s_dictionary.Add("ActionNeededPaymentIssueDescDays", "We couldn't renew your subscription. Please update your payment info within the next {0} to avoid losing your current protection.");
            // Updatepaymentinfo here and UpdatePayment, UpdatePaymentNow and FixPayment below are
            // distinct keys with different wording, and a screen gets only the text of the key it
            // asks for.
            s_dictionary.Add("Updatepaymentinfo", "Update payment info");
        }

        /// <summary>
        /// Adds the escalating payment dialog texts. The general, tomorrow and today titles each
        /// have a matching description key.
        /// </summary>
        private static void AddAutoRenewFailedDialogItems()
        {
            // The titles pair with the descriptions below by stage, not by a shared stem:
            // PaymentIssuesDetected with PaymentIssueDescription, UrgentProtectionEndingTomorrow
            // with ProtectionEndingTomorrowDescription, and FinalNoticeProtectionEndsToday with
            // ProtectionEndsTodayDescription.
            s_dictionary.Add("PaymentIssuesDetected", "Payment issue detected");
            s_dictionary.Add("UrgentProtectionEndingTomorrow", "Urgent: protection ending tomorrow");
            s_dictionary.Add("FinalNoticeProtectionEndsToday", "Final notice: protection ends today");
            s_dictionary.Add("PaymentIssueDescription", "We couldn't renew your subscription due to a payment issue. Update your info to keep Draberia protection active and stay secure.");
            s_dictionary.Add("ProtectionEndingTomorrowDescription", "Your Draberia protection will end tomorrow without a payment update. Don't leave yourself exposed-act now to start secure.");
            s_dictionary.Add("ProtectionEndsTodayDescription", "Last chance! Update your payment info today to keep your Draberia protection active.");
            s_dictionary.Add("UpdatePayment", "Update payment");
            s_dictionary.Add("UpdatePaymentNow", "Update payment now");
            s_dictionary.Add("FixPayment", "Fix payment");
        }

        /// <summary>
        /// Adds the tray menu texts. The Licensed and Free quit descriptions are alternatives for
        /// the same tooltip.
        /// </summary>
        private static void AddModernTrayMenuItems()
        {
            // Subscription, Actions and Info are bare labels, and Update is a separate key from
            // the UpdatePayment keys.
            s_dictionary.Add("Subscription", "Subscription");
            s_dictionary.Add("Actions", "Actions");
            s_dictionary.Add("Info", "Info");
            s_dictionary.Add("Update", "Update");
            s_dictionary.Add("CopyProductInformation", "Copy product information");
            // The one header sits over both quit description variants that follow.
            s_dictionary.Add("QuitTooltipHeader", "Wait, Draberia is keeping you safe");
            s_dictionary.Add("QuitTooltipDescriptionLicensed", "Real-time scanning and automatic updates are working in the background to keep you safe. Quitting now will disable these protections until you restart.");
            s_dictionary.Add("QuitTooltipDescriptionFree", "Trusted Advisor is actively monitoring your security and alerting you to any issues. Quitting now will disable this protection until you restart.");
            s_dictionary.Add("YourFreeTrialHasEnded", "Your free trial has ended.");
        }

        /// <summary>
        /// Adds the Tools page texts and then, at the end, the system tweak labels. The tweak keys
        /// are therefore present only when this method runs.
        /// </summary>
        private static void AddTools()
        {
            // SystemTweaksTooltip states the Windows 10 and Windows 11 limit as fixed text.
            s_dictionary.Add("Tools", "Tools");
            s_dictionary.Add("SystemTweaks", "System Tweaks");
            s_dictionary.Add("SystemTweaksBannerDescription", "Proceed with caution: the tweaks in this section modify system settings and some changes may be difficult to reverse. Use at your own risk!");
            s_dictionary.Add("SystemTweaksDescription", "Collection of tools, privacy settings, and miscellaneous Windows customizations");
            s_dictionary.Add("SystemTweaksTooltip", "A few advanced tweaks require Windows 11 features and won’t run on Windows 10.");
            s_dictionary.Add("StartupApplications", "Startup Applications");
            s_dictionary.Add("StartupApplicationsDescription", "Applications and services which start with Windows and may impact performance");
            s_dictionary.Add("Description", "Description");
            s_dictionary.Add("Company", "Company");
            // CreateSystemRestorePoint has the same text as CreateRestorePointTitle in the tweak
            // list, but the two keys are separate.
            s_dictionary.Add("CreateSystemRestorePoint", "Create System Restore point");
            s_dictionary.Add("DoYouWishToCreateSystemRestorePoint", "Do you want to create a System Restore point?");
            s_dictionary.Add("WeStronglyRecommendYouDoThisBeforeMakingChanges", "We strongly recommend you do this before making any changes.");
            // Each warning has a Title and a Description key. DontRemindMeAgain is a separate
            // label that any dialog asking for it shares.
            s_dictionary.Add("ExperimentalSystemTweaksWarningTitle", "Experimental system tweaks warning");
            s_dictionary.Add("ExperimentalSystemTweaksWarningDescription", "The System Tweaks section contains experimental new features so please use at your own risk. We strongly recommend you backup your system and data before making any changes.");
            s_dictionary.Add("StartupApplicationsWarningTitle", "Startup Applications warning");
            s_dictionary.Add("StartupApplicationsWarningDescription", "Disabling startup applications and/or services may result in some applications not working correctly. We suggest only disabling items you know are safe to disable.");
            s_dictionary.Add("DontRemindMeAgain", "Don't remind me again");
            s_dictionary.Add("ComputerRestartRequiredTitle", "Computer restart required");
            s_dictionary.Add("ComputerRestartRequiredDescription", "Your computer needs to be restarted for this change to take effect.");
            s_dictionary.Add("YourPrivacyTweaksJustGotAnUpgrade", "Your Privacy Tweaks just got an upgrade");
            s_dictionary.Add("YourPrivacyTweaksJustGotAnUpgradeDesc", "We've moved Privacy Tweaks into our new Privacy Controls feature.\u2028Check it out and adjust your privacy settings all in one spot.");

            // Called here rather than separately, so loading the Tools texts always brings the
            // tweak labels with it.
            AddSystemTweaksItems();
        }

        /// <summary>
        /// Adds the category names and per-tweak titles and descriptions. Tweaks are keyed as Title
        /// and Description pairs. Some have only a Title, so a lookup of their Description key
        /// finds nothing.
        /// </summary>
        private static void AddSystemTweaksItems()
        {
            // Each category uses the same word for its key and its text.
            s_dictionary.Add("Debloat", "Debloat");
            s_dictionary.Add("Telemetry", "Telemetry");
            s_dictionary.Add("Performance", "Performance");
            s_dictionary.Add("Gaming", "Gaming");
            s_dictionary.Add("Explorer", "Explorer");
            s_dictionary.Add("Maintenance", "Maintenance");
            s_dictionary.Add("Tracking", "Tracking");
            s_dictionary.Add("Utility", "Utility");
            s_dictionary.Add("Miscellaneous", "Miscellaneous");

            // This tweak has a Title only, so its Description key has no entry.
            s_dictionary.Add("CreateRestorePointTitle", "Create System Restore point");

            s_dictionary.Add("OpenDiskCleanupTitle", "Open Disk Cleanup");
            s_dictionary.Add("OpenDiskCleanupDescription", "Tool for clearing up disk space");

            s_dictionary.Add("VerifySystemIntegrityTitle", "Verify System Integrity");
            // The command inside the quotes is shown to the user as written. Keep it exact if the
            // wording is edited.
            s_dictionary.Add("VerifySystemIntegrityDescription", "Runs 'sfc/scannow' command to verify system file integrity");

            s_dictionary.Add("ResetFirewallTitle", "Reset Firewall");
            s_dictionary.Add("ResetFirewallDescription", "Resets the Windows firewall");

            s_dictionary.Add("ResetNetworkTitle", "Reset Network");
            // The command names in these descriptions are plain text shown to the user.
            s_dictionary.Add("ResetNetworkDescription", "Runs ipconfig commands to reset IP address and cache");

            s_dictionary.Add("ResetWinsockTitle", "Reset Winsock");
            s_dictionary.Add("ResetWinsockDescription", "Resets and repairs the Winsock Catalog");

            // These four Disable tweaks have Title keys only.
            s_dictionary.Add("DisableAdvertisingIDTitle", "Disable Advertising ID");
            s_dictionary.Add("DisableStartMenuAdsTitle", "Disable Start Menu Ads");
            s_dictionary.Add("DisableLockScreenAdsTitle", "Disable Lock Screen Ads");
            s_dictionary.Add("DisableWindowsCopilotTitle", "Disable Windows Copilot");

            s_dictionary.Add("DisableFullscreenOptimizationsTitle", "Disable Fullscreen Optimizations");
            s_dictionary.Add("DisableFullscreenOptimizationsDescription", "Disables GameDVR fullscreen compatibility optimizations");

            s_dictionary.Add("DisableGameModeTitle", "Disable Game Mode");
            s_dictionary.Add("DisableGameModeDescription", "May provide marginal performance improvements in games");

            s_dictionary.Add("DisableMouseAccelerationTitle", "Disable Mouse Acceleration");
            s_dictionary.Add("DisableMouseAccelerationDescription", "Recommended for more precise mouse movements");

            // The key says ContextMenu while the text says Right Click Menu. Lookups use the key,
            // so the wording can change without touching callers.
            s_dictionary.Add("SetClassicContextMenuTitle", "Set Classic Right Click Menu");
            s_dictionary.Add("SetClassicContextMenuDescription", "Restores the Windows 10 context menu on Windows 11");

            s_dictionary.Add("AddEndTaskInContextMenuTitle", "Add End Task to Taskbar Context Menu");
            s_dictionary.Add("AddEndTaskInContextMenuDescription", "Allow force-quitting of apps from Taskbar Context Menu");

            // The key names only startup, but the text covers both startup and shutdown.
            s_dictionary.Add("EnableVerboseStartupTitle", "Enable Verbose Startup and Shutdown");
            s_dictionary.Add("EnableVerboseStartupDescription", "Provides a more detailed status during startup and shutdown");

            // These three tweaks also have no Description entries.
            s_dictionary.Add("ShowFileExtensionsTitle", "Show File Extensions");
            s_dictionary.Add("ShowHiddenFilesTitle", "Show Hidden Files and Folders");
            s_dictionary.Add("EnableDarkModeTitle", "Enable Dark Mode");

            // The UAC keys use the abbreviation, while the title text spells the name out in full.
            s_dictionary.Add("UACTitle", "User Account Control");
            s_dictionary.Add("UACDescription", "Selects how UAC prompts should display");
        }
    }
}
