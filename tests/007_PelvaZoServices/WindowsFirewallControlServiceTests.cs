using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Tests.PelvaZo;
using WindowsFirewallControl;
using Xunit;

namespace PelvaZo.Tests.Services
{
    public class WindowsFirewallControlServiceTests
    {
        [Fact]
        public async Task Logs_are_read_for_the_blocked_or_permitted_connections_asked_and_a_failed_read_keeps_none()
        {
            var firewall = new Firewall();
            var service = new WindowsFirewallControlService(firewall, new AssistantProxy(new ElevatedHelper(firewall), NullLoggerFactory.Instance), NullLoggerFactory.Instance);
            var loaded = 0;
            service.LogsLoaded += () => loaded++;

            Assert.True(await service.LoadLogsAsync(10, RuleDirection.In, RuleAction.Block));
            Assert.Equal((10, 1, 5157), firewall.LastQuery);
            Assert.True(service.AreLogsLoaded);
            Assert.Single(service.Logs);
            Assert.Equal(1, loaded);

            Assert.True(await service.LoadLogsAsync(5, RuleDirection.BothWays, RuleAction.Allow));
            Assert.Equal((5, 2, 5156), firewall.LastQuery);
            Assert.Equal(RuleAction.Allow, service.LogsAction);

            firewall.Fails = true;
            Assert.False(await service.LoadLogsAsync(5, RuleDirection.Out, RuleAction.Block));
            Assert.Equal(2, loaded);
        }

        private class Firewall : IWFCService
        {
            public (int, int, int) LastQuery { get; private set; }
            public bool Fails { get; set; }

            public Task<List<Rule>> GetLogConnections(int logEntries, int direction, int eventId, bool skipMulticast, CancellationToken cancellationToken)
            {
                LastQuery = (logEntries, direction, eventId);
                return Fails ? throw new InvalidOperationException("The security log cannot be read.") : Task.FromResult(new List<Rule> { new() });
            }

            public int GetFirewallLocation() => 2;
            public bool CreateRule(Rule rule) => true;
            public bool ModifyRule(Rule rule) => true;
            public bool DeleteRule(Rule rule) => true;
            public IReadOnlyList<Rule> GetRules() => [];
            public IReadOnlyList<Rule> GetBlockRulesPerRule(FirewallNotificationData notificationData) => [];
            public IReadOnlyList<Rule> GetAllowRulesPerRule(FirewallNotificationData notificationData) => [];
            public Profile GetProfile() => Profile.Medium;
            public bool SetProfile(Profile profile) => true;
        }
    }
}
