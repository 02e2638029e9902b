/*
 * Translates between this program's Rule objects and the Windows Firewall COM rule API
 * (NetFwTypeLib), and turns raw paths, protocol numbers, group resource strings and address lists
 * into display or API form. Rule-building code gets an empty COM rule from GetNewRule and fills
 * its fields with GetName, GetDescription, GetDirection, GetAction, GetPorts and GetIpAddresses.
 * Group display names are resolved through SHLoadIndirectString and cached in the shared static
 * Groups dictionary, and GetGroupApiName reads that cache in reverse. ResolvePath turns kernel
 * device paths into drive-letter paths, and ResolveName turns a path into a readable application
 * name taken from the file's version info.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using PelvaZo.Core;
using PelvaZo.Services;
namespace WindowsFirewallControl
{
    /// <summary>
    /// Every member is static, and the only mutable state is the Groups cache.
    /// </summary>
    public class RuleHelper
    {
        public const string OUTBOUND_NAME = "Outbound";
        public const string INBOUND_NAME = "Inbound";
        /// <summary>
        /// Marker for the system process: ResolvePath maps several placeholder inputs to it, and
        /// ResolveName turns it into KERNEL_NAME.
        /// </summary>
        private const string SYSTEM_NAME = "System";
        private const string KERNEL_NAME = "NT Kernel & System";

        /// <summary>
        /// Keys are IANA IP protocol numbers (6 is TCP, 17 is UDP). The key 256 lies outside the
        /// 0–255 protocol range and stands for any protocol; its value is translated once, when the
        /// type is initialised.
        /// </summary>
        public static readonly Dictionary<int, string> Protocols = new Dictionary<int, string>
        {
            {256, TranslationService.GetValue("Any")},
            {6, "TCP"},
            {17, "UDP"},
            {0, "HOPOPT"},
            {1, "ICMPv4"},
            {2, "IGMP"},
            {41, "IPv6"},
            {43, "IPv6-Route"},
            {44, "IPv6-Frag"},
            {47, "GRE"},
            {50, "IPv6-ESP"},
            {51, "IPv6-AH"},
            {58, "ICMPv6"},
            {59, "IPv6-NoNxt"},
            {60, "IPv6-Opts"},
            {112, "VRRP"},
            {113, "PGM"},
            {115, "L2TP"}
        };
        /// <summary>
        /// Maps a group resource string to its resolved display name and is filled by GetGroupName.
        /// Failed resolutions are also stored, with the input mapped to itself, so they are not
        /// attempted again.
        /// </summary>
        internal static Dictionary<string, string> Groups = new Dictionary<string, string>();
        internal static string TemporaryGroup = "Temporary Rules";

        /// <summary>
        /// For 256 the translation is fetched again at call time rather than using the value
        /// captured when the dictionary was built. Numbers not in the table come back as invariant
        /// digits, e.g. 132 gives "132".
        /// </summary>
        public static string GetProtocol(int protocolNumber)
        {
            if (Protocols.TryGetValue(protocolNumber, out string protocol))
            {
                return protocolNumber != 256 ? protocol : TranslationService.GetValue("Any");
            }

            return protocolNumber.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Creates a rule object from the HNetCfg.FWRule ProgID. On Windows 10 and 8/8.1 it is cast
        /// to INetFwRule3 or INetFwRule2, which makes the runtime query the COM object for that
        /// interface; other versions use the base interface. The result is typed as INetFwRule
        /// either way, so callers that need the newer members must cast again.
        /// </summary>
        internal static NetFwTypeLib.INetFwRule GetNewRule()
        {
            NetFwTypeLib.INetFwRule newRule;
            var windowsVersion = OSFacilities.GetWindowsVersion();
            if (windowsVersion == WindowsVersion.Win10)
            {
                newRule = (NetFwTypeLib.INetFwRule3)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));
            }
            else if (windowsVersion is WindowsVersion.Win8 or WindowsVersion.Win8_1)
            {
                newRule = (NetFwTypeLib.INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));
            }
            else
            {
                newRule = (NetFwTypeLib.INetFwRule)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));
            }

            return newRule;
        }

        /// <summary>
        /// BothWays maps to outbound, the same as Out; In and any other value map to inbound.
        /// </summary>
        internal static NetFwTypeLib.NET_FW_RULE_DIRECTION_ GetDirection(RuleDirection direction)
        {
            if (direction == RuleDirection.Out || direction == RuleDirection.BothWays)
            {
                return NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;
            }

            return NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
        }

        /// <summary>
        /// Without a name, the display name comes from Program as description plus file name. For
        /// example, a Program of "System" becomes "NT Kernel &amp; System (System)", or only the
        /// file name when no description is found. With a name, pipes are removed and the trimmed
        /// result is written back into rule.Name, so calling this changes the rule. A "
        /// (Duplicate)" suffix is added only in this branch.
        /// </summary>
        internal static string GetName(Rule rule)
        {
            if (string.IsNullOrWhiteSpace(rule.Name))
            {
                var appName = ResolveName(rule.Program);
                // Pipes are stripped from both resolved and given names. The ?. handles the null
                // that ResolveName returns for an empty Program, which then falls through to
                // Path.GetFileName.
                appName = appName?.Replace("|", string.Empty);
                if (string.IsNullOrWhiteSpace(appName))
                {
                    return Path.GetFileName(rule.Program);
                }
                else
                {
                    return appName + " (" + Path.GetFileName(rule.Program) + ")";
                }
            }

            rule.Name = rule.Name.Replace("|", string.Empty).Trim();
            if (!rule.IsDuplicate)
            {
                return rule.Name;
            }
            else
            {
                return rule.Name + " (Duplicate)";
            }
        }

        /// <summary>
        /// Only Allow maps to allow; every other RuleAction value becomes block.
        /// </summary>
        internal static NetFwTypeLib.NET_FW_ACTION_ GetAction(RuleAction action)
        {
            return action == RuleAction.Allow ? NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW : NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
        }

        /// <summary>
        /// Temporary rules describe their expiry instead of their text. A TimeGenerated of
        /// DateTime.MinValue keeps the stored description, a local time in year 1900 gives the
        /// until-restart sentence, and any other time is written as yyyy-MM-dd HH:mm:sszzz,
        /// including the UTC offset.
        /// </summary>
        internal static string GetDescription(Rule rule, string newRuleName)
        {
            if (rule.Group == TemporaryGroup)
            {
                if (rule.TimeGenerated == DateTime.MinValue)
                {
                    return rule.Description;
                }

                var convertDate = rule.TimeGenerated.ToLocalTime();
                // The year is tested after ToLocalTime, so the marker time must still fall in 1900
                // in the local zone.
                if (convertDate.Year == 1900)
                {
                    return "Rule valid until next Draberia Windows Firewall Control restart.";
                }

                return string.Format("Rule valid until: {0}", convertDate.ToString("yyyy-MM-dd HH:mm:sszzz", CultureInfo.InvariantCulture));
            }

            // A blank description is generated from the direction and the rule name. Any direction
            // other than In is labelled Outbound. When Source is set, the text also states allow
            // or block and the source, e.g. "Outbound rule to block App. Auto rule created by
            // exception X".
            if (string.IsNullOrWhiteSpace(rule.Description))
            {
                if (string.IsNullOrEmpty(rule.Source))
                {
                    return string.Format("{0} rule for {1}", rule.Direction == RuleDirection.In ? INBOUND_NAME : OUTBOUND_NAME, newRuleName);
                }

                return string.Format("{0} rule to {1} {2}. Auto rule created by exception {3}",
                    rule.Direction == RuleDirection.In ? INBOUND_NAME : OUTBOUND_NAME,
                    rule.Action == RuleAction.Allow ? "allow" : "block", newRuleName,
                    rule.Source);
            }

            // Removes every character returned by Path.GetInvalidPathChars by splitting on them
            // and joining the pieces with nothing.
            return string.Join("", rule.Description.Split(Path.GetInvalidPathChars()));
        }

        /// <summary>
        /// Reverse lookup in Groups: returns the resource string whose cached display name equals
        /// resourceName, with the first match in enumeration order winning. When nothing matches,
        /// the default pair has a null Key and the name comes back unchanged. Blank input gives
        /// null.
        /// </summary>
        internal static string GetGroupApiName(string resourceName)
        {
            if (string.IsNullOrWhiteSpace(resourceName))
            {
                return null;
            }

            var item = Groups.FirstOrDefault(x => x.Value == resourceName).Key;
            return !string.IsNullOrEmpty(item) ? item : resourceName;
        }

        /// <summary>
        /// Shell API that expands an indirect string (an @-prefixed resource reference) into its
        /// text. It returns an HRESULT, which is 0 on success.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern int SHLoadIndirectString(string pszSource, StringBuilder pszOutBuf, int cchOutBuf, IntPtr ppvReserved);

        /// <summary>
        /// Answers from Groups when the input is cached. Each resolution path adds an entry, either
        /// the resolved text or the input mapped to itself. If something throws outside the inner
        /// try, the input is returned without being cached.
        /// </summary>
        internal static string GetGroupName(string resourcePath)
        {
            if (string.IsNullOrWhiteSpace(resourcePath))
            {
                return null;
            }

            if (Groups.ContainsKey(resourcePath))
            {
                return Groups[resourcePath];
            }

            try
            {
                if (resourcePath.Contains("ms-resource:"))
                {
                    try
                    {
                        var index = resourcePath.IndexOf('?');
                        var packageFullname = resourcePath.Substring(2, index - 2);
                        var ms_resource_index = resourcePath.IndexOf("ms-resource://");
                        var next = resourcePath.Substring(ms_resource_index + 14, resourcePath.Length - ms_resource_index - 15);
                        var bracket_index = next.IndexOf('/');
                        var package_path = string.Empty;
                        if (bracket_index > -1)
                        {
                            package_path = next.Substring(bracket_index + 1, next.Length - bracket_index - 1);
                        }

                        var source = string.Empty;
                        // Installed packages are looked up under Program Files\WindowsApps\<full
                        // name>; when that folder is missing, the code searches Windows\SystemApps
                        // instead.
                        var windowsAppsDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\WindowsApps\\" + packageFullname;
                        if (Directory.Exists(windowsAppsDirectory))
                        {
                            source = $"@{{{windowsAppsDirectory}\\resources.pri? ms-resource:{package_path}}}";
                        }
                        else
                        {
                            // The SystemApps folder is matched by the part of the package name
                            // before the first '_', with the Microsoft and Windows. prefixes
                            // removed. That text must occur in the folder path, compared
                            // case-insensitively, and the first match wins. With no match, the raw
                            // string is cached and returned.
                            var packageItems = packageFullname.Split('_');
                            string shortPackageName = "";
                            if (packageItems.Length > 0)
                            {
                                shortPackageName = packageItems[0].Replace("Microsoft.", string.Empty).Replace("Microsoft", string.Empty).Replace("Windows.", string.Empty);
                            }

                            var systemAppFolder = Directory.EnumerateDirectories(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\SystemApps")
                            .FirstOrDefault(x => x.IndexOf(shortPackageName, 0, StringComparison.OrdinalIgnoreCase) != -1);
                            if (systemAppFolder != null)
                            {
                                source = $"@{{{systemAppFolder}\\resources.pri? ms-resource:{package_path}}}";
                            }
                            else
                            {
                                Groups.Add(resourcePath, resourcePath);
                                return resourcePath;
                            }
                        }

                        // The 1024-character capacity is passed as the buffer length. A successful
                        // call that yields blank text is treated like a failure: the input is
                        // cached and returned.
                        var output = new StringBuilder(1024);
                        if (SHLoadIndirectString(source, output, output.Capacity, IntPtr.Zero) == 0)
                        {
                            var resource = output.ToString();
                            if (!string.IsNullOrWhiteSpace(resource))
                            {
                                Groups.Add(resourcePath, resource);
                                return resource;
                            }
                        }
                        Groups.Add(resourcePath, resourcePath);
                    }
                    catch (Exception)
                    {
                        Groups.Add(resourcePath, resourcePath);
                    }
                }
                else
                {
                    // Strings without ms-resource: are passed to SHLoadIndirectString unchanged.
                    var temp = new StringBuilder(1024);
                    if (SHLoadIndirectString(resourcePath, temp, temp.Capacity, IntPtr.Zero) == 0)
                    {
                        var item = temp.ToString();
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            Groups.Add(resourcePath, item);
                            return item;
                        }
                    }
                    Groups.Add(resourcePath, resourcePath);
                }
            }
            catch (Exception)
            {
            }

            return resourcePath;
        }

        /// <summary>
        /// "*" and null both give null. Otherwise only trailing commas are trimmed, e.g. "80,443,"
        /// becomes "80,443"; other content passes through unchecked.
        /// </summary>
        internal static string GetPorts(string input)
        {
            if (input == "*" || input == null)
            {
                return null;
            }


            return input.TrimEnd(',');
        }

        internal static string GetIpAddresses(string input)
        {
            if (input == "*")
            {
                return null;
            }

            input = input.Replace("/255.255.255.255", string.Empty);
            var newInput = new List<string>();
            var ipV6Parameters = input.Split(',');
            foreach (var item in ipV6Parameters)
            {
                var range = item.Split('-');
                switch (range.Length)
                {
                    case 1:
                        newInput.Add(item);
                        break;

                    case 2:
                        newInput.Add(range[0].Equals(range[1]) ? range[0] : item);
                        break;
                }
            }

            return string.Join(",", newInput);
        }
        /// <summary>
        /// Null or empty input gives null, and the "System" marker becomes the kernel display name.
        /// Anything else is treated as a file path and yields its version-info description or its
        /// file name.
        /// </summary>
        public static string ResolveName(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return null;
            }

            if (input == SYSTEM_NAME)
            {
                return KERNEL_NAME;
            }

            return GetFileName(input);
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern uint QueryDosDevice(string lpDeviceName, StringBuilder lpTargetPath, int ucchMax);
        /// <summary>
        /// processId is used only when the translated path does not name an existing file.
        /// </summary>
        public static string ResolvePath(string input, int processId)
        {
            //Resolve UNC
            if (input.Contains("\\device\\mup\\"))
            {
                // The prefix match is case-sensitive. Substring(11) keeps the prefix's last
                // backslash, so input starting "\device\mup\srv\share\a.exe" becomes
                // "\\srv\share\a.exe".
                return string.Format("\\{0}", input.Substring(11, input.Length - 11));
            }

            //Check if system
            if (input == SYSTEM_NAME || input == "" || input == "'%%14593" || input == "-")
            {
                return SYSTEM_NAME;
            }

            //Resolve device name
            try
            {
                // The first two segments form the device name: "\Device\HarddiskVolume3\app\x.exe"
                // gives "\Device\HarddiskVolume3", which is replaced, case-sensitively, by its
                // drive letter such as "C:". Input with fewer than two segments throws, and the
                // catch returns it unchanged.
                var temp = input.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                var device = string.Format("\\{0}\\{1}", temp[0], temp[1]);
                var newInput = input.Replace(device, GetDriveLetter(device));
                // Paths containing '~', as in 8.3 short names, are normalised through
                // Path.GetFullPath before the existence check.
                if (newInput.Contains('~')) newInput = Path.GetFullPath(newInput);

                if (File.Exists(newInput))
                {
                    return newInput;
                }

                // Falls back to the process's main module path. If the process has exited or
                // cannot be opened, the call throws and the raw input is returned.
                newInput = Process.GetProcessById(processId).MainModule.FileName;
                if (newInput.Contains('~')) newInput = Path.GetFullPath(newInput);
                return newInput;
            }
            catch (Exception)
            {
                return input;
            }
        }

        /// <summary>
        /// Probes each letter A–Z with QueryDosDevice and returns the first "X:" whose device
        /// target equals longPath, ignoring case. The buffer is cleared first, so an unmapped
        /// letter compares as empty rather than as the previous letter's target. With no match the
        /// result is empty, and ResolvePath then just removes the device prefix.
        /// </summary>
        internal static string GetDriveLetter(string longPath)
        {
            var drivePath = new StringBuilder(250);
            for (var driveLetter = 'A'; driveLetter <= 'Z'; driveLetter++)
            {
                drivePath.Clear();
                QueryDosDevice(string.Format("{0}:", driveLetter), drivePath, 250);
                if (string.Compare(drivePath.ToString(), longPath, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return string.Format("{0}:", driveLetter);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the trimmed FileDescription from the file's version resource when it is not
        /// blank, otherwise the path's file name. Any exception, such as for a missing file, also
        /// falls back to the file name.
        /// </summary>
        internal static string GetFileName(string appPath)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(FileVersionInfo.GetVersionInfo(appPath).FileDescription))
                {
                    return FileVersionInfo.GetVersionInfo(appPath).FileDescription.Trim();
                }

                return Path.GetFileName(appPath);
            }
            catch
            {
                return Path.GetFileName(appPath);
            }
        }

        /// <summary>
        /// True only for the two built-in blocking rules, recognised when both name and description
        /// match one of the two fixed pairs, ignoring case. Null gives false.
        /// </summary>
        public static bool IsFirewallRuleDefaultRule(RuleData rule)
        {
            if (rule == null)
            {
                return false;
            }

            if (string.Equals(rule.Description, "Block all outbound connections", StringComparison.OrdinalIgnoreCase) &&
                string.Equals(rule.Name, "High Filtering profile - Block outbound connections", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(rule.Description, "Block all inbound connections", StringComparison.OrdinalIgnoreCase) &&
                string.Equals(rule.Name, "High Filtering profile - Block inbound connections", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }
    }
}
