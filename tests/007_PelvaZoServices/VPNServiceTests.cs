using System;
using System.Collections.Generic;
using System.Linq;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using Xunit;

namespace PelvaZo.Tests.Services
{
    /// <summary>The VPN through the protection service's VPN controller.</summary>
    [Collection(ProtectionServiceCollection.Name)]
    public sealed class VPNServiceTests : ProtectionServiceTest
    {
        private readonly CymeTro _settings;
        private readonly VPNService _vpnService;
        private readonly List<(VpnState, _VPNStatusCode)> _states = new();

        public VPNServiceTests()
        {
            _settings = new CymeTro(_valreTec, new PoliciesService(_valreTec, _unsubscription, NullLoggerFactory.Instance), NullLoggerFactory.Instance);
            _vpnService = new VPNService(_valreTec, _settings, NullLoggerFactory.Instance);
            _valreTec.Connect();
            _vpnService.VpnStateChanged += (state, code) => _states.Add((state, code));
        }

        /// <summary>The licence is never paid and reports no free VPN, so no region may be connected to.</summary>
        [Fact]
        public void A_free_install_is_refused_every_region_and_a_region_change_reads_back()
        {
            var selected = new List<(string, string)>();
            _vpnService.SelectedServerRegionChanged += (exit, entry) => selected.Add((exit, entry));

            _vpnService.Connect();
            _vpnService.SetSelectedRegion("de_fra", "se_sto");
            _vpnService.Connect();

            Assert.Equal(VpnState.Disconnected, _vpnService.VpnState);
            Assert.Equal(Enumerable.Repeat((VpnState.Disconnected, _VPNStatusCode.VPNStatusCodeNotEntitled), 2), _states);
            Assert.False(_settings.GetModel<ApplicationSettings>().WasVpnUsed);
            Assert.Equal([("de_fra", "se_sto")], selected);
            _vpnService.GetSelectedRegion(out string exitServer, out string entryServer);
            Assert.Equal(("de_fra", "se_sto"), (exitServer, entryServer));
            Assert.Contains(_vpnService.ServerRegionList.ServerRegions, region => region.UniqueID == "de_fra");
            Assert.Throws<ArgumentException>(() => _vpnService.SetSelectedRegion("xx_none", string.Empty));
        }

        [Fact]
        public void A_pause_counts_down_to_the_reconnect_and_a_disconnect_ends_it()
        {
            _vpnService.PauseVPN(VPNPauseType.Pause15Mins);

            Assert.Equal(VpnState.Paused, _vpnService.VpnState);
            Assert.Equal(15 * 60, _vpnService.PauseSecondsRemaining);
            Assert.True(_vpnService.ScheduledReconnectTickCount > (ulong)Environment.TickCount64);

            _vpnService.Disconnect();

            Assert.Equal(VpnState.Disconnected, _vpnService.VpnState);
            Assert.Equal(0, _vpnService.PauseSecondsRemaining);
        }

        [Fact]
        public void Connection_rules_and_settings_read_back_with_their_events()
        {
            var rules = new List<int>();
            bool? killSwitch = null;
            _vpnService.ConnectionRulesListChanged += list => rules.Add(list.Count);
            _vpnService.KillSwitchEnabledChanged += enabled => killSwitch = enabled;
            var bypass = new ConnectionRule { RuleAction = _VPNConnectionRuleAction.VPNConnectionRuleActionBypassVpn, RuleType = _VPNConnectionRuleType.VPNConnectionRuleTypePortNumber, Target = "8080" };

            _vpnService.AddConnectionRule(bypass);
            _vpnService.AddConnectionRule(new ConnectionRule { RuleAction = _VPNConnectionRuleAction.VPNConnectionRuleActionRequireVpn, RuleType = _VPNConnectionRuleType.VPNConnectionRuleTypeFilePath, Target = @"C:\mail.exe" });
            _vpnService.RemoveConnectionRule(bypass);
            _vpnService.KillSwitchEnabled = true;

            Assert.Equal([1, 2, 1], rules);
            Assert.Equal(@"C:\mail.exe", _vpnService.ConnectionRules.Single().Target);
            Assert.Equal(0, _vpnService.GetRulesCount(_VPNConnectionRuleAction.VPNConnectionRuleActionBypassVpn));
            Assert.True(_vpnService.KillSwitchEnabled);
            Assert.True(killSwitch);
            Assert.Throws<ArgumentException>(() => _vpnService.RemoveConnectionRule(bypass));
        }
    }
}
