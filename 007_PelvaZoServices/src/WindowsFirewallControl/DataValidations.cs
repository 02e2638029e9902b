using System;
using System.Linq;
using System.Net;

namespace WindowsFirewallControl
{
    /// <summary>
    /// Whether a logged connection's port, address and network location fall within the lists of a
    /// firewall rule, as RuleHelper reads them from the firewall ("*" already read as null).
    /// </summary>
    public static class DataValidations
    {
        /// <summary>
        /// A list such as "80,443,5000-5010". Keywords (RPC, IPHTTPS ...) stand for no fixed port
        /// and match none.
        /// </summary>
        public static bool IsPortInRange(string port, string ports)
        {
            if (!int.TryParse(port, out var value))
            {
                return false;
            }

            return ports.Split(',').Select(item => item.Trim().Split('-')).Any(range => range.Length switch
            {
                1 => int.TryParse(range[0], out var single) && single == value,
                2 => int.TryParse(range[0], out var low) && int.TryParse(range[1], out var high) && low <= value && value <= high,
                _ => false
            });
        }

        /// <summary>
        /// A list of addresses, ranges "a-b" and subnets "a/255.255.0.0" or "a/16", IPv4 or IPv6.
        /// Keywords (LocalSubnet, DNS ...) depend on the machine's network and match none here.
        /// </summary>
        public static bool IsIpAddressInRange(string address, string addresses)
        {
            if (!IPAddress.TryParse(address, out var ip))
            {
                return false;
            }

            var bytes = ip.GetAddressBytes();
            foreach (var item in addresses.Split(',').Select(item => item.Trim()))
            {
                var range = item.Split('-');
                if (range.Length == 2)
                {
                    if (TryGetBytes(range[0], bytes.Length, out var low) && TryGetBytes(range[1], bytes.Length, out var high)
                        && Compare(low, bytes) <= 0 && Compare(bytes, high) <= 0)
                    {
                        return true;
                    }

                    continue;
                }

                var subnet = item.Split('/');
                if (!TryGetBytes(subnet[0], bytes.Length, out var network))
                {
                    continue;
                }

                var prefix = subnet.Length == 1 ? bytes.Length * 8
                    : int.TryParse(subnet[1], out var bits) ? bits
                    : IPAddress.TryParse(subnet[1], out var mask) ? mask.GetAddressBytes().Sum(b => Convert.ToString(b, 2).Count(c => c == '1'))
                    : -1;
                if (prefix >= 0 && Enumerable.Range(0, Math.Min(prefix, bytes.Length * 8))
                        .All(i => (bytes[i / 8] & (0x80 >> (i % 8))) == (network[i / 8] & (0x80 >> (i % 8)))))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Both are masks of <see cref="FirewallLocation"/> values; any shared profile matches.
        /// </summary>
        public static bool IsLocationInRange(int location, int locations) => (location & locations) != 0;

        private static bool TryGetBytes(string address, int length, out byte[] bytes)
        {
            bytes = IPAddress.TryParse(address, out var parsed) ? parsed.GetAddressBytes() : null;
            return bytes?.Length == length;
        }

        private static int Compare(byte[] left, byte[] right)
        {
            for (var i = 0; i < left.Length; i++)
            {
                if (left[i] != right[i])
                {
                    return left[i].CompareTo(right[i]);
                }
            }

            return 0;
        }
    }
}
