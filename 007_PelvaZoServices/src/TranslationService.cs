/*
 * Loads localized strings from INI files embedded as assembly resources and serves them by key.
 * Setting LanguageCode picks a supported language, rebuilds the shared static dictionary, switches
 * the current thread's culture and then raises LanguageCodeChanged. GetValue builds the dictionary
 * on first use and cleans each value before returning it. For languages other than en-US, entries
 * from the matching resource replace values of keys already present. The remaining helpers list
 * the embedded .ini resources and read a language's display name from the top of one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;

namespace PelvaZo.Services
{
    public partial class TranslationService
    {
        public static bool WidenStrings = false;//widens the strings, mainly for testing languages with longer verbage

        /// <summary>
        /// Shared by every caller; null until the first build, which GetValue triggers lazily.
        /// </summary>
        private static Dictionary<string, string> s_dictionary = null;
        private const char NON_BREAKING_SPACE = '\u00A0';//test use for expanding text in widenString

        #region Our language Code
        public static string LanguageCode
        {
            get => s_languageCode;
            set
            {
                // Matches by substring ignoring case and takes the first supported entry
                // containing the value, so a short value like "de" can select a longer code
                // containing it; a value with no match leaves the language unchanged and raises no
                // event.
                string languageCodeToApply = s_supportedLanguages.FirstOrDefault(x => x.Contains(value, StringComparison.InvariantCultureIgnoreCase));
                if (!string.IsNullOrWhiteSpace(languageCodeToApply))
                {
                    s_languageCode = languageCodeToApply;
                    InitializeStringDictionary();//we need to update the translated strings
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(languageCodeToApply);
                    // Raised only after the dictionary and culture are updated, so handlers read
                    // the new strings.
                    LanguageCodeChanged?.Invoke(null, EventArgs.Empty);
                }
            }
        }

        public static event EventHandler? LanguageCodeChanged;
        #endregion

        #region Get Value

        public static string? GetValue(string key)
        {
            // Returns null rather than a marker when there is no key or no language selected yet.
            if (string.IsNullOrWhiteSpace(key) || string.IsNullOrWhiteSpace(s_languageCode))
            {
                return null;
            }

            if (s_dictionary == null)
            {
                InitializeStringDictionary();
            }

            if (!s_dictionary!.ContainsKey(key))
            {
                // A missing key yields this marker instead of null, so gaps stay visible in the
                // returned text.
                return @"STRING-NOT-ADDED";
            }

            // For example, a stored value "Save &amp; exit" wrapped in double quotes becomes Save
            // & exit: entities are decoded first, then quotes are trimmed from both ends.
            string returnValue = HttpUtility.HtmlDecode(s_dictionary[key]).Trim('\"');
            //replace our linebreak marker with the linebreak character
            returnValue = returnValue.Replace(LinebreakMarker, s_languageCode == @"en-US" ? '\u2028'.ToString() : ' '.ToString()); //keep newlines in English strings, because it's the string the English speakers usually work with (true linebreaks)
            //return the maybe-modified string (from the done-for-test-use-only expansion)
            return WidenStrings ? WidenString(returnValue) : returnValue;
        }
        #endregion
        public static Dictionary<string, string>? Dictionary
        {
            get { return s_dictionary; }
        }

        public static ICollection<string> SupportedLanguages => s_supportedLanguages;

        private static void InitializeStringDictionary()
        {
            AddDefaultItems(); 
            string? translationLanguage = s_languageCode!;
            // en-US keeps the default entries as they are; other languages overlay values from
            // their embedded file.
            if (translationLanguage != @"en-US")
            {
                var resourceTranslationFile = GetResourceTranslationFile(s_languageCode);
                if (resourceTranslationFile != null)
                {
                    using var reader = new StringReader(resourceTranslationFile);
                    string? line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (string.IsNullOrWhiteSpace(line))
                        {
                            continue;
                        }
                        // Strip comments
                        if (line[0] == ';' || line[0] == '[') //comments can look like this ;comment or [section]
                        {
                            continue;
                        }
                        // "Title = Hello" gives key "Title" and value "Hello"; a line like "a=b=c"
                        // splits into three parts and is skipped, so values cannot contain '='.
                        var split = line.Split('=');
                        if (split.Length != 2)
                        {
                            continue;
                        }
                        var key = split[0].Trim();
                        var value = split[1].Trim();


                        // Only keys already present are overwritten, and an empty value keeps the
                        // existing text; unknown keys in the file are ignored.
                        if (s_dictionary!.ContainsKey(key) && value.Length > 0)
                        {
                            s_dictionary[key] = value;
                        }
                    }
                }
            }
        }

        private static string? GetResourceTranslationFile(string? languageCode)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // If no resource name ends with the code plus ".ini", null is returned and the caller
            // keeps the defaults.
            var resourceName = assembly.GetManifestResourceNames().FirstOrDefault(str => str.EndsWith($"{languageCode}.ini", StringComparison.OrdinalIgnoreCase));
            if (resourceName == null)
            {
                return null;
            }
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        public static IEnumerable<string> GetAvailableTranslationFiles()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Unlike the lookup by language code, this suffix match is case-sensitive.
            return assembly.GetManifestResourceNames().Where(str => str.EndsWith(@".ini"));
        }

        public static string GetLanguageName(string resourceName)
        {
            var value = @""; //what we will return

            Assembly assembly = Assembly.GetExecutingAssembly();
            using StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(resourceName));

            //only the first few lines are read to find the Language Name. Reading the whole file is overkill. 
            byte availableReads = 0;
            string line;
            // The counter is checked after each read, so at most six lines are examined, blank and
            // comment lines included.
            while ((line = reader.ReadLine()) != null && availableReads <= 5)
            {
                availableReads++;
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }

                // Strip comments
                if (line[0] == '/') //comments start with a slash
                {
                    continue;
                }
                if (line.StartsWith(@"Language.Name="))
                {
                    var split = line.Split('=');//should be Language.Name=<LANGUAGENAME>
                    if (split.Length != 2)
                    {
                        // A name line containing another '=' splits into more than two parts and
                        // yields an empty name.
                        return string.Empty;
                    }
                    //final step: trim any whitespace
                    value = split[1].Trim();
                    break;
                }
            }
            return value;
        }

    }
}
