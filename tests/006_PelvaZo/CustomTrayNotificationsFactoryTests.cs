/*
 * Checks CustomTrayNotificationsFactory, which turns each raw notification into tray parameters: a
 * view name, a tray configuration, and navigation parameters such as header, body, button names
 * and button actions. The factory receives a TamperProtectionService whose policies answer null.
 * It shares the test's EventAggregator, so button actions can be observed as
 * MainWindowOpenRequested events. Show completes the path the tray takes by building the named
 * view model through reflection and passing it the parameters, so that its buttons can be pressed.
 * The scheduler tests feed NotificationsScheduler and show its head notice in turn. The class runs
 * in the TranslationService collection because the constructor sets the shared language code.
 */
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Interfaces;
using PelvaZo.NotificationFactories;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Enums.FileShredder;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using PelvaZo.Services.Services;
using PelvaZo.Tray;
using PelvaZo.Tray.Interfaces;
using PelvaZo.TrayNotifications.ViewModels;
using Microsoft.Extensions.Logging;
using Prism.Events;
using WindowsFirewallControl;
using RegistryService = PelvaZo.Services.RegistryService;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The factory picks the tray view, options and values for each raw notification.
/// </summary>
[Collection("TranslationService")]
public class CustomTrayNotificationsFactoryTests
{
    /// <summary>
    /// The factory publishes on this aggregator, so the tests subscribe to it to see what a button
    /// asks the main window to open.
    /// </summary>
    private readonly EventAggregator _events = new();
    private readonly CustomTrayNotificationsFactory _factory;

    public CustomTrayNotificationsFactoryTests()
    {
        // LanguageCode is static and set for each test, so every translated header or body
        // compared below comes out in English.
        TranslationService.LanguageCode = "en-US";
        // No area is protected: the policies answer their defaults.
        _factory = new CustomTrayNotificationsFactory(_events, new TamperProtectionService(Fake.Of<IPoliciesService>((_, _) => null), null, new DateTimeService()),
            new OSFacilities(), new ProductionEnvironmentService());
    }

    /// <summary>
    /// As the tray shows a toast: the view named by the factory, its view model by Prism's convention, told the values.
    /// </summary>
    private static INotificationAware Show(ITrayNotificationParameters toast, ICustomTrayNotificationService tray)
    {
        // Appends Model to the view name inside the view model namespace; a ViewName of
        // RTPBlockedNotificationView gives RTPBlockedNotificationViewModel, which is the type the
        // first test expects.
        var type = typeof(SimpleNotificationViewModel).Assembly.GetType($"PelvaZo.TrayNotifications.ViewModels.{toast.ViewName}Model");
        // Fills the first constructor's parameters by type: the given tray service, the null
        // logger factory, and null for everything else.
        var services = type.GetConstructors()[0].GetParameters().Select(p => p.ParameterType == typeof(ICustomTrayNotificationService) ? (object)tray
            : p.ParameterType == typeof(ILoggerFactory) ? NullLoggerFactory.Instance : null).ToArray();
        var viewModel = (INotificationAware)Activator.CreateInstance(type, services);
        // The view model takes its displayed values from these parameters, so the properties
        // asserted afterwards come from the factory's output.
        viewModel.OnNotify(toast.NavigationParameters);
        return viewModel;
    }

    [Fact]
    public void A_blocked_threat_shows_in_the_RTP_blocked_toast_with_its_name_path_and_quarantine()
    {
        var notification = new RtpThreatNotification(NotificationType.RtpBlockedMalware, "RTPBlockedNotification", "7", 3,
            "Trojan.Agent", 0, "C:/Users/me/Downloads/setup.exe");
        var closes = new List<string>();
        // Each call to the tray service is recorded as its method name followed by its first
        // argument and answered with null.
        var tray = Fake.Of<ICustomTrayNotificationService>((method, args) =>
        {
            closes.Add($"{method.Name} {args[0]}");
            return null;
        });

        var toast = Assert.IsType<RTPBlockedNotificationViewModel>(Show(_factory.Create(notification), tray));

        Assert.Equal("Trojan.Agent", toast.Name);
        Assert.Equal("C:/Users/me/Downloads/setup.exe", toast.Path);
        Assert.True(toast.ShowSecondaryButton);
        IMainWindowNavigationPayload opened = null;
        _events.GetEvent<MainWindowOpenRequested>().Subscribe(p => opened = p);
        // The primary button both closes the toast through the tray service and asks for the main
        // window.
        toast.PrimaryButtonClickedCommand.Execute();
        Assert.Equal(["CloseCurrentNotification cta1_clicked"], closes);
        // The payload must carry a primary modal type, and that type must be the detection
        // history.
        Assert.Equal(PrimaryModalType.DetectionHistory, Assert.IsAssignableFrom<IMainWindowOpenEventPayload<PrimaryModalType>>(opened).ModalType);
        // The tab is read from the payload's navigation parameters: quarantined items, where the
        // blocked file went.
        Assert.Equal(DetectionHistoryTab.QuarantinedItems, opened.NavigationParameters.GetValue<DetectionHistoryTab>("tab"));
    }

    [Fact]
    public void A_failed_renewal_toast_opens_My_Account_to_update_the_payment()
    {
        var toast = Show(_factory.Create(new AutoRenewalFailedNotification("AutoRenewalFailed", TimeSpan.FromDays(5))),
            Fake.Of<ICustomTrayNotificationService>((_, _) => null));

        Assert.Equal(TranslationService.GetValue("Updatepaymentinfo"), ((SimpleNotificationViewModel)toast).ButtonTextPrimary);
        // Browser.Opened runs the command and gives back what it opened; this is compared with My
        // Account's URL from a new ProductionEnvironmentService, the same service type the factory
        // was given.
        var opened = Browser.Opened(((SimpleNotificationViewModel)toast).PrimaryButtonClickedCommand.Execute);

        Assert.Equal(new Uri(new ProductionEnvironmentService().MyAccountURL), opened);
    }

    [Fact]
    public void Scheduled_notices_become_toasts_in_the_schedulers_order()
    {
        // No registry here: RegistryService answers its default, notices are grouped.
        var scheduler = new NotificationsScheduler(new NotificationMetadataFactory(new RegistryService(NullLoggerFactory.Instance)), NullLoggerFactory.Instance);
        var scan = new ScanNotification("ScanNotification", hasDetections: true);
        var website = new WebsiteBlockedNotification("WebsiteBlockedNotification", "1", false, "list",
            "bad.example", "192.0.2.7", 443, "C:/apps/browser.exe", true, true, 0);
        scheduler.Add(scan);
        scheduler.Add(website);

        // As CustomTrayNotificationService does: the head is shown, and its close takes it off.
        var shown = new List<ITrayNotificationParameters>();
        // Capped at three rounds: only two notices are expected, and the cap ends the loop if
        // TryRemove ever left the head in place, so that the assertion reports a third toast
        // instead of the test hanging.
        for (var i = 0; i < 3 && scheduler.Peek() is { } next; i++)
        {
            shown.Add(_factory.Create(next));
            // Removing by ID lets the next Peek return the following notice.
            scheduler.TryRemove(next.ID);
        }

        // Fixes the order: the scan notice, added first, comes first.
        Assert.Collection(shown,
            toast =>
            {
                Assert.Equal(CustomTrayNotificationsFactory.SIMPLE_VIEW, toast.ViewName);
                Assert.Equal("Scan complete", toast.NavigationParameters.GetValue<string>("header"));
                Assert.Equal("One or more threats were detected. View the scan results and take action now.",
                    toast.NavigationParameters.GetValue<string>("body"));
                IMainWindowNavigationPayload opened = null;
                _events.GetEvent<MainWindowOpenRequested>().Subscribe(p => opened = p);
                // The primary action is stored as a plain Action and invoked directly, with no
                // view model in between.
                toast.NavigationParameters.GetValue<Action>("buttonActionPrimary")();
                // The ?. lets a missing event fail on the comparison instead of with a
                // NullReferenceException.
                Assert.Equal(OpenReason.Notification, opened?.OpenReason);
            },
            toast => Assert.Equal(CustomTrayNotificationsFactory.WEBSITE_BLOCKED_VIEW, toast.ViewName));
    }

    [Fact]
    public void A_driver_prompt_being_shown_is_not_pushed_aside_by_a_heavier_notice()
    {
        var scheduler = new NotificationsScheduler(new NotificationMetadataFactory(new RegistryService(NullLoggerFactory.Instance)), NullLoggerFactory.Instance);
        var reasons = new List<string>();
        // Each showing raises NotificationAvailable with a reason.
        scheduler.NotificationAvailable += (_, _, reason) => reasons.Add(reason);
        var prompt = new RtpActionPromptedBlockedDriverNotification("RtpActionPromptedBlockedDriverNotification", null);

        scheduler.Add(prompt);
        scheduler.Add(new ScanNotification("ScanNotification", hasDetections: true));

        // Only the prompt's own showing: the scan waits until the user has answered the prompt.
        Assert.Equal([string.Empty], reasons);
    }

    [Fact]
    public void WebsiteBlocked_replaces_its_category_and_hands_on_the_file_name()
    {
        var notification = new WebsiteBlockedNotification("WebsiteBlockedNotification", "1", false, "list",
            "bad.example", "192.0.2.7", 443, "C:/apps/browser.exe", true, true, 0);

        var result = _factory.Create(notification);

        Assert.Equal(CustomTrayNotificationsFactory.WEBSITE_BLOCKED_VIEW, result.ViewName);
        // The tray category is overridden with the view name itself.
        Assert.Equal(result.ViewName, result.TrayConfiguration.OverrideCategory);
        Assert.Equal("bad.example", result.NavigationParameters.GetValue<string>("domain"));
        // fileName is the last segment of the process path given to the notification.
        Assert.Equal("browser.exe", result.NavigationParameters.GetValue<string>("fileName"));
        Assert.Equal("Website blocked", result.NavigationParameters.GetValue<string>("header"));
    }

    [Theory]
    [InlineData(-24, "buttonRenewAndKeepMyData")]
    [InlineData(-10, "buttonRenewNow")]
    public void Expired_license_takes_its_copy_by_day(int days, string automationId)
    {
        // A negative span means the licence expired that many days ago; 24 and 10 days ago lead to
        // different button copy.
        var notification = new LicenseExpiredNotification("license", TimeSpan.FromDays(days), false, false);

        var result = _factory.Create(notification);

        Assert.Equal(CustomTrayNotificationsFactory.SIMPLE_VIEW, result.ViewName);
        // Expired-licence toasts stay until the user dismisses them.
        Assert.False(result.TrayConfiguration.AutoDismiss);
        Assert.Equal(automationId, result.NavigationParameters.GetValue<string>("buttonNamePrimary"));
        // The translation key is the automation id without its button prefix, so buttonRenewNow
        // looks up RenewNow.
        Assert.Equal(TranslationService.GetValue(automationId.Substring("button".Length)),
            result.NavigationParameters.GetValue<string>("buttonTextPrimary"));
    }

    [Fact]
    public void Every_notice_the_program_raises_gives_a_toast_with_its_own_title()
    {
        // One of each notification kind, with the VPN connection notice in both states; the null
        // arguments are details this check does not read.
        IRawNotification[] raised =
        [
            new ScanNotification("scan"), new RebootNotification("reboot"), new SupportToolNotification("support", true),
            new ProtectionDisabledNotification("rtp"), new ScanNewDownloadsNotification("downloads"),
            new ScanReminderNotification("reminder"), new SecurityAdvisorNotification("advisor"), new UpdateNotification("update"),
            new LicenseExpiredNotification("trial", TimeSpan.FromDays(2), true, false), new AutoRenewalFailedNotification("grace", TimeSpan.FromDays(3)),
            new TrialResetNotification("reset"), new TrialLifecycleNotification("lifecycle", LifecycleNotificationType.Settings),
            new RtpActionPromptedNotification("prompt", 1u, 0, "PUP.Optional", 0, "C:/x"),
            new MwacActionPromptedNotification("prompt", 1u, "Trojan", 0, "C:/x"),
            new RtpActionPromptedAmsiNotification("prompt", null), new RtpActionPromptedBlockedDriverNotification("prompt", null),
            new RtpThreatNotification("rtp", null), new RtpThreatAmsiNotification("rtp", null), new RtpThreatBlockedDriverNotification("rtp", null),
            new QuarantineItemAddedNotification("quarantine", null), new ArwThreatNotification("arw", null, true),
            new ExploitBlockedNotification("exploit", null), new MassUnquarantineCompletedNotification("unquarantine"),
            new VpnConnectionNotification("vpn", VpnState.Connected), new VpnConnectionNotification("vpn", VpnState.Disconnected),
            new VpnAutoConnectNotification("vpn", _VPNAutoConnectReason.VPNCR_WifiConnectedInsecure),
            new VpnReconnectFromPauseNotification("vpn"), new FileShredderNotification("shredder", ShredderStatus.Error, 1, 2, 3),
            new OutgoingConnectionBlockedNotification("firewall", "rule", "C:/app.exe", RuleAction.Block, RuleDirection.Out),
            new MonthlySummaryNotification("summary"), new FreeVPNBandwidthNotification("free", FreeVpnQuotaStatus.Over),
            new WebcamAccessNotification("webcam", "C:/apps/cam.exe"), new WelcomeToMb5Notification("welcome"),
        ];

        foreach (var notification in raised)
        {
            // With ?., a null result from Create gives a null header, which fails the next
            // assertion with the notification's type name as its message.
            var header = _factory.Create(notification)?.NavigationParameters.GetValue<string>("header");
            Assert.False(string.IsNullOrEmpty(header), notification.GetType().Name);
            // Neither the missing-string marker nor the translated Unknown counts as a title.
            Assert.DoesNotContain(header, new[] { "STRING-NOT-ADDED", TranslationService.GetValue("Unknown") });
        }
    }
}
