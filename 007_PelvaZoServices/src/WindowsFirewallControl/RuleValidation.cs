/*
 * Validates comma-separated port and address lists for firewall rules, returning a translated
 * error message, or null when the input passes. Both public methods reject any whitespace, split
 * on commas and reverse the list. CheckParameters then screens the list for empty, leading-minus
 * and duplicate entries before each entry is checked as a single value or a lower-upper range.
 * Addresses are classified through GetAddressFamily, and ranges are ordered numerically for IPv4
 * and byte by byte for IPv6.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using PelvaZo.Services;
namespace WindowsFirewallControl
{
    public class RuleValidation
    {
        /// <summary>
        /// Result of CheckParameters; only Ok lets validation continue to the per-entry checks.
        /// </summary>
        private enum ResultCheck
        {
            Duplicate, Empty, Negative, Ok
        }
        /// <summary>
        /// Keywords accepted as plain entries only when localAddresses is false; List.Contains
        /// matches them case-sensitively.
        /// </summary>
        private static readonly IEnumerable<string> s_keywordAddress = new List<string> { "LocalSubnet", "DefaultGateway", "DNS", "DHCP", "WINS" };
        /// <summary>
        /// Entries are checked in reverse input order and the loop stops at the first failure, so
        /// with several bad entries the message reports the rightmost one. A range needs numeric
        /// ends from 0 to 65535 with lower strictly below upper: "80-90" passes, while "90-90" and
        /// "90-80" give the range message. More than two '-' parts returns the range message at
        /// once.
        /// </summary>
        public static string ValidatePorts(string input)
        {
            string value = null;
            if (Regex.IsMatch(input, @"\s"))
            {
                return TranslationService.GetValue("EmptySpacesValidation");
            }

            // "80,,443" or a trailing comma produces an empty entry, which CheckParameters
            // reports.
            var ipV6Parameters = input.Split(',').Reverse().ToList();
            switch (CheckParameters(ipV6Parameters))
            {
                case ResultCheck.Duplicate:
                    return TranslationService.GetValue("DuplicateParametersValidation");
                case ResultCheck.Empty:
                    return TranslationService.GetValue("EmptyParametersValidation");
                case ResultCheck.Negative:
                    return TranslationService.GetValue("NegativeParametersValidation");
            }

            foreach (var item in ipV6Parameters)
            {
                var temp = item.Split('-');
                switch (temp.Count())
                {
                    case > 2:
                        return TranslationService.GetValue("PortRangeValidation");

                    case 2:
                        if (!IsValidPort(temp[0]) || !IsValidPort(temp[1]))
                        {
                            value = TranslationService.GetValue("PortValueValidation");
                        }
                        else
                        {
                            // Both ends have already passed IsValidPort, so PortToInt32 yields
                            // plain integers here.
                            var lower = PortToInt32(temp[0]);
                            var high = PortToInt32(temp[1]);
                            value = lower < high ? null : TranslationService.GetValue("PortRangeValidation");
                        }

                        break;

                    default:
                        if (!IsValidPort(item))
                        {
                            value = TranslationService.GetValue("PortValueValidation");
                        }

                        break;
                }

                if (value != null)
                {
                    break;
                }
            }

            return value;
        }

        /// <summary>
        /// The loop never stops early and never clears value, so every entry is checked. The
        /// message kept comes from the last failing entry visited, which after the reversal is the
        /// leftmost bad entry in the input. Setting localAddresses removes the keyword exception.
        /// </summary>
        public static string ValidateIpAddresses(string input, bool localAddresses = false)
        {
            if (Regex.IsMatch(input, @"\s"))
            {
                return TranslationService.GetValue("EmptySpacesValidation");
            }

            var ipV6Parameters = input.Split(',').Reverse().ToList();
            switch (CheckParameters(ipV6Parameters))
            {
                case ResultCheck.Duplicate:
                    return TranslationService.GetValue("DuplicateParametersValidation");
                case ResultCheck.Empty:
                    return TranslationService.GetValue("EmptyParametersValidation");
                case ResultCheck.Negative:
                    return TranslationService.GetValue("NegativeParametersValidation");
            }

            string value = null;
            foreach (var item in ipV6Parameters)
            {
                var range = item.Split('-');
                string[] subnets;
                switch (range.Length)
                {
                    case 1:
                        // A single value may carry one '/' mask; more than one '/' gives the
                        // address error.
                        subnets = item.Split('/');
                        switch (subnets.Count())
                        {
                            case 1:
                                // A plain entry must be a dotted IPv4 or an IPv6 address;
                                // otherwise it passes only as a keyword, and only for remote
                                // addresses.
                                if (GetAddressFamily(item) == AddressFamily.Unknown)
                                {
                                    if (localAddresses)
                                    {
                                        value = TranslationService.GetValue("IPAddressValidation");
                                    }
                                    else
                                    {
                                        if (!s_keywordAddress.Contains(item))
                                        {
                                            value = TranslationService.GetValue("IPAddressValidation");
                                        }
                                    }
                                }

                                break;

                            case 2:
                                if (GetAddressFamily(subnets[0]) == AddressFamily.Unknown)
                                {
                                    value = TranslationService.GetValue("IPAddressValidation");
                                }
                                if (!IsValidSubnetMask(subnets[1]))
                                {
                                    value = TranslationService.GetValue("SubnetMaskValidation");
                                }

                                break;

                            default:
                                value = TranslationService.GetValue("IPAddressValidation");
                                break;
                        }

                        break;

                    case 2:
                        if (GetAddressFamily(range[0]) == AddressFamily.Unknown ||
                            GetAddressFamily(range[1]) == AddressFamily.Unknown)
                        {
                            value = TranslationService.GetValue("IPAddressValidation");
                        }
                        // Runs even after an address error and then overwrites that message,
                        // because IsValidRange is false for any unparsable end.
                        if (!IsValidRange(range[0], range[1])) value = TranslationService.GetValue("IPRangeValidation");
                        break;

                    default:
                        value = TranslationService.GetValue("IPRangeValidation");
                        break;
                }
            }

            return value;
        }

        /// <summary>
        /// Returns the first problem met in iteration order: an empty entry, one starting with '-',
        /// or an exact repeat of an earlier entry. The repeat check is case-sensitive, so "DNS,dns"
        /// passes it.
        /// </summary>
        private static ResultCheck CheckParameters(IEnumerable<string> parameters)
        {
            var check = new List<string>();
            foreach (var item in parameters)
            {
                if (string.IsNullOrEmpty(item))
                {
                    return ResultCheck.Empty;
                }
                if (item[0] == '-')
                {
                    return ResultCheck.Negative;
                }

                if (check.Contains(item))
                {
                    return ResultCheck.Duplicate;
                }

                check.Add(item);
            }

            return ResultCheck.Ok;
        }

        private static bool IsValidPort(string input)
        {
            // Accepts integer text from 0 to 65535 inclusive; anything non-numeric fails.
            return int.TryParse(input, out var result) && result is >= 0 and < 65536;
        }

        /// <summary>
        /// Accepts any value GetAddressFamily classes as dotted IPv4, or an integer from 0 to 255.
        /// </summary>
        private static bool IsValidSubnetMask(string subnet)
        {
            if (GetAddressFamily(subnet) == AddressFamily.InterNetwork)
            {
                return true;
            }

            return int.TryParse(subnet, out var value) && value is >= 0 and <= 255;
        }

        /// <summary>
        /// RPC and EPMap get fixed values. Other non-numeric text gives null, and any comparison
        /// with null is false.
        /// </summary>
        private static int? PortToInt32(string input)
        {
            if (input == "RPC")
            {
                return 66000;
            }

            if (input == "EPMap")
            {
                return 67010;
            }

            return int.TryParse(input, out var value) ? value : null;
        }

        /// <summary>
        /// Both ends must belong to the same family; a range mixing IPv4 and IPv6 is invalid.
        /// </summary>
        private static bool IsValidRange(string lower, string upper)
        {
            if (GetAddressFamily(lower) == AddressFamily.InterNetwork && GetAddressFamily(upper) == AddressFamily.InterNetwork)
            {
                return IsValidIpV4Range(lower, upper);
            }

            return GetAddressFamily(lower) == AddressFamily.InterNetworkV6 && GetAddressFamily(upper) == AddressFamily.InterNetworkV6 && IsValidIpV6Range(lower, upper);
        }

        private static bool IsValidIpV4Range(string lower, string upper)
        {
            return IpV4ToInt32(lower) < IpV4ToInt32(upper);
        }

        /// <summary>
        /// Compares the address bytes from most significant, and the first differing byte decides.
        /// Equal addresses return true, so unlike IPv4, an IPv6 range with equal ends passes.
        /// </summary>
        private static bool IsValidIpV6Range(string lower, string upper)
        {
            var lowerBytes = IPAddress.Parse(lower).GetAddressBytes();
            var upperBytes = IPAddress.Parse(upper).GetAddressBytes();
            for (int i = 0; i < lowerBytes.Length; i++)
            {
                if (lowerBytes[i] < upperBytes[i])
                {
                    return true;
                }

                if (lowerBytes[i] > upperBytes[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// IPAddress.TryParse also accepts short IPv4 forms such as "10.1", read as 10.0.0.1.
        /// Requiring exactly three dots classes those as Unknown, as are families other than IPv4
        /// and IPv6.
        /// </summary>
        private static AddressFamily GetAddressFamily(string addr)
        {
            if (IPAddress.TryParse(addr, out var ip))
            {
                switch (ip.AddressFamily)
                {
                    case AddressFamily.InterNetwork:
                        {
                            if (addr.Count(c => c == '.') == 3)
                            {
                                return AddressFamily.InterNetwork;
                            }

                            break;
                        }

                    case AddressFamily.InterNetworkV6:
                        return AddressFamily.InterNetworkV6;
                    default:
                        return AddressFamily.Unknown;
                }
            }

            return AddressFamily.Unknown;
        }

        private static double IpV4ToInt32(string ipAddress)
        {
            double ipInt32 = 0;
            var ipByte = ipAddress.Split('.');
            switch (ipByte.Length)
            {
                case 1:
                    return 0;

                default:
                    {
                        for (var i = ipByte.Length - 1; i >= 0; i--)
                        {
                            ipInt32 += (int.Parse(ipByte[i]) % 256) * Math.Pow(256, 3 - i);
                        }

                        break;
                    }
            }

            return ipInt32;
        }
    }
}
