/*
 * Turns one call to action of a shown message into an effect. Execute first tries to work out a
 * URL, taken from the action's own Url, from the account address in the environment service, or
 * from a cart or upgrade link built from the VAR ID, and opens it through the OS facilities. Only
 * when no URL results does it look the action up in the static PageCommands table and publish the
 * matching AutomationCommand on the Prism event aggregator. Any other action is logged as a
 * warning, and no state is kept between calls.
 */
using Microsoft.Extensions.Logging;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Iris;
using PelvaZo.Services.Iris.Interfaces;
using PelvaZo.Services.Iris.Models.ControlStatementChain;
using Prism.Events;

namespace PelvaZo.Services.Services;

/// <summary>
/// Carries out the call to action an Iris message's button names: links open in the browser (the
/// cart and the upgrade page with the given VAR ID), pages of the program open through the
/// automation command the program already answers.
/// </summary>
public class IrisCommandService : IIrisCommandService
{
    /// <summary>
    /// Keys are compared with the default case-sensitive ordinal comparer, so an action must match
    /// its constant exactly. The initializer uses the indexer, so two constants with the same
    /// string would leave only the later mapping instead of throwing. Both report actions lead to
    /// the same ShowReports command.
    /// </summary>
    private static readonly Dictionary<string, AutomationCommand> PageCommands = new()
    {
        [CommonIrisTargetActions.ShowMB3Reports] = AutomationCommand.ShowReports,
        [CommonIrisTargetActions.ShowDetectionHistory] = AutomationCommand.ShowReports,
        [CommonIrisTargetActions.ShowIrisPopupFromTray] = AutomationCommand.ShowIrisPopupFromTray,
        [CommonIrisTargetActions.StartTrial] = AutomationCommand.Trial,
        [CommonIrisTargetActions.ShowDashboard] = AutomationCommand.ShowDashboard,
        [CommonIrisTargetActions.ShowQuarantine] = AutomationCommand.ShowQuarantine,
        [CommonIrisTargetActions.ShowProtection] = AutomationCommand.ShowProtection,
        [CommonIrisTargetActions.ShowActivation] = AutomationCommand.ShowActivation,
        [CommonIrisTargetActions.ShowTrialSummary] = AutomationCommand.ShowTrialSummary,
        [CommonIrisTargetActions.StartBackgroundScan] = AutomationCommand.ThreatScan,
        [CommonIrisTargetActions.StartScanOpenUi] = AutomationCommand.ShowScanPage,
        [CommonIrisTargetActions.ShowVpn] = AutomationCommand.ShowVpnPanel,
        [CommonIrisTargetActions.ShowSettingsGeneral] = AutomationCommand.ShowSettings,
        [CommonIrisTargetActions.ShowScanScheduler] = AutomationCommand.ShowScanScheduler,
        [CommonIrisTargetActions.ShowIdentity] = AutomationCommand.ShowIdentity,
        [CommonIrisTargetActions.ShowScamGuard] = AutomationCommand.ShowScamGuard,
        [CommonIrisTargetActions.ShowPrivacyControls] = AutomationCommand.ShowPrivacyControls,
    };

    private readonly IEventAggregator _eventAggregator;
    private readonly IOSFacilities _osFacilities;
    private readonly ICartUrlService _cartUrlService;
    private readonly ILicensingUrlService _licensingUrlService;
    private readonly IEnvironmentService _environmentService;
    private readonly ILogger _logger;

    public IrisCommandService(IEventAggregator eventAggregator, IOSFacilities osFacilities, ICartUrlService cartUrlService,
        ILicensingUrlService licensingUrlService, IEnvironmentService environmentService, ILoggerFactory loggerFactory)
    {
        _eventAggregator = eventAggregator;
        _osFacilities = osFacilities;
        _cartUrlService = cartUrlService;
        _licensingUrlService = licensingUrlService;
        _environmentService = environmentService;
        _logger = loggerFactory.CreateLogger<IrisCommandService>();
    }

    /// <summary>A button without a call to action only closes its message.</summary>
    public void Execute(Message message, CallToAction callToAction, string varId = "")
    {
        // A null call to action returns before anything else, so nothing is opened, published or
        // logged.
        if (callToAction == null)
        {
            return;
        }

        // The switch arms match the action string exactly. A null Action, like any unlisted one,
        // falls to the discard arm and gives null, which sends control on to the page lookup
        // below.
        var url = callToAction.Action switch
        {
            CommonIrisTargetActions.OpenLink or CommonIrisTargetActions.OpenCartLink or CommonIrisTargetActions.OpenLinkKnowledgeBase
                or CommonIrisTargetActions.OpenLinkBlog => callToAction.Url,
            CommonIrisTargetActions.OpenLinkMyAccount => _environmentService.MyAccountURL,
            CommonIrisTargetActions.OpenLinkProductCart => _cartUrlService.BuildBuyAppUrl(varId),
            CommonIrisTargetActions.ShowUpgrade => _licensingUrlService.GetUpgradeLink(varId),
            _ => null
        };

        // Because the test is IsNullOrEmpty, a link action whose Url is empty also falls through,
        // and it ends in the warning unless its action string is also a PageCommands key. A
        // non-empty but relative or malformed URL makes the Uri constructor throw, and nothing
        // here catches that.
        if (!string.IsNullOrEmpty(url))
        {
            _osFacilities.OpenUrl(new Uri(url));
        }
        else if (PageCommands.TryGetValue(callToAction.Action ?? string.Empty, out var command))
        {
            // The lookup key was coalesced to an empty string just above because
            // Dictionary.TryGetValue throws on a null key.
            _eventAggregator.GetEvent<AutomationEvent>().Publish(command);
        }
        else
        {
            // The message is only read here, through ?., so a null message still gets its warning
            // logged, with a null id.
            _logger.LogWarning("Iris message {MessageId}: call to action '{Action}' is not carried out here.", message?.Id, callToAction.Action);
        }
    }
}
