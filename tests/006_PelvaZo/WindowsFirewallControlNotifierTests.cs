/*
 * Checks when the firewall notifier turns a blocked connection from the VPN service's log into a
 * notification. Fakes capture the notifier's log subscription, collect whatever it adds to the
 * notifications manager, and answer the firewall's location and rules. A connection is not
 * reported while an allow rule for its program covers its address and port at the current
 * location. Inbound entries are not reported, and the same connection is reported only once.
 */
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Models.NotificationModels;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using WindowsFirewallControl;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

public class WindowsFirewallControlNotifierTests
{
    /// <summary>The shared fake under the name other tests reach it by.</summary>
    public class Fake : global::PelvaZo.Tests.PelvaZo.Fake
    {
    }

    [Fact]
    public void BlockedConnection_IsNotifiedOnce_UnlessAnEnabledRuleCoversItsPortAddressAndLocation()
    {
        // Filled in when the notifier subscribes; the test then calls it directly to feed in log
        // batches.
        Action<List<FirewallNotificationData>> logsArrived = null;
        var vpn = Fake.Of<IVPNService>((method, args) =>
        {
            // An event subscription reaches the fake as a call to the add_ accessor, with the
            // handler as its only argument.
            if (method.Name == "add_FirewallNotificationDataChanged")
            {
                logsArrived = (Action<List<FirewallNotificationData>>)args[0];
            }

            return null;
        });
        var shown = new List<OutgoingConnectionBlockedNotification>();
        var notifications = Fake.Of<INotificationsManager>((method, args) =>
        {
            if (method.Name == nameof(INotificationsManager.Add))
            {
                shown.Add((OutgoingConnectionBlockedNotification)args[0]);
            }

            return null;
        });
        var allow = new Rule { Program = @"C:\Apps\app.exe", RemotePorts = "80,400-500", RemoteAddresses = "192.0.2.9,10.0.0.0/255.255.255.0", Protocol = 256, Location = 1 | 2 };
        var firewall = Fake.Of<IWFCService>((method, _) => method.Name switch
        {
            nameof(IWFCService.GetFirewallLocation) => 2,
            nameof(IWFCService.GetAllowRulesPerRule) => new List<Rule> { allow },
            nameof(IWFCService.GetBlockRulesPerRule) => new List<Rule>(),
            _ => null
        });
        _ = new WindowsFirewallControlNotifier(notifications, vpn, firewall, NullLoggerFactory.Instance);
        List<FirewallNotificationData> Log(string address, string direction = "Outbound") =>
            [new() { ProcessName = @"C:\Apps\app.exe", RemoteIpAddress = address, RemotePort = 443, LocalPort = 50000, Protocol = 6, Direction = direction }];

        logsArrived(Log("10.0.0.7"));
        // This address is outside the rule, but the entry is inbound, so nothing is raised.
        logsArrived(Log("10.0.1.7", "Inbound"));
        Assert.Empty(shown);

        logsArrived(Log("10.0.1.7"));
        // The same outbound connection a second time adds no further notification.
        logsArrived(Log("10.0.1.7"));
        var notification = Assert.Single(shown);
        Assert.Equal(@"C:\Apps\app.exe", notification.RuleData.Program);
        Assert.Equal(RuleDirection.Out, notification.RuleData.Direction);

        allow.Location = 4;
        logsArrived(Log("10.0.0.8"));
        Assert.Equal(2, shown.Count);
    }
}
