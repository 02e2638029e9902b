/*
 * Table-driven checks of string extensions that validate ports, license keys, codes with an
 * optional MB- prefix, emails, allow-list domains and IP addresses. They also check the extension
 * that masks a given user name inside Windows paths. Each case pairs one input with its expected
 * result, and null inputs give false rather than throwing.
 */
using PelvaZo.Core.Extensions;
using Xunit;

namespace PelvaZo.Tests.Core
{
    public class StringExtensionsTests
    {
        [Theory]
        [InlineData("1", true)]
        [InlineData("65535", true)]
        [InlineData("0", false)]
        [InlineData("65536", false)]
        [InlineData("http", false)]
        public void IsValidPort_accepts_only_1_to_65535(string port, bool expected)
        {
            // Both bounds are inclusive: 1 and 65535 pass, while 0 and 65536 fail. Text that is
            // not a number also fails.
            Assert.Equal(expected, port.IsValidPort());
        }

        [Theory]
        [InlineData("ABCDEFGHJ12345678UDD", true)]
        [InlineData("pelvazo-testkey007-xs5", true)]
        [InlineData("ABCDEFGHJ12345678UDE", false)]
        [InlineData("ABCDEFGHJ1234567!UDD", false)]
        [InlineData("ABCDEFGHJ12345678UD", false)]
        [InlineData(null, false)]
        public void IsValidLicenseKey_checks_length_alphabet_and_check_characters(string key, bool expected)
        {
            // Each refused key differs from the first accepted key in one way only: its last
            // character, a character outside the alphabet, or being one character short. That
            // isolates each rule.
            Assert.Equal(expected, key.IsValidLicenseKey());
        }

        [Theory]
        [InlineData("MB-A1B2C3", true)]
        [InlineData(" a1b2c3 ", true)]
        [InlineData("A1B2C", false)]
        [InlineData("MB-A1B2C3D", false)]
        [InlineData(null, false)]
        public void IsValidMBCode_takes_six_alphanumerics_with_optional_prefix(string code, bool expected)
        {
            // Surrounding spaces and lower case are accepted. Five characters, or seven after the
            // prefix, are refused.
            Assert.Equal(expected, code.IsValidMBCode());
        }

        [Theory]
        [InlineData(" mb-a1b2c3 ", "a1b2c3")]
        [InlineData("A1B2C3", "A1B2C3")]
        [InlineData(" MB-12 ", " MB-12 ")]
        public void NormalizeMBCode_drops_prefix_of_valid_codes_only(string code, string expected)
        {
            // Only a valid code is trimmed and has its prefix removed, and its case is kept. An
            // invalid code such as " MB-12 " comes back unchanged, spaces included.
            Assert.Equal(expected, code.NormalizeMBCode());
        }

        [Theory]
        [InlineData("user@example.com", true)]
        [InlineData("user@com", false)]
        [InlineData("user@domain.x", false)]
        [InlineData("user@domain.123", false)]
        [InlineData("not an email", false)]
        public void IsValidEmail_needs_a_dotted_domain_with_a_real_top_level(string email, bool expected)
        {
            // A domain without a dot fails. So does a top-level part that is a single letter or
            // all digits.
            Assert.Equal(expected, email.IsValidEmail());
        }

        [Theory]
        [InlineData("abc.com", true)]
        [InlineData("https://abc.co/", true)]
        [InlineData("google.com/search", false)]
        [InlineData("abc.com?q=1", false)]
        [InlineData("localhost", false)]
        [InlineData("10.0.0.1", false)]
        public void IsValidAllowListURL_accepts_bare_domains_only(string url, bool expected)
        {
            // A scheme and a trailing slash are accepted, but a path or a query is refused. A host
            // without a dot and a bare IPv4 address are refused too.
            Assert.Equal(expected, url.IsValidAllowListURL());
        }

        [Theory]
        [InlineData("192.168.1.1", false, false, true)]
        [InlineData("256.1.1.1", false, false, false)]
        [InlineData("1.2.3", false, false, false)]
        [InlineData("10.0.0.0/24", true, false, true)]
        [InlineData("10.0.0.0/24", false, false, false)]
        [InlineData("10.0.0.0/33", true, false, false)]
        [InlineData("fe80::1", false, true, true)]
        [InlineData("fe80::1", false, false, false)]
        [InlineData("::ffff:10.0.0.1", false, true, false)]
        public void IsValidIp_applies_cidr_and_ipv6_options(string ip, bool allowCidr, bool allowIPv6, bool expected)
        {
            // A CIDR suffix passes only when allowCidr is set and the prefix is at most 32. IPv6
            // passes only with allowIPv6, and an IPv4-mapped IPv6 address fails even then.
            Assert.Equal(expected, ip.IsValidIp(allowCidr, allowIPv6));
        }

        [Theory]
        [InlineData(@"\Users\jdoe\file.txt", @"\Users\USER\file.txt")]
        [InlineData(@"""\Users\JDOE""", @"""\Users\USER""")]
        [InlineData(@"\Users\jdoe2\file.txt", @"\Users\jdoe2\file.txt")]
        public void SanitizeUserPath_masks_whole_user_name_segments(string path, string expected)
        {
            // Only a whole segment matching the name, in any case, becomes USER, and surrounding
            // quotes are kept. A segment that merely starts with the name, followed by a digit, is
            // left alone.
            Assert.Equal(expected, path.SanitizeUserPath("jdoe"));
        }
    }
}
