/*
 * Supplies UI strings for one active language at a time, from a static dictionary that starts as
 * built-in English defaults and is then overlaid with a matching .ini resource embedded in the
 * assembly. Setting LanguageCode resolves the request against the supported list, rebuilds the
 * dictionary, sets the current thread's culture and raises LanguageCodeChanged so listeners can
 * refresh. GetValue builds the dictionary on first use if no language was ever set, then decodes
 * and normalizes the stored text before returning it. GetAvailableTranslationFiles and
 * GetLanguageName let callers list the embedded .ini resources and read each one's display name
 * without making it the active language.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;

namespace qualavan.Services
{
    public class TranslationService
    {
        /// <summary>
        /// Current string table, null until the first LanguageCode set or GetValue call; each
        /// rebuild assigns a new instance, so a reference taken earlier through Dictionary keeps
        /// the old contents.
        /// </summary>
        private static Dictionary<string, string>       s_dictionary;
        /// <summary>
        /// Full culture codes a request can resolve to; order matters, because LanguageCode takes
        /// the first entry containing the request, so "pt" resolves to pt-BR rather than pt-PT.
        /// </summary>
        private static readonly ICollection<string>     s_supportedLanguages = new System.Collections.ObjectModel.Collection<string>() { "de-DE", "en-US", "es-ES", "fr-FR", "it-IT", "nl-NL", "pl-PL", "pt-BR", "pt-PT", "ru-RU" };
        /// <summary>
        /// Verbatim string, so this is the two characters backslash and n, not a newline; it is
        /// public and mutable, so changing it affects every later GetValue call.
        /// </summary>
        public static  string                           LinebreakMarker      = @"\n";
        /// <summary>
        /// Starts as en-US, for which no .ini resource is read and only the built-in English
        /// strings apply.
        /// </summary>
        private static string                           s_languageCode       = "en-US";

        /// <summary>
        /// Raised with a null sender, after the dictionary and thread culture are updated, and only
        /// when a set resolves to a supported code.
        /// </summary>
        public static event EventHandler? LanguageCodeChanged;

        public static string LanguageCode
        {
            get { return s_languageCode;  }
            set
            {
                // Substring match ignoring case: "fr" or "FR" gives fr-FR, "US" gives en-US, and
                // "en-GB" matches nothing.
                var newLanguageCode = s_supportedLanguages.FirstOrDefault(x => x.Contains(value, StringComparison.InvariantCultureIgnoreCase));
                // An unmatched request leaves language, dictionary and culture unchanged and
                // raises no event; setting the same supported code again still rebuilds and raises
                // the event.
                if (!string.IsNullOrWhiteSpace(newLanguageCode))
                {
                    // Assigned before the rebuild because InitializeStringDictionary reads
                    // s_languageCode to choose the resource.
                    s_languageCode = newLanguageCode;
                    InitializeStringDictionary();
                    // Only the calling thread's CurrentCulture changes; its CurrentUICulture and
                    // all other threads keep theirs.
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(newLanguageCode);
                    LanguageCodeChanged?.Invoke(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Returns null for a blank key, a placeholder string (after logging) for a key with no
        /// default entry, and otherwise the normalized text.
        /// </summary>
        public static string? GetValue(string key)
        {
            if (string.IsNullOrWhiteSpace(key) || string.IsNullOrWhiteSpace(s_languageCode))
                return null;
            // Lazy first load for callers that read strings without ever setting LanguageCode,
            // which yields the en-US defaults.
            if (s_dictionary == null)
                InitializeStringDictionary();
            // Only keys created by AddDefaultItems can exist, because translation files override
            // existing keys but never add new ones.
            if (!s_dictionary!.ContainsKey(key))
            {
                Utilities.Log("Translation not found for key '" + key + "'");
                return "STRING-NOT-ADDED";
            }
            // Decodes HTML entities, strips double quotes from both ends, then swaps the marker:
            // U+2028 line separator in en-US, a space elsewhere. Example: for stored text A\nB
            // wrapped in quotes, en-US returns A, U+2028, B, while fr-FR returns "A B".
            return HttpUtility.HtmlDecode(s_dictionary[key]).Trim(new char [] { '\"' }).Replace(LinebreakMarker, s_languageCode == "en-US" ? "\u2028" : " ");
        }

        /// <summary>
        /// Exposes the live table without copying; null before the first initialization.
        /// </summary>
        public static Dictionary<string, string> Dictionary
        {
            get { return s_dictionary; }
        }

        public static ICollection<string> SupportedLanguages
        {
            get { return s_supportedLanguages; }
        }

        /// <summary>
        /// Rebuilds from scratch on each call, so keys overridden by a previous language revert to
        /// English before the new file is applied.
        /// </summary>
        private static void InitializeStringDictionary()
        {
            AddDefaultItems();

            // en-US needs no overlay, because the defaults already are the English text.
            if (s_languageCode != "en-US")
            {
                var translationFile = GetResourceTranslationFile(s_languageCode);
                // With no matching resource the language code still switches, but every string
                // stays English.
                if (translationFile != null)
                {
                    using var reader = new StringReader(translationFile);
                    string? line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (!string.IsNullOrWhiteSpace(line))
                        {
                            // Skips INI comment lines (';') and section headers ('['), judged by
                            // the first raw character of the line.
                            if (line[0] != ';' && line[0] != '[')
                            {
                                // Exactly one '=' is needed: "Close=Fermer" yields key Close and
                                // value Fermer, while a value that itself contains '=' splits into
                                // three parts and the line is ignored.
                                var keyValue = line.Split('=');
                                if (keyValue.Length == 2)
                                {
                                    var key   = keyValue[0].Trim();
                                    var value = keyValue[1].Trim();
                                    // Unknown keys are dropped and an empty value keeps the
                                    // English default, so the key set never grows beyond
                                    // AddDefaultItems.
                                    if (s_dictionary.ContainsKey(key) && value.Length > 0)
                                        s_dictionary[key] = value;
                                }
                            }
                        }
                    }
                }
            }
        }

        private static string? GetResourceTranslationFile(string languageCode)
        {
            var assembly   = Assembly.GetExecutingAssembly();
            // Takes the first resource name ending in the code plus ".ini", ignoring case; a name
            // ending "fr-FR.ini" matches fr-FR, and the part of the name before that suffix is not
            // checked.
            var resourceName = assembly.GetManifestResourceNames().FirstOrDefault(str => str.EndsWith(languageCode + ".ini", StringComparison.OrdinalIgnoreCase));
            // Null means no overlay, so the caller keeps the English defaults.
            if (resourceName == null)
                return null;
            using Stream? stream = assembly.GetManifestResourceStream(resourceName);
            if (stream == null)
                return null;
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }

        public static IEnumerable<string> GetAvailableTranslationFiles()
        {
            // Lists embedded .ini resource names; this suffix check uses the default comparison,
            // which is case-sensitive, unlike the lookup in GetResourceTranslationFile.
            return Assembly.GetExecutingAssembly().GetManifestResourceNames().Where(str => str.EndsWith(".ini"));
        }

        /// <summary>
        /// Takes a full manifest resource name, such as one from GetAvailableTranslationFiles, and
        /// returns its Language.Name value, or an empty string when that entry is missing or
        /// malformed or the resource does not exist.
        /// </summary>
        public static string? GetLanguageName(string resourceName)
        {
            using var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            // A missing resource yields a null stream; Stream.Null makes the reader return no
            // lines, so the method falls through to an empty string.
            using var reader = new StreamReader(stream ?? Stream.Null);
            byte      lines  = 0;
            string?   line;
            // The counter is tested after each read, so at most six lines are examined:
            // Language.Name must appear within the first six lines, blank lines included.
            while ((line = reader.ReadLine()) != null && lines <= 5)
            {
                lines++;
                // Matches only lines that begin exactly with "Language.Name=", with no leading
                // spaces before the key.
                if (!string.IsNullOrWhiteSpace(line) && line[0] != '/' && line.StartsWith("Language.Name="))
                {
                    var splitted = line.Split('=');
                    if (splitted.Length != 2)
                        return string.Empty;
                    return splitted[1].Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a new dictionary of English defaults; this key set is the whole vocabulary, since
        /// InitializeStringDictionary only overrides existing keys, and Add throws on a repeated
        /// key, so each key must stay unique.
        /// </summary>
        private static void AddDefaultItems()
        {
            s_dictionary = new Dictionary<string, string>();
            s_dictionary.Add("Language.Name", "English");
            s_dictionary.Add("Close", "Close");
            s_dictionary.Add("Back", "Back");
            s_dictionary.Add("Next", "Next");
            s_dictionary.Add("Cancel", "Cancel");
            s_dictionary.Add("UninstallDraberia", "Uninstall Draberia");
            s_dictionary.Add("ContinueUninstalling", "Continue uninstalling");
            s_dictionary.Add("KeepDraberia", "Keep Draberia");
            s_dictionary.Add("ContinueWithFreeVersion", "Continue with free version");
            s_dictionary.Add("MainWindow_Lozenge", "Uninstaller");
            s_dictionary.Add("Start_Title", "Could you tell us why you're leaving?");
            s_dictionary.Add("Start_Body", "With your feedback we can make Draberia better for everyone.");
            s_dictionary.Add("Start_Option_TooManyNotifications", "Too many notifications or pop-ups");
            s_dictionary.Add("Start_Option_TooExpensive", "Draberia is too expensive");
            s_dictionary.Add("Start_Option_DoesntWorkProperly", "It's slowing down my device or not working properly");
            s_dictionary.Add("Start_Option_GotWhatINeeded", "I got what I needed");
            s_dictionary.Add("Start_Option_Other", "Other (please specify)");
            s_dictionary.Add("Start_SkipThisStep", "Skip this step");
            s_dictionary.Add("TooManyNotifications_Heading", "Too many notifications?");
            s_dictionary.Add("TooManyNotifications_Body1", "Thanks for letting us know. You're in control, if notifications feel like too much, you can easily reduce or turn them off.");
            s_dictionary.Add("TooManyNotifications_Body2", "Want to adjust your notification settings now?");
            s_dictionary.Add("TooManyNotifications_PrimaryAction", "Silence notifications");
            s_dictionary.Add("TooExpensive_Heading", "Too expensive?");
            s_dictionary.Add("TooExpensive_Body1", "We understand. Sometimes there's just no room in the budget.");
            s_dictionary.Add("TooExpensive_Body2TrialOrFree", "You can keep using our free version to scan for threats whenever you like. It doesn't include every feature, but it still helps protect what matters.");
            s_dictionary.Add("TooExpensive_Body2PaidAutoRenewal", "You can use our free version after your subscription expires. To do that turn off subscription auto-renewal.");
            s_dictionary.Add("TooExpensive_Body2PaidNoAutoRenewal", "You can keep using our free version after your subscription expires as it’s not set to auto renew.");
            s_dictionary.Add("TooExpensive_PrimaryActionPaidAutoRenewal", "Manage subscription");
            s_dictionary.Add("TooExpensive_PrimaryActionPaidNoAutoRenewal", "Keep Draberia");
            s_dictionary.Add("TooExpensiveDiscount_Body1", "Wait! There's still time to see everything Draberia can do for you.");
            s_dictionary.Add("TooExpensiveDiscount_Body2", "Enjoy an exclusive discount on Premium and get full protection for a fraction of the price.");
            s_dictionary.Add("TooExpensiveDiscount_PrimaryAction", "Claim discount");
            s_dictionary.Add("DoesntWorkProperly_Heading", "Having trouble with Draberia?");
            s_dictionary.Add("DoesntWorkProperly_Body1", "Sorry things aren't working as they should. Our support team can help fix issues, big or small, so you can get back to feeling protected. ");
            s_dictionary.Add("DoesntWorkProperly_Body2", "Want to reach out for help before you uninstall?");
            s_dictionary.Add("DoesntWorkProperly_PrimaryAction", "Contact support");
            s_dictionary.Add("ScamGuard_Heading", "Scam Guard");
            s_dictionary.Add("ScamGuard_Body", "Get real-time help spotting and avoiding scams. Protect yourself from suspicious texts, emails, and links.");
            s_dictionary.Add("DigitalFootprintScan_Heading", "Protect your personal info");
            s_dictionary.Add("DigitalFootprintScan_Body", "Scan your email with a Digital Footprint Scan to see if your info has been leaked online.");
            s_dictionary.Add("Speed_Heading", "Speed up your device");
            s_dictionary.Add("Speed_Body", "Get help checking startup apps and freeing up space.");
            s_dictionary.Add("WebProtection_Heading", "Web Protection");
            s_dictionary.Add("WebProtection_Body", "Block dangerous sites before they can steal your passwords or payment details.");
            s_dictionary.Add("RealTimeProtection_Heading", "Real-Time Protection");
            s_dictionary.Add("RealTimeProtection_Body", "Stop threats as soon as they appear—proactive defense against malware and other dangers.");
            s_dictionary.Add("ThreatScan_Heading", "Free threat scans and removal");
            s_dictionary.Add("ThreatScan_Body", "Check your device for threats anytime you want—no limits, no charge.");
            s_dictionary.Add("NoCommitment_Heading", "No commitment");
            s_dictionary.Add("NoCommitment_Body", "Keep using the free version as long as you like.");
            s_dictionary.Add("Notifications_Preamble", "We turn off all");
            s_dictionary.Add("Notifications_Body", "Notifications");
            s_dictionary.Add("FreeMonthlyScan_Preamble", "We run a");
            s_dictionary.Add("FreeMonthlyScan_Body", "Free monthly scan");
            s_dictionary.Add("AlwaysOnFeatures_Preamble", "We disable your trial and its");
            s_dictionary.Add("AlwaysOnFeatures_Body", "Always-on features");
            s_dictionary.Add("GotWhatINeededFree_Heading", "Glad we could help. Do you know you can keep it running quietly with silent protection?");
            s_dictionary.Add("GotWhatINeededFree_Body", "Draberia can stay out of your way, so you don't have to install again next time something feels off. Here's what happens:");
            s_dictionary.Add("GotWhatINeededFree_SecondaryAction", "Switch to silent protection");
            s_dictionary.Add("GotWhatINeededTrial_Heading", "Glad we could help. Do you know you can keep it running quietly with silent protection?");
            s_dictionary.Add("GotWhatINeededTrial_Body", "Draberia can stay out of your way, so you don't have to install again next time something feels off. Here's what happens:");
            s_dictionary.Add("GotWhatINeededTrial_SecondaryAction", "Switch to silent protection");
            s_dictionary.Add("GotWhatINeededPaid_Heading", "Glad we could help!");
            s_dictionary.Add("GotWhatINeededPaid_Body", "We're happy you got what you needed. Remember, regular scans help keep you safe. Draberia also offers more ways to protect you and your device:");
            s_dictionary.Add("GotWhatINeededPaid_SecondaryAction", "Discover more features");
            // {0} is a format item that GetValue returns unfilled; the 0Days and 1Day entries
            // cover the zero and singular wordings.
            s_dictionary.Add("OtherTrial_Heading", "You still have {0} days left in your free trial");
            s_dictionary.Add("OtherTrial_Heading_0Days", "You have no days left in your free trial");
            s_dictionary.Add("OtherTrial_Heading_1Day", "You still have 1 day left in your free trial");
            s_dictionary.Add("OtherTrial_Body", "There's still time to see everything Draberia can do for you. Here's what you get during your free trial:");
            s_dictionary.Add("OtherTrial_PrimaryAction", "Continue free trial");
            s_dictionary.Add("OtherPaid_Body1", "Are you sure you want to remove your protection from this computer?");
            s_dictionary.Add("OtherPaid_Body2", "Draberia is actively protecting your device from threats in the background. Uninstalling it will leave you without that coverage.");
            s_dictionary.Add("OtherFree_Heading", "We're sorry to see you go! But before you leave…");
            s_dictionary.Add("OtherFree_Body", "Draberia Free helps protect you every day. Here's what you get with your free product:");
            s_dictionary.Add("Feedback_Heading", "One last thing before you go");
            s_dictionary.Add("Feedback_Body", "Your feedback helps us improve Draberia for everyone. What worked well? What could be better? Tell us anything you want, we're listening.");
            s_dictionary.Add("Feedback_Placeholder", "Share your thoughts, suggestions, or frustrations…");
            s_dictionary.Add("Feedback_Heading_Other", "One last step. What's making you leave?");
            s_dictionary.Add("Feedback_Body_Other", "You told us your reason wasn't on the list. Knowing what it was is the most useful feedback you can give us. It goes straight to the team that builds Draberia.");
            s_dictionary.Add("Feedback_Placeholder_Other", "Tell us what made you decide to uninstall...");
            s_dictionary.Add("Feedback_PrimaryAction", "Submit and uninstall Draberia");
            s_dictionary.Add("LastRetention_Heading", "You're about to remove Draberia");
            s_dictionary.Add("LastRetention_Body1", "Be aware that once it's removed, your device won't be protected from:");
            s_dictionary.Add("LastRetention_Protection1", "Scams, phishing, and risky links");
            s_dictionary.Add("LastRetention_Protection2", "Unsafe downloads or files that could harm your device");
            s_dictionary.Add("LastRetention_Protection3", "Risky apps or programs you didn't mean to install");
            s_dictionary.Add("LastRetention_Body2", "To stay as safe as possible, be careful about what you click, download, and install. Stick to trusted sources, keep your system updated, and be cautious even with things that look familiar. You can always reinstall later if you need protection again.");
        }
    }
}
