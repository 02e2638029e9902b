/*
 * Checks RuleValidation's port and IP address strings against the messages TranslationService
 * gives for each fault. A valid input yields null, and an invalid one yields the translated text
 * of the key for its fault. The constructor fixes the language to en-US. TranslationService holds
 * that setting statically, so the collection keeps these tests from running alongside others that
 * change it.
 */
using PelvaZo.Services;
using WindowsFirewallControl;
using Xunit;

namespace PelvaZo.Tests.Services
{
    // The translation table is static; its tests run one at a time.
    [Collection("TranslationService")]
    public class FirewallRuleValidationTests
    {
        public FirewallRuleValidationTests()
        {
            TranslationService.LanguageCode = "en-US";
        }

        [Fact]
        public void Valid_ports_and_ranges_pass()
        {
            // Port 0, a comma list and a rising range are all accepted together.
            Assert.Null(RuleValidation.ValidatePorts("0,443,8000-8080"));
        }

        /// <summary>
        /// Each case holds one fault: a space after a comma, a repeated port, an empty entry, a
        /// leading minus, a value above the port maximum, a range whose ends are equal, and a range
        /// with three parts.
        /// </summary>
        [Theory]
        [InlineData("80, 443", "EmptySpacesValidation")]
        [InlineData("80,80", "DuplicateParametersValidation")]
        [InlineData("80,,443", "EmptyParametersValidation")]
        [InlineData("-80", "NegativeParametersValidation")]
        [InlineData("70000", "PortValueValidation")]
        [InlineData("80-80", "PortRangeValidation")]
        [InlineData("1-2-3", "PortRangeValidation")]
        public void Invalid_ports_give_the_message_of_their_fault(string ports, string messageKey)
        {
            Assert.Equal(TranslationService.GetValue(messageKey), RuleValidation.ValidatePorts(ports));
        }

        [Fact]
        public void Addresses_accept_ranges_subnets_and_keywords_except_keywords_for_local_addresses()
        {
            // A rising address range, a CIDR subnet and the LocalSubnet keyword pass in one list.
            Assert.Null(RuleValidation.ValidateIpAddresses("10.0.0.1-10.0.0.9,192.168.1.0/24,LocalSubnet"));
            // The same keyword is refused when localAddresses is true; the next lines check a
            // falling range and a prefix length of 300, beyond the 32 an IPv4 mask allows.
            Assert.Equal(TranslationService.GetValue("IPAddressValidation"), RuleValidation.ValidateIpAddresses("LocalSubnet", localAddresses: true));
            Assert.Equal(TranslationService.GetValue("IPRangeValidation"), RuleValidation.ValidateIpAddresses("10.0.0.9-10.0.0.1"));
            Assert.Equal(TranslationService.GetValue("SubnetMaskValidation"), RuleValidation.ValidateIpAddresses("192.168.1.0/300"));
        }
    }
}
