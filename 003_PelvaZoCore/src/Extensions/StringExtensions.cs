using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace PelvaZo.Core.Extensions
{
    /// <summary>
    /// String checks and conversions used by the interface; most validators return false rather
    /// than throw on bad input.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Key body alphabet: uppercase letters and all ten digits; the check characters use the
        /// narrower KeyCharacters set.
        /// </summary>
        private const string AllowedKeyCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890";
        /// <summary>
        /// Exactly 31 characters, so each base-31 digit 0..30 indexes into it.
        /// </summary>
        private const string KeyCharacters = "ABCDEFGHJKMNPQRSTUVWXYZ23456789";
        private const uint KeyBase = 31;

        /// <summary>
        /// Lowercase hex MD5 of the UTF-8 bytes, always 32 characters; throws on a null string.
        /// </summary>
        public static string MD5(this string s)
        {
            using var provider = System.Security.Cryptography.MD5.Create();
            StringBuilder builder = new StringBuilder();
            foreach (var b in provider.ComputeHash(Encoding.UTF8.GetBytes(s)))
            {
                builder.Append(b.ToString("x2").ToLower());
            }
            return builder.ToString();
        }

        /// <summary>
        /// Checks if a given string is a valid IP address and if it is valid with CIDR notation
        /// </summary>
        /// <param name="s">String to check</param>
        /// <param name="allowCIDR">Weather or not to allow CIDR notation in the string</param>
        /// <returns>True if String is a valid IP, False if String is not a valid IP, optionally weather the string is valid with CIDR notation</returns>
        public static bool IsValidIp(this string s, bool allowCIDR, bool allowIPv6 = false)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return false;
            }

            //IPv4
            if (IsValidIPv4(s, allowCIDR)) { return true; }

            //IPv6
            //allowCIDR does not apply to IPv6
            if (allowIPv6 && IsValidIPv6(s)) { return true; }

            return false;
        }

        /// <summary>
        /// Check if given string is a valid PORT number from 1 to 65535.
        /// </summary>
        /// <param name="port">Port string to check</param>
        /// <returns>True if String is a valid PORT, false if String is not a valid PORT.</returns>
        public static bool IsValidPort(this string port)
        {
            // both bounds are inclusive
            return int.TryParse(port, out int portInt) &&
                   portInt >= 1 &&
                   portInt <= IPEndPoint.MaxPort;
        }

        /// <summary>
        /// Check if the given string is a valid LICENSE KEY that contains 17 alphanumeric characters followed by 3 check characters for a total of 20 characters without dashes.
        /// </summary>
        /// <param name="key">LICENSE KEY string to check</param>
        /// <returns>True if String is a valid LICENSE KEY. False if String is not a valid LICENSE KEY.</returns>
        public static bool IsValidLicenseKey(this string key)
        {
            if (key is null)
            {
                return false;
            }

            // Any unexpected exception while parsing is treated as an invalid key.
            try
            {
                //Sanitize string to check
                string keyStr = key.ToUpper()     // Convert to upper case
                                    .Replace("-", ""); // Remove dashes

                //All license key input strings should be 20 characters long, with or without dashes. (XXXXXXXXXXXXXXXXXXXX)
                if (keyStr.Length != 20) { return false; }
                
                //Parse string to separate the 17 alphanumeric characters that are the license key from the 3 check characters.
                string keyChars = keyStr[..17];
                // Except compares distinct characters as sets, so repeats in the body are allowed;
                // lower case was already raised by ToUpper.
                var invalidKeyChars = keyChars.Except(AllowedKeyCharacters); //Invalid characters
                
                // Any invalid character makes the key invalid
                if (invalidKeyChars.Any())
                {
                    return false;
                }

                //Parsing check-digit chars
                string sCheckNum = keyStr.Substring(17, 3);

                //The first 8 hex digits of the MD5 of the key characters, modulo 29791 (31^3)
                string md5 = keyChars.MD5().Substring(0, 8);
                // The first 8 hex digits fit a uint (at most 0xFFFFFFFF); the modulo keeps the
                // value below 31^3 so it splits into exactly three base-31 digits.
                uint hmacMd5Num = Convert.ToUInt32(md5, 16) % (KeyBase * KeyBase * KeyBase); //29791

                //Split the number into 3 base-31 digits
                uint[] rR = new uint[] { (uint)hmacMd5Num / (uint)(KeyBase * KeyBase), (uint)(hmacMd5Num % (KeyBase * KeyBase)) / (uint)KeyBase, (uint)(hmacMd5Num % (KeyBase * KeyBase) % KeyBase) };

                //Encode numbers as 3 Key characters
                string checkDigits = $"{KeyCharacters[(int)rR[0]]}{KeyCharacters[(int)rR[1]]}{KeyCharacters[(int)rR[2]]}";

                //Checking computed check characters versus the given ones
                return sCheckNum == checkDigits;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //Allow-List Basic Validation Based on Popular Domains Pattern
        //Checks if the domain entered in the allow-list is consistent with a regular domain e.g. “abc.com” or “abc.co”, as opposed to url path e.g.“google.com/search”
        public static bool IsValidAllowListURL(this string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            //Add 'https' scheme when the url is missing one, we need it for valid URI input!
            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
            {
                url = $"https://{url}";
            }

            //Scheme Validation:
            //The first condition checks the validity and absoluteness of the url. The second condition verifies that the scheme of the url
            //(which indicates the protocol used to access the url) is either http or https.
            var isValidUri = Uri.TryCreate(url, UriKind.Absolute, out Uri uriResult);
            var isHttpScheme = isValidUri && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
            if (!isValidUri || !isHttpScheme)
            {
                return false;
            }

            //Host Validation:
            //The next set of conditions checks the host part of the URL, which is the domain name in this case.
            string host = uriResult.Host;

            // Host is not empty and contains at least one period
            if (string.IsNullOrWhiteSpace(host) ||
                !host.Contains('.'))
            {
                return false;
            }

            // Trailing-dot hosts such as "abc.com." give an empty last label and are rejected by
            // the length check.
            string topLevel = host.Split('.').Last(); // Save the top-level domain, if top-level domain part is only numbers then it is invalid
            if (topLevel.Length < 2 || int.TryParse(topLevel, out _))
            {
                return false;
            }

            //URL Excess Characters:
            //The final conditions check for excess parts of the URL, like paths and query strings, which would make the URL invalid in this context
            if (!string.IsNullOrEmpty(uriResult.AbsolutePath) && !string.Equals(uriResult.AbsolutePath, "/") || !string.IsNullOrEmpty(uriResult.Query))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Normalize the given string, 'MB-123456' -> '123456'
        /// </summary>
        /// <param name="mbCode"></param>
        /// <returns></returns>
        public static string NormalizeMBCode(this string mbCode)
        {
            // Null is passed through unchanged; invalid codes are also returned as given,
            // untrimmed.
            if (mbCode == null) { return mbCode; }

            // Check if the input string is valid
            if (IsValidMBCode(mbCode))
            {
                // Trimming happens only for valid codes, matching the trimmed form the regex
                // checked.
                mbCode = mbCode.Trim();
                // Remove "MB-" prefix if it exists
                if (mbCode.StartsWith("MB-", StringComparison.InvariantCultureIgnoreCase))
                {
                    mbCode = mbCode.Substring(3);
                }
            }

            return mbCode;
        }

        /// <summary>
        /// Check if given string is a valid MB Code that contains 6 alphanumeric characters with an optional 'MB-' prefix.
        ///  (^(?:MB-)?[0-9A-Z]{6,6}$)
        /// </summary>
        /// <param name="mbCode"></param>
        /// <returns></returns>
        public static bool IsValidMBCode(this string mbCode)
        {
            try
            {
                // Interpolating a null input yields an empty string, which fails the pattern
                // instead of throwing.
                var matched = Regex.Match(@$"{mbCode?.Trim()}", @"^(?:MB-)?[0-9A-Z]{6,6}$", RegexOptions.IgnoreCase);
                return matched.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsValidEmail(this string email)
        {
            if (email is null)
            {
                return false;
            }

            // MailAddress structural check
            if (!MailAddress.TryCreate(email, out MailAddress mailAddress))
            {
                return false;
            }

            // Domain Validation
            string domain = mailAddress.Host;

            // Check if domain has at least one dot (e.g., "user@com" is invalid)
            if (!domain.Contains('.'))
            {
                return false;
            }

            // Check that TLD (top level domain) has at least 2 chars and is not numeric
            // This prevents "user@domain.x" -> returns false.
            string tld = domain.Split('.').Last();
            // The same top-level-label rule as the allow-list check: at least 2 characters and not
            // purely numeric.
            if (tld.Length < 2 || int.TryParse(tld, out _))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts "_" before every uppercase letter after the first, so "IPAddress" becomes
        /// "i_p_address".
        /// </summary>
        public static string ToSnakeCase(this string name) =>
         string.Concat(name.Select((x, i) => i > 0 && char.IsUpper(x)
                                            ? "_" + x
                                            : x.ToString())).ToLower();

        public static string EncodeToBase64(this string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            return Convert.ToBase64String(bytes);
        }

        public static string DecodeFromBase64(this string value)
        {
            var bytes = Convert.FromBase64String(value);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Only the space character is removed; tabs and newlines stay. Null becomes an empty
        /// string.
        /// </summary>
        public static string RemoveWhitespaces(this string input) => input?.Replace(" ", string.Empty) ?? string.Empty;

        /// <summary>
        /// Gets a command line path with the quotes and arguments removed.
        /// </summary>
        /// <param name="commandLine">The command line path.</param>
        /// <returns></returns>
        public static string? TrimQuotesAndArgsFromCommandLinePath(this string commandLine)
        {
            if (string.IsNullOrWhiteSpace(commandLine))
            {
                return null;
            }

            if (commandLine.StartsWith('"'))
            {
                // path is in quotes but may be followed by arguments, so just get the part between quotes
                // for example "C:\Program Files\Microsoft Office\Office15\MSOSREC.EXE" -Embedding to
                // C:\Program Files\Microsoft Office\Office15\MSOSREC.EXE
                var fileNameWithoutArgs = commandLine.Split('"')[1];

                // Empty result indicates that the command line is malformed.
                if (string.IsNullOrWhiteSpace(fileNameWithoutArgs))
                {
                    return null;
                }

                return fileNameWithoutArgs;
            }
            else
            {
                // Path is not quoted but may contain arguments,
                // so we need to find the first occurrence of " -" or " /" indicating that the path ends and arguments begin
                var firstDashArgIndex = commandLine.IndexOf(" -");
                var firstForwardSlashArgIndex = commandLine.IndexOf(" /");

                int firstArgIndex;
                if (firstDashArgIndex == -1)
                {
                    firstArgIndex = firstForwardSlashArgIndex == -1
                        ? -1
                        : firstForwardSlashArgIndex;
                }
                else
                {
                    firstArgIndex = firstForwardSlashArgIndex == -1
                        ? firstDashArgIndex
                        : Math.Min(firstDashArgIndex, firstForwardSlashArgIndex);
                }

                // An index of 0 cannot occur after the whitespace check, so only -1 returns the
                // whole line; a path that itself contains " -" is cut there.
                if (firstArgIndex <= 0)
                {
                    return commandLine;
                }

                // get the part of the string that's before the first argument
                return commandLine[..firstArgIndex];
            }
        }

        /// <summary>
        /// Normalizes a file or folder path to simplify comparison. Removed trailing slashes and 
        /// returns a full canonical path.
        /// </summary>
        /// <param name="path">The path to normalize.</param>
        /// <returns></returns>
        public static string NormalizePath(this string path) =>
            Path.GetFullPath(path)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

        /// <summary>
        /// Sanitizes any usernames in a path so they can be logged without disclosing sensitive info.
        /// </summary>
        /// <param name="path">The path to sanitize.</param>
        /// <param name="userNames">The user names that should be replaced.</param>
        /// <returns>Path to log.</returns>
        public static string SanitizeUserPath(this string path, params string[] userNames) =>
            SanitizeUserPath(path, userNames.AsEnumerable());
        
        /// <summary>
        /// Sanitizes any usernames in a path so they can be logged without disclosing sensitive info
        /// </summary>
        /// <param name="path">The path to sanitize</param>
        /// <returns>Path to log</returns>
        public static string SanitizeUserPath(this string path)
        {
            // Stays empty if the identity cannot be read, and then only drive letters are masked.
            string currentUsername = string.Empty;
            //Get user name
            try
            {
                using var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
                currentUsername = identity.Name;
            }
            catch (System.Security.SecurityException)
            {
                //ignored
            }
            if (string.IsNullOrEmpty(currentUsername))
            {
                return SanitizeUserPath(path, Array.Empty<string>());
            }
            // on retrievals like 'DOMAIN\USER' we extract just the user 'USER'
            int index = currentUsername.LastIndexOf('\\') + 1;
            currentUsername = currentUsername[index..];

            return SanitizeUserPath(path, currentUsername);
        }

        public static string SanitizeUserPath(this string path, IEnumerable<string> userNames)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            
            // Surrounding quotes are removed so the drive-root check sees the path itself, and
            // they are restored at the end.
            bool wasQuoted = path.Length >= 2 && path.StartsWith("\"") && path.EndsWith("\"");
            if (wasQuoted)
            {
                //Remove quotes 
                path = path[1..^1];
            }

            //Always log drive letters as "DRIVE"
            string? pathRoot = Path.GetPathRoot(path);
            // Only roots of the form "X:" are replaced; UNC roots are left as they are.
            if (!string.IsNullOrEmpty(pathRoot) && pathRoot.Length >= 2 && pathRoot[1] == ':')
            {
                //Skip drive letter
                path = "DRIVE" + path[2..];
            }
           
            if (userNames is not null && userNames.Any())
            {
                foreach (string userName in userNames)
                {
                    if (!string.IsNullOrWhiteSpace(userName))
                    {
                        //Escape username pattern
                        string userNamePattern = Regex.Escape(userName);

                        //Provides a regular expression that matches a username in user paths
                        //(?<=\\)      - positive lookbehind for a backslash
                        //{userName}   - user name pattern
                        //(?=\\|$)     - positive lookahead for a backslash or end of the string
                        var userNameMatchingRegex = @$"(?<=\\){userNamePattern}(?=\\|$)";

                        //  Always log user names as "USER"
                        path = Regex.Replace(path, $"{userNameMatchingRegex}", "USER", RegexOptions.IgnoreCase);
                    }
                }
            }

            if (!wasQuoted)
            {
                return path;
            }
            return $"\"{path}\"";
        }

        #region Private Functions

        /// <summary>
        /// Empty segments fail int.TryParse, so "1..2.3" is rejected; leading zeros such as "010"
        /// are accepted.
        /// </summary>
        private static bool IsValidIPv4(string s, bool allowCIDR)
        {
            string[] parts = s.Split('.');
            //IP has 4 parts
            if (parts.Length != 4) { return false; }
            if (allowCIDR)
            {
                //If last part is separated by a '/'
                string[] splitCIDR = parts[3].Split('/');
                // Without allowCIDR a "/n" suffix makes the last segment non-numeric and the
                // address fails.
                if (splitCIDR.Length > 2)
                {
                    return false;
                }
                //ip/CIDR: 127.0.0.1/32
                if (splitCIDR.Length == 2)
                {
                    if (!int.TryParse(splitCIDR[1], out int cidr)) { return false; }
                    //valid CIDR 1-32
                    if (cidr is < 1 or > 32) { return false; }
                    //parse last part to drop the / CIDR part
                    parts[3] = splitCIDR[0];
                }
            }

            //valid IP segment length <= 3
            //valid IP segment value lays between 0 and 255
            foreach (var item in parts)
            {
                if (item.Length > 3)
                {
                    return false;
                }
                if (int.TryParse(item, out int value))
                {
                    if (value is < 0 or > 255)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsValidIPv6(string s)
        {
            // Omit IPv6 and IPv4 containing malformations
            if (s.Contains('.') || s.Contains('%')) { return false; }

            if (!IPAddress.TryParse(s, out var address)) { return false; }
            //Omit IPv6 wrapped IPv4's
            if (address.IsIPv4MappedToIPv6) { return false; }

            return address.AddressFamily == AddressFamily.InterNetworkV6;
        }
        #endregion
    }
}
