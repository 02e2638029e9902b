/*
 * Fills the shared static s_dictionary with English display text for subscription status,
 * sign-out, activation, MB code, scan reminder, real-time protection, onboarding tour, upsell and
 * detection overview screens. Every method here does only one thing: it makes literal
 * s_dictionary.Add calls that pair a lookup key with its English text, with no branching or
 * computed values. The methods share no state except s_dictionary. They are private static, so
 * only code inside TranslationService can run them. Because every entry goes into the same
 * dictionary, a key must be unique across all these methods, not just within one. If s_dictionary
 * is a standard Dictionary, Add throws ArgumentException on a repeated key instead of overwriting
 * it.
 */
namespace PelvaZo.Services
{
    public partial class TranslationService
    {
        /// <summary>
        /// Adds the subscription page entries: sign-in state, expiry and renewal labels, device
        /// counts, deactivation prompts, and the messages for a plan that is inactive, already used
        /// on other devices, or expired. Entries are literal pairs added in the order written.
        /// Changing a label is a text edit here. Renaming a key breaks any lookup that still asks
        /// for the old key.
        /// </summary>
        private static void AddMySubscriptionItems()
        {
            // MySubscription and Mysubscription differ only in the case of one letter and hold
            // different capitalisation of the same words. Both entries can exist side by side only
            // if s_dictionary compares keys case-sensitively. With a case-insensitive comparer the
            // second Add would hit the first key.
            s_dictionary.Add("MySubscription", "My Subscription");
            s_dictionary.Add("Mysubscription", "My subscription");
            s_dictionary.Add("NotSignedIn", "Not signed in");
            s_dictionary.Add("SignedIn", "Signed in");
            s_dictionary.Add("SignOut", "Sign out");
            s_dictionary.Add("SigningOut", "Signing out");
            s_dictionary.Add("ManageAccount", "Manage account");
            s_dictionary.Add("MySubscriptionPage", "My subscription page");
            s_dictionary.Add("ActivateSubscription", "Activate subscription");
            s_dictionary.Add("DeactivateThisDevice", "Deactivate this device");
            s_dictionary.Add("Deactivate", "Deactivate");
            s_dictionary.Add("DeactivateTrial", "Deactivate trial");
            s_dictionary.Add("SubscriptionDetails", "Subscription details");
            s_dictionary.Add("SubscriptionOverview", "Subscription overview");
            // Tense and the trailing colon are held by four separate keys rather than built from
            // one. A wording change has to be repeated across ExpiresOn, ExpiredOn and their colon
            // forms to keep them matching. None of these texts holds a date placeholder, so any
            // date shown with them is not part of this text.
            s_dictionary.Add("ExpiresOn", "Expires on");
            s_dictionary.Add("ExpiredOn", "Expired on");
            s_dictionary.Add("ExpiresOnColon", "Expires on:");
            s_dictionary.Add("ExpiredOnColon", "Expired on:");
            // This value starts in lowercase and has no placeholder. Any device count shown with
            // it has to be placed next to it, because it is not inside this text.
            s_dictionary.Add("DevicesActivated", "devices activated");
            // AutoRenewsOn and RenewsOn differ only by the leading word, and RenewsOnColon adds
            // the colon. Like the expiry labels, none of them carries a date placeholder.
            s_dictionary.Add("AutoRenewsOn", "Auto renews on");
            s_dictionary.Add("RenewsOn", "Renews on");
            s_dictionary.Add("RenewsOnColon", "Renews on:");
            s_dictionary.Add("LicenseKeyColon", "License key:");
            s_dictionary.Add("Note", "Note");
            // The 14-day trial length in this entry and the next is written as fixed text, not as
            // a placeholder. If the trial length changes, these strings must be edited by hand.
            s_dictionary.Add("YouWillBeBilledAtEndOfTrial", "You will be billed automatically at the end of your 14-day trial period. You can cancel anytime.");
            s_dictionary.Add("OnceTrialEndsYouWillBeDowngraded", "Once your 14-day trial ends you will be automatically downgraded to the free version.");
            s_dictionary.Add("ManageSubscription", "Manage subscription");
            s_dictionary.Add("ManageSubscriptionDescription", "Need to make changes to your account, subscription, devices, or payment information?");
            s_dictionary.Add("ManageYourAccount", "Manage your account");
            s_dictionary.Add("Upgrade", "Upgrade");
            s_dictionary.Add("AddDevice", "Add device");
            s_dictionary.Add("NeverExpires", "Never expires");
            s_dictionary.Add("DeactivationConfirmation", "Deactivation confirmation");
            s_dictionary.Add("DeactivationConfirmationBody", "Are you sure you want to deactivate this device?");
            s_dictionary.Add("TrialDeactivationConfirmationBody", "Are you sure you want to deactivate this device's trial?");
            s_dictionary.Add("PlusTrialDeactivationConfirmation", "Deactivate this device?");
            // The paragraph breaks are the Unicode line separator U+2028, written as an escape and
            // doubled each time. The result is three blocks of text with an empty line between
            // them, and no \n character appears in the string.
            s_dictionary.Add("PlusTrialDeactivationConfirmationBody", "Deactivating this device will turn off advanced protection and revert you to the free version of Draberia.\u2028\u2028You will then be free to activate your subscription on another device.\u2028\u2028Please note: Deactivation does not cancel your subscription.");
            s_dictionary.Add("AlwaysFreeWithLimitedProtection", "Always free with limited protection");
            // The plan-state messages come in title and Description pairs, in this order: not
            // active here, already used on other devices, expired. A new state added in the same
            // style needs both keys.
            s_dictionary.Add("SubscriptionPlanNotActive", "This subscription plan is not active on this device yet");
            s_dictionary.Add("SubscriptionPlanNotActiveDescription", "Your subscription is available. Activate it now to get full protection.");
            s_dictionary.Add("SubscriptionPlanAlreadyUsed", "This subscription is already being used on other devices");
            s_dictionary.Add("SubscriptionPlanAlreadyUsedDescription", "Manage subscription or upgrade your plan to protect this one too.");
            s_dictionary.Add("SubscriptionPlanExpired", "This subscription plan has expired");
            s_dictionary.Add("SubscriptionPlanExpiredDescription", "Renew your plan to get complete 24/7 protection.");
            s_dictionary.Add("ActivateAnotherSubscription", "Activate another subscription");
            s_dictionary.Add("DevicesProtectedColon", "Devices protected:");
            s_dictionary.Add("ThisDeviceColon", "This device:");
            s_dictionary.Add("ProtectThisDeviceDescription", "All available device slots on this subscription are already in use. Upgrade your plan to protect more devices, or choose a different subscription.");
            s_dictionary.Add("DoYouHaveAnotherSubscription", "Do you have another subscription?");
            // These texts use the typographic apostrophe U+2019, not the ASCII one. A test or
            // search that compares against this text must use the same character to match.
            s_dictionary.Add("UsedAllDeviceSlots", "You’ve used all your device slots");
            s_dictionary.Add("UsedAllDeviceSlotsUpgradeDescription", "You can upgrade to protect more devices.");
            s_dictionary.Add("UsedAllDeviceSlotsDeactivateDescription", "You can deactivate a device you’re no longer using to make room for this one.");
            s_dictionary.Add("ProtectThisDevice", "Protect this device");
            s_dictionary.Add("ProtectMoreDevices", "Protect more devices");
            s_dictionary.Add("ActivateSubscriptionDialogDescription", "Stay safe from threats with real-time protection. Update your plan, or choose a different subscription.");
            s_dictionary.Add("DeactivatingSubscriptionEllipsis", "Deactivating subscription...");
            s_dictionary.Add("CancellingTrialEllipsis", "Cancelling trial...");
            s_dictionary.Add("RenewSubscription", "Renew subscription");
            s_dictionary.Add("RenewSubscriptionDescription", "Renew your subscription to keep complete 24/7 protection.");
            s_dictionary.Add("CancelTrial", "Cancel trial");
            s_dictionary.Add("SeePlans", "See plans");
            s_dictionary.Add("PlanDetails", "Plan details");
            s_dictionary.Add("DeviceThreatScanner", "Device threat scanner");
            s_dictionary.Add("MySubscriptionIrisTemplateDisclaimer", "Plan availability varies by location and eligibility");

        }

        /// <summary>
        /// Adds the confirmation text for signing out, deactivating and cancelling a trial. Each
        /// prompt is a heading key plus a Description key, followed by the labels for its two
        /// choices: keep or deactivate, and continue or cancel anyway.
        /// </summary>
        private static void AddSignOutItems()
        {
            s_dictionary.Add("BeforeYouSignOut", "Before you sign out");
            // Here the U+2028 line separators appear singly, between three sentences. Each
            // sentence starts on its own line with no empty line between them, unlike the doubled
            // separators in PlusTrialDeactivationConfirmationBody.
            s_dictionary.Add("BeforeYouSignOutDescription", "Your device is currently protected.\u2028If you sign out, you can choose whether to keep protection on this device or turn it off.\u2028Keeping protection on helps block threats even when you’re signed out.");
            s_dictionary.Add("KeepSubscriptionActive", "Keep subscription active");
            s_dictionary.Add("DeactivateSubscription", "Deactivate subscription");
            s_dictionary.Add("BeforeYouDeactivate", "Before you deactivate");
            s_dictionary.Add("BeforeYouDeactivateDescription", "Without protection, threats, risky sites, and unsafe downloads won't be blocked on this device. You can always activate it again.");
            // The Plus-trial text is a separate key holding an alternative wording. It is not a
            // suffix added to BeforeYouDeactivateDescription. A caller picks one key or the other,
            // and the texts are never joined here.
            s_dictionary.Add("BeforeYouDeactivatePlusTrialDescription", "Deactivating will not cancel your subscription or payments. It only removes protection from this device.");
            s_dictionary.Add("BeforeYouCancelTrial", "Before you cancel trial");
            // The trial length is fixed text again. It matches the 14 days written in the
            // subscription page entries only because both strings say so, not because they share a
            // value.
            s_dictionary.Add("BeforeYouCancelTrialDescription", "Our 14-day Free Trial is a great way to try Draberia Premium features and discover all the benefits of full protection for your device.");
            s_dictionary.Add("ContinueTrial", "Continue trial");
            s_dictionary.Add("CancelAnyway", "Cancel anyway");
        }

        /// <summary>
        /// The largest group. It adds the sign-in form, license key and MB code entry, identity
        /// verification, account setup, the activation success and failure messages, trial welcome
        /// and feature lists, the expired-subscription steps, and activation confirmations. Most
        /// entries are plain labels, but the last three hold composite-format placeholders that
        /// need a value supplied when the text is used.
        /// </summary>
        private static void AddActivationItems()
        {
            s_dictionary.Add("ActivateYourSubscription", "Activate your subscription");
            s_dictionary.Add("SignInWithAccountInformation", "Sign in with your account information.");
            s_dictionary.Add("Email", "Email");
            s_dictionary.Add("ForgotPassword", "Forgot password?");
            s_dictionary.Add("DontHaveAnAccount", "Don’t have an account?");
            s_dictionary.Add("SignIn", "Sign in");
            s_dictionary.Add("SignUp", "Sign up");
            // The key is the lowercase word or. Lookups go by exact key, so under case-sensitive
            // comparison a request for Or finds nothing.
            s_dictionary.Add("or", "or");
            s_dictionary.Add("ActivateWithLicenseKeyOrMBCode", "Activate with license key or MB code");
            s_dictionary.Add("LostLicenseKey", "Lost license key?");
            s_dictionary.Add("NeedHelpWithActivation", "Need help with activation?");
            // The combined key-or-code prompt and the license-key-only prompt are separate
            // entries. A form that accepts only license keys can use the narrower wording without
            // changing the other.
            s_dictionary.Add("InvalidLicenseKeyOrMBCode", "Please enter a valid license key or MB code");
            s_dictionary.Add("InvalidLicenseKey", "Please enter a valid license key");
            s_dictionary.Add("InvalidEmail", "Please enter a valid email");
            s_dictionary.Add("InvalidCode", "Please enter a valid code");
            s_dictionary.Add("LicenseKeyOrMBCodeDescription", "Enter your license key or the Draberia code generated from your other device.");
            s_dictionary.Add("LicenseKeyOrMBCode", "License key or MB code");
            s_dictionary.Add("HowDoIFindLicenseKey", "How do I find my license key?");
            s_dictionary.Add("WhatIsMBCode", "What is an MB code?");
            s_dictionary.Add("Activate", "Activate");
            // The digit count in this prompt is part of the text, not a placeholder. It does not
            // change with any length that input handling might check.
            s_dictionary.Add("Enter2FA", "Enter 6-digit 2FA code");
            s_dictionary.Add("VerifyYourIdentity", "Verify your identity");
            s_dictionary.Add("VerifyYourIdentityDescription", "We sent a verification code to your email, please enter the code below.");
            s_dictionary.Add("IssuesReceivingCode", "Having issues receiving this code?");
            s_dictionary.Add("VerifyEmail", "Verify email");
            s_dictionary.Add("SetUpYourAccount", "Set up your account");
            s_dictionary.Add("SetUpYourAccountDescription", "Once your account is set up you’ll be able to:");
            s_dictionary.Add("ActivateOrDeactivateDevices", "Activate or deactivate devices");
            s_dictionary.Add("GetEasierAccessToSupport", "Get easier access to support");
            s_dictionary.Add("UpdateYourPaymentInfo", "Update your payment information");
            s_dictionary.Add("NotSubscriptionOwnerSkipSetup", "Not the subscription owner? Skip setting up your account.");
            s_dictionary.Add("SetUpAccount", "Set up account");
            s_dictionary.Add("SentAccountSetupInstructions", "We’ve sent account set-up instructions to:");
            s_dictionary.Add("IfYouDontReceiveCheckSpam", "If you don’t receive it, check your spam folder.");
            s_dictionary.Add("NotReceivingEmail", "Not receiving this email?");
            s_dictionary.Add("ResendEmail", "Resend email");
            s_dictionary.Add("SkipSetUpAccount", "Skip setting up account");
            s_dictionary.Add("PleaseWaitVerifyInfo", "Please wait while we verify your information...");
            s_dictionary.Add("SubscriptionActivated", "Your subscription has been activated");
            s_dictionary.Add("SubscriptionActivatedDescription", "Your subscription is now active on this device, giving you access to even better protection. Continue to your Dashboard to see what's new.");
            s_dictionary.Add("ContinueToDashboard", "Continue to Dashboard");
            s_dictionary.Add("ContinueToPremiumTrial", "Continue to Premium trial");
            s_dictionary.Add("ContinueToFree", "Continue to Free");
            // Invalidlicensekey differs from InvalidLicenseKey only in letter case, yet holds
            // different text: a heading here, an input prompt there. Under a case-insensitive
            // comparer the two keys would collide, so the comparer used for s_dictionary decides
            // whether both can coexist.
            s_dictionary.Add("Invalidlicensekey", "Invalid license key");
            s_dictionary.Add("InvalidlicensekeyDesc", "This license key doesn’t match our records or has expired. Please purchase a new subscription and try again.");
            // The failure messages from here on are title keys, each followed by a key ending in
            // Desc. The subscription page uses Description and the protection help uses Descr
            // instead. Any code that builds a description key by appending a suffix to a title key
            // must use Desc for this group.
            s_dictionary.Add("InvalidMBCode", "Invalid MB code");
            s_dictionary.Add("InvalidMBCodeDesc", "This MB code does not match our records or has expired. Please generate a new code and try again.");
            s_dictionary.Add("DeviceLimitExceeded", "Device limit exceeded");
            s_dictionary.Add("DeviceLimitExceededDesc", "You’ve reached the device limit for your subscription. Purchase another license or add another subscription.");
            s_dictionary.Add("NetworkError", "Network error");
            s_dictionary.Add("NetworkErrorDesc", "Unable to contact license server. Check your network connection and try again.");
            s_dictionary.Add("UnknownError", "Unknown error");
            s_dictionary.Add("UnknownErrorDesc", "An unknown error occurred. Please try again. If the problem persists, contact product support.");
            s_dictionary.Add("SubscriptionActivationFailed", "We couldn't activate your subscription");
            s_dictionary.Add("SubscriptionActivationFailedDesc", "Your subscription is still valid, but something went wrong when we tried to activate it. Please try again, or continue without it for now.");
            s_dictionary.Add("TrialActivationFailed", "We couldn't activate your trial");
            s_dictionary.Add("TrialActivationFailedDesc", "Something went wrong when we tried to activate your trial. You can continue using Draberia without it for now.");
            s_dictionary.Add("TrialActivationFailedTryAgainDesc", "Something went wrong when we tried to activate your trial. Please try again, or continue without it for now.");
            s_dictionary.Add("SignInFailed", "Sign in failed");
            s_dictionary.Add("SignInFailedDesc", "Verify your email and password are correct and try again.");
            s_dictionary.Add("AccountLocked", "Account locked");
            s_dictionary.Add("AccountLockedDesc", "You have reached the maximum number of sign in attempts. To unlock your account, contact support.");
            s_dictionary.Add("NoSubscriptionFound", "No subscription found");
            s_dictionary.Add("NoSubscriptionFoundDesc", "There isn’t a subscription registered to your account. You can purchase a Draberia subscription or register a license key to your account.");
            s_dictionary.Add("InvalidVerificationCode", "Invalid verification code");
            s_dictionary.Add("InvalidVerificationCodeDesc", "Go back to log in again, and enter a valid verification code.");
            // The same welcome line is also stored as two pieces. WelcomeToYour plus a space plus
            // Free14DayPremiumTrial gives exactly this text, so editing one form without the other
            // makes them drift apart.
            s_dictionary.Add("WelcomeToYourFree14DayPremiumTrial", "Welcome to your free 14-day Premium trial");
            s_dictionary.Add("WelcomeToYour", "Welcome to your");
            s_dictionary.Add("Free14DayPremiumTrial", "free 14-day Premium trial");
            // Same fragment as Free14DayPremiumTrial without the word Premium. Like it, it starts
            // in lowercase, so it reads as the tail of a sentence.
            s_dictionary.Add("Free14DayTrial", "free 14-day trial");
            s_dictionary.Add("PremiumFeatures", "Premium features");
            s_dictionary.Add("YourTrialIncludes", "Your trial includes");
            s_dictionary.Add("ProtectsAgainstNewThreats", "Protects against new threats 24/7");
            s_dictionary.Add("BlocksMaliciousWebsites", "Blocks fake and malicious websites");
            s_dictionary.Add("RemoveExistingInfections", "Removes existing infections");
            s_dictionary.Add("RunsScansAutomatically", "Runs scans automatically");
            s_dictionary.Add("EmailOptional", "Email (optional)");
            s_dictionary.Add("EnterEmailAddress", "Enter email address");
            // The consent wording for the optional email field is a single entry. Any change to
            // what users agree to is made in full here.
            s_dictionary.Add("ByProvidingEmail", "By providing your email, you agree to receive product and marketing emails. This will also change your existing communication preferences.");
            s_dictionary.Add("StartTrial", "Start trial");
            s_dictionary.Add("StartFreeTrial", "Start free trial");
            s_dictionary.Add("Finish", "Finish");
            s_dictionary.Add("BuyNow", "Buy now");
            s_dictionary.Add("MaybeLater", "Maybe later");
            s_dictionary.Add("DraberiaPremium", "Draberia Premium");
            s_dictionary.Add("DraberiaTeams", "Draberia Teams");
            s_dictionary.Add("Getstarted", "Get started");
            s_dictionary.Add("StopInfectionsBeforeTheyHappen", "Stops infections before they happen");
            s_dictionary.Add("BlocksSuspiciousApps", "Blocks apps from suspicious developers");
            s_dictionary.Add("StopsAdware", "Stops adware that annoys you");
            s_dictionary.Add("HearLatestCybersecurity", "Hear the latest in cybersecurity");
            s_dictionary.Add("AddEmailToMailingList", "Add your email to our mailing list to get cybersecurity news, safety tips, and exclusive offers.");
            s_dictionary.Add("SubscriptionExpired", "Subscription expired");
            s_dictionary.Add("SubscriptionExpiredTitle", "Oh no! Your subscription has expired");
            s_dictionary.Add("SubscriptionExpiredDesc", "Let’s keep your data and devices safe by renewing your subscription.");
            // The step numbers live in the keys, not in the text. The order in which the two steps
            // appear depends on the order in which the keys are requested.
            s_dictionary.Add("SubscriptionExpiredStep1Desc", "Simply log in to My Account to purchase a new subscription. No account? No problem! It's quick and easy to create one.");
            s_dictionary.Add("SubscriptionExpiredStep2Desc", "Once you've purchased a new subscription, simply activate it and keep protecting all your data and devices.");
            s_dictionary.Add("PurchaseNewSubscription", "Purchase new subscription");
            s_dictionary.Add("LogInOrCreateAccount", "Log in or create account");
            s_dictionary.Add("AlreadyPurchasedActivateNow", "Already purchased? Activate now");
            s_dictionary.Add("Renew", "Renew");
            s_dictionary.Add("TrialExpiredHeader", "Trial expired");
            s_dictionary.Add("ActivateYourDraberiaSubscription", "Activate your Draberia subscription");
            s_dictionary.Add("StartUsingYourAdvancedProtection", "Start using your advanced protection!");
            s_dictionary.Add("WelcomeToDraberiaProtection", "Welcome to Draberia protection!");
            s_dictionary.Add("WelcomeToDraberia", "Welcome to Draberia");
            // This text and the next two contain the composite-format placeholder {0}. Filled with
            // string.Format, YourXSubscriptionIsActivatedMoreSeatsDesc with 3 gives You can
            // protect up to 3 more devices with your subscription. Shown without formatting, the
            // braces appear as written. A literal brace added to such a text must be doubled to
            // pass through string.Format.
            s_dictionary.Add("YourXSubscriptionIsActivated", "Your {0} subscription is activated!");
            s_dictionary.Add("YourXSubscriptionIsActivatedMoreSeats", "Your {0} subscription is active and ready.");
            s_dictionary.Add("YourXSubscriptionIsActivatedMoreSeatsDesc", "You can protect up to {0} more devices with your subscription.");
        }

        /// <summary>
        /// Adds the text for the MB code flow. It covers choosing the target operating system, the
        /// per-platform download instructions, copying the link or code, and the code's generation,
        /// expiry and error states.
        /// </summary>
        private static void AddMBCodeItems()
        {
            s_dictionary.Add("SelectOperatingSystem", "Select Operating System");
            s_dictionary.Add("SelectOperatingSystemDesc", "Select the operating system of the device you want to activate.");
            s_dictionary.Add("DownloadDraberia", "Download Draberia");
            // The \" escapes put ASCII double quotes into the text around the search term.
            s_dictionary.Add("DownloadDraberiaAndroidDesc", "Open the Google Play Store and search \"Draberia\".");
            s_dictionary.Add("DownloadDraberiaIOSDesc", "Open the Apple App Store and search \"Draberia\".");
            s_dictionary.Add("DownloadDraberiaMacDesc", "Copy the link below into your browser, and download Draberia on your Mac device:");
            s_dictionary.Add("DownloadDraberiaWindowsDesc", "Open the link below in your web browser, and download Draberia on your Windows device:");
            s_dictionary.Add("ScanQRCodeAndroid", "Scan the QR code with your Android device, and download Draberia.");
            s_dictionary.Add("ScanQRCodeIOS", "Scan the QR code with your iOS device, and download Draberia.");
            s_dictionary.Add("CopyLink", "Copy link");
            // The button name is quoted here in plain words with different capitalisation from
            // ActivateWithLicenseKeyOrMBCode. Renaming that button does not update this
            // instruction.
            s_dictionary.Add("ActivateMBCodeDesc", "On the activation screen tap Activate with License key or MB code and enter the code below:");
            s_dictionary.Add("GeneratingCode", "Generating code");
            s_dictionary.Add("GenerateNewCode", "Generate new code");
            s_dictionary.Add("CopyCode", "Copy code");
            s_dictionary.Add("CodeExpired", "Code expired");
            // This entry uses typographic quotation marks written directly into the literal,
            // unlike the escaped ASCII quotes in the download instructions. Searches for the
            // quoted button text must use the matching characters.
            s_dictionary.Add("EachCodeCanBeUsedOnce", "Each code can only be used once. If activating multiple devices, click “Generate new code” for each device.");
            s_dictionary.Add("MBCodeError", "MB Code error");
            s_dictionary.Add("MBCodeGenerateError", "Sorry, something went wrong. Please try again.");
        }

        /// <summary>
        /// Adds the scan reminder prompt and its snooze choices. The one-hour and one-day durations
        /// exist here only as text, and nothing in these entries ties them to a time value.
        /// </summary>
        private static void AddScanReminderItems()
        {
            s_dictionary.Add("RemindMeIn", "Remind me in");
            s_dictionary.Add("OneHour", "1 hour");
            s_dictionary.Add("OneDay", "1 day");
            s_dictionary.Add("SkipThisScan", "Skip this scan");
            s_dictionary.Add("ScanReminderDescr", "Periodic scans are recommended to keep your device secure. Would you like to open Draberia to run a scan now?");
        }

        /// <summary>
        /// Adds the real-time protection help and status captions. The help is question and answer
        /// pairs whose answer key ends in Descr, a third suffix style next to Description and Desc.
        /// The entries from ProtectionSettings onward are single captions with no paired
        /// description.
        /// </summary>
        private static void AddRealTimeProtectionItems()
        {
            s_dictionary.Add("WhatIsRTP", "What is Real Time Protection?");
            s_dictionary.Add("WhatIsRTPDescr", "Real-time protection contains multiple protection layers which actively stop threats. It can block malware, exploits, ransomware, or malicious websites.");
            s_dictionary.Add("WhatIsWeb", "What is Web Protection and how does it work?");
            s_dictionary.Add("WhatIsWebDescr", "Web protection secures your devices against web threats and helps you regulate unwanted content. This layer protects you from online scams, phishing sites, and sites containing ransomware.");
            s_dictionary.Add("WhatIsMalware", "What is Malware & PUP and how does Malware Protection work?");
            // The answer text uses typographic quotation marks around the term it defines. The
            // same character rule applies as for the curly apostrophes.
            s_dictionary.Add("WhatIsMalwareDescr", "Malware, or “malicious software”, is a file or code, typically delivered over a network, that infects, explores, steals or conducts virtually any behavior an attacker wants. This layer blocks malware, viruses, adware, potentially unwanted programs (PUPs), and other threats.");
            s_dictionary.Add("WhatIsRansomware", "What is Ransomware and how does Ransomware Protection work?");
            s_dictionary.Add("WhatIsRansomwareDescr", "Ransom malware, or ransomware, is a type of malware that prevents users from accessing their system or personal files and demands ransom payment in order to regain access. This layer is designed to thwart advanced malware attacks such as ransomware.");
            s_dictionary.Add("WhatIsExploit", "What is an Exploit and how does Exploit Protection work?");
            s_dictionary.Add("WhatIsExploitDescr", "A computer exploit is a type of malware that takes advantage of bugs or vulnerabilities, which are used to gain illicit access to a system. This protection layer can proactively recognize and block malicious software.");
            s_dictionary.Add("ProtectionSettings", "Protection settings");
            // The headline and the four layer captions that follow are one entry each and are not
            // paired with the longer Descr answers above.
            s_dictionary.Add("PartiallyInactive", "Partially Inactive");
            s_dictionary.Add("KeepYourDeviceProtected247", "Keep your device protected 24/7");
            s_dictionary.Add("RealTimeProtectionStatus", "Real-Time Protection Status");
            s_dictionary.Add("SecureYourDeviceAgainstWebThreats", "Secure your device against web threats");
            s_dictionary.Add("BlocksAdvancedMalwareAttacks", "Blocks advanced malware attacks");
            s_dictionary.Add("BlocksMalwareAndUnwantedPrograms", "Blocks malware and unwanted programs");
            s_dictionary.Add("IdentifyAndBlockMaliciousSoftware", "Identify and block malicious software");
        }

        /// <summary>
        /// Adds the onboarding tour text. It has a welcome screen, then steps in the order Scan,
        /// RTP, TA, VPN and subscription, each as a Title and Desc pair sharing a prefix, then the
        /// option to take the tour later and the closing labels. The keys ManageYourSubscription
        /// and ManageYourSubscriptionDesc break the Title suffix pattern used by the other steps.
        /// </summary>
        private static void AddOnboardingTutorialItems()
        {
            s_dictionary.Add("WelcomeToNewDashboard", "Welcome to your new Draberia dashboard");
            s_dictionary.Add("WelcomeToNewDashboardDesc", "We’ve made things simpler, faster, and easier to navigate. Here’s a quick tour.");
            s_dictionary.Add("LetsGo", "Let’s go");
            s_dictionary.Add("StartTour", "Start tour");
            s_dictionary.Add("SkipTour", "Skip tour");
            s_dictionary.Add("NextStep", "Next step");
            s_dictionary.Add("ScanTutorialTitle", "Start with a scan");
            s_dictionary.Add("ScanTutorialDesc", "Start your first scan to check for malware and other threats. It’s the fastest way to secure your device.");
            s_dictionary.Add("RTPTutorialTitle", "Enjoy Real-Time Protection");
            s_dictionary.Add("RTPTutorialDesc", "Works behind the scenes, 24/7. It blocks malware, scams, and other threats before they strike.");
            s_dictionary.Add("TATutorialTitle", "Meet your Trusted Advisor");
            s_dictionary.Add("TATutorialDesc", "Get a quick snapshot of your security status. See your protection score and follow tips to improve it.");
            s_dictionary.Add("VPNTutorialTitle", "Turn on VPN");
            // The statement about which plan includes VPN is fixed text inside the tour step. A
            // change to that offer has to be made in this string.
            s_dictionary.Add("VPNTutorialDesc", "Create a private, secure connection on any network. Toggle your VPN on or off, choose your location, and stay protected online. VPN is available for Plus users.");
            s_dictionary.Add("ManageYourSubscription", "Manage your subscription");
            s_dictionary.Add("ManageYourSubscriptionDesc", "Check your plan, activate or upgrade, and make changes anytime under My Subscription.");
            s_dictionary.Add("TakeTourLater", "Take the tour later");
            // The (?) in this text contains no braces, so it passes through composite formatting
            // unchanged.
            s_dictionary.Add("TakeTourLaterDesc", "If you’d like to take the tour later, you can go click on the Help (?) icon and start the tour.");
            s_dictionary.Add("GoToDashboard", "Go to dashboard");
            s_dictionary.Add("AllSet", "All set!");
            s_dictionary.Add("ViewTutorial", "View tutorial");
        }

        /// <summary>
        /// Adds the upsell and purchase text. It covers feature-locked hints, trial activation
        /// notices, device-limit prompts, a rootkit-scan notice, in-browser purchase confirmation,
        /// and the generic upgrade prompts. It uses Title and Description suffixes for its paired
        /// headings and bodies.
        /// </summary>
        private static void AddUpsellItems()
        {
            s_dictionary.Add("TeamsFeatureOnlyLearnMore", "Available in the upgraded version only.");
            s_dictionary.Add("PremiumFeatureOnlyLearnMore", "Premium feature only. Click to learn more.");
            s_dictionary.Add("PremiumPlusFeatureOnlyLearnMore", "Premium Plus feature only. Click to learn more.");
            s_dictionary.Add("TryPremium", "Try Premium");
            s_dictionary.Add("TryPremiumPlus", "Try Premium Plus");
            s_dictionary.Add("UpsellPremiumTitle", "You discovered a Premium feature");
            s_dictionary.Add("UpsellPremiumPlusTitle", "You discovered a Premium Plus feature");
            s_dictionary.Add("UpsellTeamsTitle", "This feature is available in Draberia for Teams full version");
            // UpsellPremiumDescription and UpsellPremiumPlusDescription each state their trial
            // length as fixed text, 14 and 30 days respectively. A change to either offer means
            // editing the matching string, since no placeholder carries the number.
            s_dictionary.Add("UpsellPremiumDescription", "Upgrade to unlock every advanced security feature Draberia Premium provides to protect your device. Try it for free for 14 days. No credit card required.");
            s_dictionary.Add("UpsellPremiumPlusDescription", "Upgrading to Draberia Premium Plus will enable every security feature Premium includes, plus VPN to protect your privacy. You will only be charged when you decide to buy. Try free for 30 days.");
            s_dictionary.Add("TrialActivatedTitle", "Your trial is now active");
            s_dictionary.Add("TeamsTrialActivatedTitle", "Nice work! You’ve just activated your Draberia for Teams trial");
            // A single U+2028 separator splits this text into two lines with no empty line between
            // them.
            s_dictionary.Add("TrialActivatedDescription", "You’re protected for 14 days with Draberia Premium Security.\u2028Protection will pause when the trial ends unless you upgrade.");
            s_dictionary.Add("TeamsTrialActivatedDescription", "For the next 14 days you'll be enjoying all the benefits of Draberia for Teams. So go forth and surf, click, watch or play online with your newly leveled-up security.");
            s_dictionary.Add("ManageOrAddDevicesTitle", "Device limit reached on your subscription");
            s_dictionary.Add("ManageOrAddDevicesDescription", "Buy more devices to protect your entire family, or remove the devices you don't use any more.");
            s_dictionary.Add("ManageDevices", "Manage devices");
            s_dictionary.Add("RecentlyPurchasedOrActivatedDevices", "Recently purchased or activated more devices? Refresh device number.");
            s_dictionary.Add("UpsellBuyPremiumDescription", "Get all the advanced security features Draberia Premium has to offer.");
            s_dictionary.Add("UpsellBuyTeamsDescription", "Get all the advanced security features Draberia for Teams has to offer.");
            s_dictionary.Add("GotIt", "Got it");
            // The rootkit notice body is split across the numbered keys Body1 and Body2 instead of
            // using U+2028 inside one string. A caller shows the two paragraphs by requesting both
            // keys.
            s_dictionary.Add("RootkitScanDisabledDialogHeader", "An update to rootkit scanning");
            s_dictionary.Add("RootkitScanDisabledDialogBody1", "Rootkits are very rare today and scanning for them adds significant time to every scan with little benefit.");
            s_dictionary.Add("RootkitScanDisabledDialogBody2", "To keep scheduled scans fast and reliable, rootkit scanning is now only available via Custom Scan where you can still run it anytime.");
            s_dictionary.Add("RootkitScanDisabledDialogLearnMore", "Learn more");
            s_dictionary.Add("LevelUpWithPremiumPlus", "Level-up your protection with Draberia Premium Plus. You'll get everything Premium has to offer, plus our world-class VPN to protect your online privacy.");
            s_dictionary.Add("LogInToMyAccountToUpgrade", "Simply log in to My Account to upgrade your subscription.");
            s_dictionary.Add("LogInToUpgrade", "Log in to upgrade");
            s_dictionary.Add("PurchaseInBrowserTitle", "Purchase in your browser");
            // The purchase flow text tells the user to confirm once payment is finished.
            // IHaveCompletedThePurchase is the label for that confirmation.
            s_dictionary.Add("PurchaseInBrowserDescription", "We’ve opened your web browser to purchase subscription. When you’ve completed, confirm here to activate your new subscription.");
            s_dictionary.Add("IHaveCompletedThePurchase", "I have completed the purchase");
            s_dictionary.Add("UpsellTeamsTrialAvailableDescription", "Upgrade to unlock every advanced security feature Draberia for Teams provides to protect your device. Try it for free for 14 days. No credit card required.");
            s_dictionary.Add("TryItNow", "Try it now");
            s_dictionary.Add("PlusTrialUpsellDescription", "Take our VPN for a spin with a 14-day free trial of Premium Security and Privacy VPN.");
            s_dictionary.Add("RTPProtectionDialogTitle", "Scanning is just the start. Secure your device with Real-Time Protection");
            s_dictionary.Add("RTPProtectionDialogDesc", "Get complete Draberia protection and stay ahead of cyber threats - worry-free.");
            s_dictionary.Add("PremiumVersion", "Premium version");
            s_dictionary.Add("FreeVersion", "Free version");
            s_dictionary.Add("SeamlessSecurityForAllYourDevices", "Seamless security for all your devices");
            s_dictionary.Add("ProtectMoreOfWhatsYours", "Protect more of what’s yours");
            s_dictionary.Add("BuyMoreDevicesDescription", "You can secure your laptop, phone, and tablet with one subscription. Add more devices anytime and manage them effortlessly in one place.");
            s_dictionary.Add("BuyMoreDevices", "Buy more devices");
            s_dictionary.Add("GetPremiumProtection", "Get Premium Protection for total peace of mind");
            s_dictionary.Add("KeepYourDigitalLifeSafe", "Keep your digital life safe with advanced, proactive, 24/7 protection.");
            // UpsellUpgradeFeatures ends with a colon. UpsellUpgradeNoFeatures is a full sentence.
            // The feature lines after them are single entries with no trailing punctuation.
            s_dictionary.Add("UpsellUpgrade", "Get more protection");
            s_dictionary.Add("UpsellUpgradeNoFeatures", "See extra protection Draberia has to offer.");
            s_dictionary.Add("UpsellUpgradeFeatures", "Add more premium features:");
            s_dictionary.Add("UpsellGeneric", "Protect what matters most");
            s_dictionary.Add("UpsellGenericDetails", "Keep your money, identity, and online activity safe, on any device you use.");
            s_dictionary.Add("UpsellVPNFeature", "Keep your online activity private with VPN");
            s_dictionary.Add("UpsellIdentityProtectionFeature", "Advanced identity and accounts protection");
            s_dictionary.Add("UpsellProtectionAlmostOver", "Your protection is almost over");
        }

        /// <summary>
        /// Adds the detection overview labels. These are the statistic categories, device and
        /// global totals, the browser extension prompt, the blocked-item captions, and the
        /// real-time protection trial banner.
        /// </summary>
        private static void AddDetectionsOverviewItems()
        {
            s_dictionary.Add("DetectionOverview", "Detection overview");
            s_dictionary.Add("AllBlocksAndDetections", "All blocks and detections");
            s_dictionary.Add("ShowStatisticsForTheLast", "Show statistics for the last");
            s_dictionary.Add("SecurityOverview", "Security overview");
            s_dictionary.Add("MaliciousSites", "Malicious sites");
            s_dictionary.Add("Exploits", "Exploits");
            // The key is MalwareAndPup, while the text uses a slash and capitals. Searches for the
            // displayed wording will not find the key name.
            s_dictionary.Add("MalwareAndPup", "Malware / PUP");
            s_dictionary.Add("Scam", "Scam");
            s_dictionary.Add("AdsAndTrackers", "Ads & Trackers");
            s_dictionary.Add("FreeInstall", "Free install");
            s_dictionary.Add("TotalProtection", "Total Protection");
            s_dictionary.Add("Total", "Total");
            s_dictionary.Add("YourDevice", "Your device");
            s_dictionary.Add("Global", "Global");
            s_dictionary.Add("InstallBrowserGuard", "Install Browser Guard");
            s_dictionary.Add("FreeOfThreats", "Free of threats");
            s_dictionary.Add("CongratulationsAmazingJob", "Congratulations, you're doing an amazing job!");
            s_dictionary.Add("InstallBrowserGuardDescription", "Filters out annoying ads and scams while blocking trackers that spy on you. Download free for Chrome, Edge, Firefox, and Safari browsers.");
            s_dictionary.Add("AllDetectionsLast30Days", "All detections last 30 days");
            // The key contains a slash. Keys are not limited to identifier-like names, so code
            // that splits or validates keys must allow this character.
            s_dictionary.Add("N/A", "N/A");
            s_dictionary.Add("MaliciousSitesBlocked", "Malicious sites blocked");
            s_dictionary.Add("PUPsBlocked", "PUPs blocked");
            s_dictionary.Add("PUMsBlocked", "PUMs blocked");
            s_dictionary.Add("ExploitsBlocked", "Exploits blocked");
            // The singular banner has no placeholder, so a one-day count needs the Single key. The
            // Multiple key takes the count through {0). For example, formatting with 5 gives
            // Real-Time Protection is active for 5 more days. With 1 it would read 1 more days,
            // which is why the singular key exists.
            s_dictionary.Add("RtpTrialBannerHeaderSingle", "Real-Time Protection is active for 1 more day");
            s_dictionary.Add("RtpTrialBannerHeaderMultiple", "Real-Time Protection is active for {0} more days");
            s_dictionary.Add("RtpTrialBannerDescription", "Always-on protection that blocks malware, ransomware, exploits, and unsafe websites as they appear.");
        }
    }
}
