/*
 * Runs one pass over a control statement chain, deciding which messages to activate and which
 * client flags to set or clear. Run resets the per-pass flags, removes expired client flags and
 * calls ExecuteControlStatement on the root statement. Each statement is gated by its evaluation
 * mode, its date range and its conditionals, which all must hold. A statement that passes records
 * its execution in the persisted settings, then dispatches its actions: nested statements
 * recursively, measurements to the log, and messages through validation into a target list. Client
 * flag actions are held back until the other actions have run. After the pass, Run hands the
 * collected targets to the target service and persists when drop-off telemetry was last sent.
 * Server-evaluated statements download a chain, which a fresh instance built from the same
 * services runs as a full pass of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Extensions.Logging;
using PelvaZo.Core.Extensions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Iris.Events;
using PelvaZo.Services.Iris.Interfaces;
using PelvaZo.Services.Iris.Models.ControlStatementChain;
using Prism.Events;
using Serilog;
using Action = PelvaZo.Services.Iris.Models.ControlStatementChain.Action;

namespace PelvaZo.Services.Iris.Interpreter
{
    /// <summary>
    /// Every constructor dependency is copied into a readonly field, and
    /// ExecuteServerControlStatement passes that same set to the nested interpreter it builds.
    /// </summary>
    public class IrisInterpreter(
        IEventAggregator eventAggregator,
        IConditionalExpressionEvaluator conditionalExpressionEvaluator,
        ICymeTro cymeTro,
        IOSFacilities osFacilities,
        IIrisApi irisApi,
        ITelemetryService telemetryService,
        IPoliciesService policiesService,
        IIrisTargetService irisTargetService,
        ICustomizationService customizationService,
        ILicenseService licenseService,
        ILicensingUrlService licensingUrlService,
        IDateTimeService dateTimeService,
        ILoggerFactory loggerFactory) : IIrisInterpreter
    {
        #region Fields
        private readonly IEventAggregator _eventAggregator = eventAggregator;
        private readonly IConditionalExpressionEvaluator _conditionalExpressionEvaluator = conditionalExpressionEvaluator;
        private readonly ICymeTro _cymeTro = cymeTro;
        private readonly IOSFacilities _osFacilities = osFacilities;
        private readonly IIrisApi _irisApi = irisApi;
        private readonly ITelemetryService _telemetryService = telemetryService;
        private readonly IPoliciesService _policiesService = policiesService;
        private readonly IIrisTargetService _irisTargetService = irisTargetService;
        private readonly ICustomizationService _customizationService = customizationService;
        private readonly ILicenseService _licenseService = licenseService;
        private readonly ILicensingUrlService _licensingUrlService = licensingUrlService;
        private readonly IDateTimeService _dateTimeService = dateTimeService;
        /// <summary>
        /// Assigned only by SetLogger; LogMessage writes to it through a null-conditional call, so
        /// until SetLogger runs the per-step trace is dropped and only warnings reach _logger.
        /// </summary>
        private Serilog.ILogger _irisDebugLogger;
        private readonly ILoggerFactory _loggerFactory = loggerFactory;
        /// <summary>
        /// Receives only the entries LogMessage flags as warnings, such as missing assets and
        /// unknown action types, without the timestamp or indentation.
        /// </summary>
        private readonly ILogger<IrisInterpreter> _logger = loggerFactory.CreateLogger<IrisInterpreter>();

        /// <summary>
        /// Set by Run and read by ExecuteControlStatement to resolve each action's asset ID in the
        /// chain's asset dictionaries.
        /// </summary>
        private ControlStatementChain? _controlStatementChain;
        /// <summary>
        /// Messages accepted during the current pass; Run clears it before the pass and passes it
        /// to UpdateActiveTargets afterwards, and ExecuteControlStatement compares its count to see
        /// whether actions added a target.
        /// </summary>
        private readonly List<Message> _newActiveTargets = new();
        /// <summary>
        /// Passed to the API when a server control statement chain is downloaded.
        /// </summary>
        private string? _machineId;
        private DateTime _serviceStartTime;
        /// <summary>
        /// Incremented once for each statement whose actions ran and sent with every telemetry
        /// event; Run never resets it, so it keeps counting across passes on the same instance.
        /// </summary>
        private int _executionCount = 0;
        private readonly bool _logDuringDevelopment = cymeTro.GetModel<IrisSettings>()?.DebugControlStatementChainPath?.Length > 0;

        // Drop off telemetry is intentionally sent for a handful of executions per day,
        // add configurable wait time before sending the next bit of data.
        private DateTime _lastDropOffTelemetrySent = DateTime.MinValue;
        /// <summary>
        /// Recomputed at the start of every Run from the stored last-report time and the cooldown;
        /// every telemetry branch below checks it first.
        /// </summary>
        private bool _sendDropOffTelemetry;

        // Toaster messages have a configurable wait time before the first one can be shown,
        // and shouldn't be displayed if there already is one (e.g. from a previous execution run)
        private bool _toasterMessagesCanBeShown;
        /// <summary>
        /// Set by HandleXamlToasterMessage once it accepts a toaster, so a pass activates at most
        /// one toaster.
        /// </summary>
        private bool _toasterMessageActivatedThisRun;

        // Messages shouldn't be shown if Messages are disabled by customization
        private bool _messagesDisabledByCustomization = false;
        #endregion

        #region Constants
        private const int INITIAL_INDENT_LEVEL = 2;                             // the root control statement starts at this indentation level
        private const int SPACES_PER_INDENT = 2;                                // output logs using this number of spaces per indentation level
        /// <summary>
        /// Fallback template key that IsTemplateDataValidForLanguage uses when the message has no
        /// template for the display language.
        /// </summary>
        private const string DEFAULT_TEMPLATE_LANGUAGE = "default";

        // Used in various fields / properties
        private const string SERVER = "server";
        /// <summary>
        /// CONTINUOUS, REALTIME and ONCE are compared with a statement's EvaluationMode; NONE, ALL,
        /// TRUE and FALSE with its two reporting-mode fields.
        /// </summary>
        private const string CONTINUOUS = "continuous";
        private const string REALTIME = "realtime";
        private const string ONCE = "once";
        private const string NONE = "none";
        private const string ALL = "all";
        private const string FALSE = "false";
        private const string TRUE = "true";
        /// <summary>
        /// These four strings are the only ActionableType values the action switch handles; any
        /// other value is logged as an error.
        /// </summary>
        private const string CLIENTFLAG = "ClientFlag";
        private const string CONTROLSTATEMENT = "ControlStatement";
        private const string MEASUREMENT = "Measurement";
        private const string MESSAGE = "Message";

        /// <summary>
        /// A client flag whose value is exactly this placeholder gets a random integer from 0 to
        /// 9999 in its place when it is set.
        /// </summary>
        private const string MERSENNE_TWISTER_INTEGER = "{{mersenne_twister_integer}}";
        /// <summary>
        /// A flag is treated as a cooldown only when its name starts with JOURNEY_PREFIX and its
        /// value is wrapped in COOLDOWN_PREFIX and COOLDOWN_SUFFIX; the day count is clamped to
        /// COOLDOWN_MINIMUM through COOLDOWN_MAXIMUM.
        /// </summary>
        private const string JOURNEY_PREFIX = "campaign.journey";
        private const string COOLDOWN_PREFIX = "{{cooldown_";
        private const string COOLDOWN_SUFFIX = "}}";
        private const int COOLDOWN_MINIMUM = 0;
        private const int COOLDOWN_MAXIMUM = 365;

        // Used for Message.content_type
        private const string XAML = "xaml";
        private const string HTML = "html";
        private const string JSON = "json";
        private const string PNG = "png";
        private const string QML = "qml";
        private const string TEXT = "text";


        /// <summary>
        /// Matched as case-insensitive substrings of a message's Category; a match exempts a
        /// toaster from the user's marketing opt-out and from the 24-hour license-change cooldown.
        /// </summary>
        private static readonly List<string> s_ignoreMarketingSettingNotificationCategories = new() { "updates", "support" };
        /// <summary>
        /// Only calls to action with one of these actions have their URL checked against the allow
        /// list in CheckTemplateUrls.
        /// </summary>
        private static readonly List<string> s_callsToActionWithUrls = new() { "cta-link", "cta-link-cart", "cta-link-kba", "cta-link-blog" };
        /// <summary>
        /// Toaster views in this list are skipped when the system high-contrast theme is on.
        /// </summary>
        private static readonly List<string> s_contrastIssueTemplates = new() { "IrisNotificationTemplateFullAssetView" };

        #endregion

        #region Methods
        /// <summary>
        /// Passing the same logger to the conditional evaluator keeps its trace lines in the same
        /// output as the interpreter's.
        /// </summary>
        public void SetLogger(Serilog.ILogger logger)
        {
            _irisDebugLogger = logger;
            _conditionalExpressionEvaluator.SetLogger(logger);
        }
        /// <summary>
        /// Only ever returns true; a failure such as an unparsable server chain surfaces as an
        /// exception that propagates out of the recursive pass.
        /// </summary>
        public async Task<bool> Run(ControlStatementChain controlStatementChain, string machineId, DateTime serviceStartTime)
        {
            _controlStatementChain = controlStatementChain;
            _machineId = machineId;
            _serviceStartTime = serviceStartTime;
            _newActiveTargets.Clear();

            // Tell Iris Health to focus on drop-off: except for basic data fields, do not send
            // anything unless the user appears to be dropping off.
            DateTime now = _dateTimeService.UtcNow;
            // Settings are read once here for the thresholds; the write-back at the end reads them
            // again because the pass updates them through AddOrUpdate.
            IrisSettings irisSettings = _cymeTro.GetModel<IrisSettings>();
            TimeSpan dropOffCoolDownPeriod = TimeSpan.FromSeconds(irisSettings.DropoffTelemetryCooldownSeconds);
            // With a cooldown of 3600 seconds and a last report at 10:00, a run at 10:30 gives
            // false and a run at 11:00:01 gives true.
            _sendDropOffTelemetry = now > irisSettings.LastDropOffReportSent + dropOffCoolDownPeriod;
            LogMessage($"Drop-off telemetry last sent on {irisSettings.LastDropOffReportSent:s}Z, " +
                $"setting 'sending drop-off telemetry' flag to {_sendDropOffTelemetry}");

            // The three per-pass flags are reset so a value left from the previous run can't carry
            // over.
            _toasterMessagesCanBeShown = false;
            _toasterMessageActivatedThisRun = false;
            _messagesDisabledByCustomization = false;
            // When a toaster is already on screen, all three flags stay false, so no toaster is
            // accepted and the customization opt-out is not applied to other messages in this
            // pass.
            if (!_irisTargetService.ToasterMessageIsVisible)
            {
                TimeSpan initialToasterDisplayPeriod = TimeSpan.FromSeconds(irisSettings.InitialToasterDisplaySeconds);
                // With InitialToasterDisplaySeconds at 300 and the service started at 12:00:00, a
                // pass at 12:04 can't show toasters and one at 12:05:01 can.
                _toasterMessagesCanBeShown = now > serviceStartTime + initialToasterDisplayPeriod;
                if (_toasterMessagesCanBeShown)
                {
                    // Customization is checked only once toasters are allowed; the flag it sets
                    // blocks every message in ExecuteMessage unless a matching conditional grants
                    // an exception.
                    _messagesDisabledByCustomization = _customizationService
                        .GetCustomizations(CustomizableModule.IrisMessaging)
                        .Contains(CustomizationType.ExcludeFromIrisMessaging);
                }
            }

            LogMessage($"{now - serviceStartTime} since Iris service was started, " +
                $"{(_toasterMessagesCanBeShown ? "can" : "*can't* yet")} display toaster messages");
            LogMessage($"Iris messages disabled by customization: {_messagesDisabledByCustomization}");

            LogMessage("Removing expired client flags");
            // Runs before the interpreter pass, so expired flags are already gone from the
            // settings while statements are evaluated.
            RemoveExpiredClientFlags(INITIAL_INDENT_LEVEL);

            LogMessage("Starting interpreter pass");
            // The whole chain is walked from this call; nested statements recurse one indentation
            // level deeper.
            await ExecuteControlStatement(_controlStatementChain.RootControlStatement, INITIAL_INDENT_LEVEL);

            LogMessage("Updating active targets");
            // Called even when nothing qualified, in which case an empty list is passed.
            _irisTargetService.UpdateActiveTargets(_newActiveTargets);

            LogMessage("Finished interpreter pass updating settings");
            IrisSettings updatedSettings = _cymeTro.GetModel<IrisSettings>();
            // _lastDropOffTelemetrySent stays at DateTime.MinValue until a telemetry call stamps
            // it, so this comparison is false and nothing is written when no telemetry was sent.
            if (updatedSettings.LastDropOffReportSent < _lastDropOffTelemetrySent)
            {
                _cymeTro.AddOrUpdate<IrisSettings>(settings => 
                {
                    settings.LastDropOffReportSent = _lastDropOffTelemetrySent;
                });
            }

            return true;
        }

        /// <summary>
        /// Nested statements reached through actions recurse into this method, so the state fields
        /// are shared by the whole tree in one pass.
        /// </summary>
        public async Task ExecuteControlStatement(ControlStatement controlStatement, int indentLevel)
        {
            // A server statement first downloads its chain and runs it through a separate
            // interpreter; the statement is still evaluated locally afterwards, because this
            // branch doesn't return.
            if (controlStatement.Evaluator == SERVER && !string.IsNullOrWhiteSpace(controlStatement.RefUrl)
                && !controlStatement.RefUrl.Contains("qrc:/"))
            {
                await ExecuteServerControlStatement(controlStatement, indentLevel);
            }

            LogMessage($"Executing control statement {controlStatement.Id}", indentLevel);
            string evaluationMode = controlStatement.EvaluationMode;
            LogMessage($"- evaluation mode is '{evaluationMode}'", indentLevel);

            bool conditionsMet = false;
            // Continuous and realtime statements are always considered, a once statement only
            // while its persisted execution count is zero; any other mode leaves conditionsMet
            // false and the statement is skipped.
            if (evaluationMode == CONTINUOUS || evaluationMode == REALTIME 
                || (evaluationMode == ONCE && GetControlStatementExecutionCount(controlStatement.Id) == 0))
            {
                // Both ends of the range are inclusive; see DateRangeIsActive.
                conditionsMet = DateRangeIsActive(controlStatement.StartDate, controlStatement.EndDate, indentLevel);
            }

            // Each eq conditional on a recognised parameter overwrites this with its own
            // customization check, so when several match, the last one evaluated decides.
            bool messagingExceptionApplies = false;
            // An empty Conditionals array leaves conditionsMet as the date-range result, so such a
            // statement runs on its date and mode alone.
            if (conditionsMet && controlStatement.Conditionals.Length > 0)
            {
                // Per-conditional reporting: "true" reports passing conditionals, "false" failing
                // ones, "all" both; a null field counts as "none".
                string conditionalReportingMode = controlStatement.ConditionalParameterReporting ?? NONE;
                int count = controlStatement.Conditionals.Length;
                string plural = count != 1 ? "s" : string.Empty;
                LogMessage($"- evaluating {count} conditional{plural}", indentLevel);
                // Conditionals are ANDed; the first false one stops the loop, so later
                // conditionals are neither evaluated nor reported.
                foreach (Conditional conditional in controlStatement.Conditionals)
                {
                    bool result = EvaluateConditional(conditional, indentLevel);

                    if (result)
                    {
                        // Telemetry goes out only while the drop-off flag is set, and each send
                        // stamps the time that Run writes back to settings at the end of the pass.
                        if (_sendDropOffTelemetry && (conditionalReportingMode == TRUE || conditionalReportingMode == ALL))
                        {
                            LogMessage("- sending Iris conditional parameter evaluation telemetry", indentLevel);
                            _telemetryService.SendIrisConditionalParameter(
                                controlStatement.Id,
                                true,
                                _osFacilities.GetApplicationName(),
                                conditional.ConditionalParameter,
                                _executionCount,
                                conditional.MatchingOperator,
                                conditional.MatchingValue
                                );

                            _lastDropOffTelemetrySent = _dateTimeService.UtcNow;
                        }

                        // If messages are disabled by customization, check whether this is an exception
                        if (_messagesDisabledByCustomization && conditional.MatchingOperator == "eq")
                        {
                            // The parameter name is the second dot-separated segment, so
                            // "client.affiliate_id" yields "affiliate_id"; the chain itself must
                            // match the value for the exception to be considered.
                            string parameter = conditional.ConditionalParameter.Split(".")[1];
                            string value = conditional.MatchingValue;

                            if (parameter == "affiliate_id")
                            {
                                LogMessage($"- although messages are disabled by customization, " +
                                    $"the test for affiliate ID `{conditional.MatchingValue}` succeeded",
                                    indentLevel);

                                messagingExceptionApplies = _customizationService.AffiliateIdIsCustomizedForType(
                                        value,
                                        CustomizationType.ExcludeFromIrisMessaging);
                            }
                            else if (parameter == "entitlement_products_code")
                            {
                                LogMessage($"- although messages are disabled by customization, " +
                                    $"the test for entitlement `{conditional.MatchingValue}` succeeded",
                                    indentLevel);

                                messagingExceptionApplies = _customizationService.EntitlementProductsCodeIsCustomizedForType(
                                        value,
                                        CustomizationType.ExcludeFromIrisMessaging);
                            }
                            else if (parameter == "post_installation_flow_completed")
                            {
                                LogMessage($"- although messages are disabled by still being in PostInstallationFlow, " +
                                    $"the test for `{conditional.MatchingValue}` succeeded",
                                    indentLevel);

                                messagingExceptionApplies = _customizationService.PostInstallationFlowCompletedValueIsCustomizedForType(
                                        value,
                                        CustomizationType.ExcludeFromIrisMessaging);
                            }
                            else if (parameter == "partner_id")
                            {
                                LogMessage($"- although messages are disabled by customization, " +
                                    $"the test for Partner ID `{conditional.MatchingValue}` succeeded",
                                    indentLevel);

                                messagingExceptionApplies = _customizationService.PartnerIdIsCustomizedForType(
                                        value,
                                        CustomizationType.ExcludeFromIrisMessaging);
                            }
                            else if (parameter == "student_protection_program")
                            {
                                LogMessage($"- although messages are disabled by customization, " +
                                    $"the test for student protection program `{conditional.MatchingValue}` succeeded",
                                    indentLevel);

                                // Unlike the other branches, the student program test checks the
                                // license's transaction source rather than the conditional's
                                // matching value, with a null source treated as empty.
                                messagingExceptionApplies = _customizationService.TransactionSourceIsCustomizedForType(
                                        _licenseService.TransactionSource ?? string.Empty,
                                        CustomizationType.ExcludeFromIrisMessaging);
                            }
                        }
                    }
                    else
                    {
                        // A failing conditional is reported only under the "false" or "all" modes,
                        // before the loop stops.
                        if (_sendDropOffTelemetry && (conditionalReportingMode == FALSE || conditionalReportingMode == ALL))
                        {
                            LogMessage("- sending Iris conditional parameter evaluation telemetry", indentLevel);
                            _telemetryService.SendIrisConditionalParameter(
                                controlStatement.Id,
                                false,
                                _osFacilities.GetApplicationName(),
                                conditional.ConditionalParameter,
                                _executionCount,
                                conditional.MatchingOperator,
                                conditional.MatchingValue
                                );

                            _lastDropOffTelemetrySent = _dateTimeService.UtcNow;
                        }

                        // Setting conditionsMet to false makes the statement fail as a whole, even
                        // though the date range passed.
                        LogMessage("- short-circuiting conditional evaluation", indentLevel);
                        conditionsMet = false;
                        break;
                    }
                }
            }

            // The statement-level report uses the same mode values as the conditional report,
            // applied to the overall pass or fail result.
            string controlStatementReportingMode = controlStatement.ControlStatementEvaluationReporting ?? NONE;

            if (conditionsMet)
            {
                // A passing statement is reported under "true" or "all", and a failing one in the
                // else branch under "false" or "all".
                if (_sendDropOffTelemetry && (controlStatementReportingMode == TRUE || controlStatementReportingMode == ALL))
                {
                    LogMessage("- sending Iris control statement execution telemetry", indentLevel);

                    _telemetryService.SendIrisControlStatement(
                        controlStatement.Id,
                        true,
                        _osFacilities.GetApplicationName(),
                        _executionCount
                        );

                    _lastDropOffTelemetrySent = _dateTimeService.UtcNow;
                }
            }
            else
            { 
                if (_sendDropOffTelemetry && (controlStatementReportingMode == FALSE || controlStatementReportingMode == ALL))
                {
                    LogMessage("- sending Iris control statement execution telemetry", indentLevel);

                    _telemetryService.SendIrisControlStatement(
                        controlStatement.Id,
                        false,
                        _osFacilities.GetApplicationName(),
                        _executionCount
                        );

                    _lastDropOffTelemetrySent = _dateTimeService.UtcNow;
                }

                LogMessage($"- control statement {controlStatement.Id} is not executable, continuing to next", indentLevel);
                // A skipped statement runs no actions, gets no execution record and leaves
                // _executionCount unchanged.
                return;
            }

            // Written before the actions run, so a once statement reached again later in the same
            // pass already has a nonzero count and is skipped.
            UpdateControlStatementExecutionInfo(controlStatement.Id);

            if (controlStatement.Actions.Length > 0)
            {
                int count = controlStatement.Actions.Length;
                string plural = count > 1 ? "s" : string.Empty;
                LogMessage($"- evaluating {count} action{plural}", indentLevel);
                // Client flag actions are collected here; they run only after the loop, and only
                // if the message check below allows it.
                var actionsToBeEvaluatedLast = new List<Action>();
                bool hasMessageWithExceptedProperties = false;
                // The target count before the actions is the baseline for telling whether this
                // statement's actions added any message.
                var newActiveTargetsCount = _newActiveTargets.Count;

                // Actions run in array order; nested statements, measurements and messages take
                // effect immediately.
                foreach (var action in controlStatement.Actions)
                {
                    int actionableId = action.ActionableId;
                    string actionableIdString = actionableId.ToString();
                    switch (action.ActionableType)
                    {
                        case CLIENTFLAG:
                            // Evaluate client flags last, to get all messages / tray messages saved
                            // before updated flags signal availability
                            actionsToBeEvaluatedLast.Add(action);
                            break;

                        case CONTROLSTATEMENT:
                            // A nested statement runs in full, including its own actions and
                            // client flags, before the next action of this statement.
                            if (_controlStatementChain.Assets.ControlStatements.TryGetValue(actionableIdString, out var controlStatementAsset))
                            {
                                await ExecuteControlStatement(controlStatementAsset, indentLevel + 1);
                            }
                            else
                            {
                                LogMessage($"### ERROR: missing control statement with ID {actionableId} - Parent ID : {controlStatement?.Id} ###", indentLevel + 1, true);
                            }
                            break;

                        case MEASUREMENT:
                            if (_controlStatementChain.Assets.Measurements.TryGetValue(actionableIdString, out Measurement? measurementAsset))
                            {
                                ExecuteMeasurement(measurementAsset, indentLevel + 1);
                            }
                            else
                            {
                                LogMessage($"### ERROR: missing measurement with ID {actionableId} - Parent ID : {controlStatement?.Id} ###", indentLevel + 1, true);
                            }
                            break;

                        case MESSAGE:
                            // Set for any message action, even when the asset lookup below fails,
                            // so that statement's client flags then depend on a target being
                            // added.
                            hasMessageWithExceptedProperties = true;
                            if (_controlStatementChain.Assets.Messages.TryGetValue(actionableIdString, out var messageAsset))
                            {
                                // The exception applies to this message only: the opt-out flag is
                                // cleared for the ExecuteMessage call and restored right after.
                                bool previousMessagingDisabledState = _messagesDisabledByCustomization;

                                // Iris may enable messages previously disabled by Customization.
                                // If an Iris enabled assignment assigns a message via an Action,
                                // then toasters from this Message can display.
                                if (_messagesDisabledByCustomization && messagingExceptionApplies)
                                {
                                    LogMessage($"- although messages are disabled by customization, " +
                                        $"enabling message ID '{messageAsset.Id}'",
                                        indentLevel);
                                    _messagesDisabledByCustomization = false;
                                }

                                // ExecuteMessage may add the message to _newActiveTargets, which
                                // is what the post-loop count compares.
                                ExecuteMessage(messageAsset, indentLevel + 1);
                                _messagesDisabledByCustomization = previousMessagingDisabledState;
                            }
                            else
                            {
                                LogMessage($"### ERROR: missing message with ID {actionableId} - Parent ID : {controlStatement?.Id} ###", indentLevel + 1, true);
                            }
                            break;

                        default:
                            LogMessage($"### ERROR: unknown ActionableType '{action.ActionableType}' - Parent ID : {controlStatement?.Id} ###", indentLevel, true);
                            break;
                    }
                }

                // Targets added by nested statements also raise the count, so they too can release
                // this statement's client flags.
                bool addedNewTarget = _newActiveTargets.Count > newActiveTargetsCount;
                // Client flags apply when the statement had no message actions or when the target
                // list grew; a statement whose only message fails a display check leaves its flags
                // unset.
                if (!hasMessageWithExceptedProperties || addedNewTarget)
                {
                    // Client flags are evaluated last to ensure messages are saved first
                    foreach (var action in actionsToBeEvaluatedLast)
                    {
                        int actionableId = action.ActionableId;
                        string actionableIdString = actionableId.ToString();
                        // A flag ID missing from the assets is logged as a warning and the
                        // remaining flags still run.
                        if (_controlStatementChain.Assets.ClientFlags.TryGetValue(actionableIdString, out var clientFlagAsset))
                        {
                            ExecuteClientFlag(clientFlagAsset, indentLevel + 1);
                        }
                        else
                        {
                            LogMessage($"### ERROR: missing client flag with ID {actionableId} - Parent ID : {controlStatement?.Id} ###", indentLevel + 1, true);
                        }
                    }
                }
            }

            LogMessage($"- leaving control statement {controlStatement.Id}", indentLevel);
            // Reached only by statements whose conditions held, after their actions.
            _executionCount++;
        }

        /// <summary>
        /// Gates run in order: the settings switch, the customization opt-out, then content type,
        /// with target ID routing only for XAML.
        /// </summary>
        public void ExecuteMessage(Message message, int indentLevel)
        {
            // The DisableMessages setting stops every message, whatever the customization
            // exceptions.
            if (_cymeTro.GetModel<IrisSettings>().DisableMessages)
            {
                LogMessage("Iris messages are disabled by settings", indentLevel);
                return;
            }

            if (_messagesDisabledByCustomization)
            {
                LogMessage("Iris messages are disabled by customization", indentLevel);
                return;
            }

            // Every content type except XAML is logged and dropped; the unsupported known types
            // get their own log line.
            string contentType = message.ContentType;
            LogMessage($"Executing message {message.Id} with content type '{contentType}'", indentLevel);

            // Only XAML messages are supported
            switch (contentType)
            {
                case XAML:
                    // Target ID 500000 goes down the toaster path and returns; other XAML target
                    // IDs fall through to the second switch.
                    if (message.TargetId == 500000)
                    {
                        HandleXamlToasterMessage(message, indentLevel);
                        return;
                    }
                    break;
                case HTML:
                case JSON:
                case PNG:
                case QML:
                case TEXT:
                    LogMessage($"### ERROR: '{contentType}' is not a supported ContentType ###", indentLevel);
                    return;
                default:
                    LogMessage($"### ERROR: unknown ContentType '{contentType}' ###", indentLevel);
                    return;
            }

            // Four target IDs take the general XAML path; any other ID reaches the error line
            // below.
            switch (message.TargetId)
            {
                case 500001:
                case 500011:
                case 500012:
                case 500020:
                    HandleXamlMessage(message, indentLevel);
                    return;
            }

            LogMessage($"### ERROR: {message.TargetId} is not a known XAML target ID ###", indentLevel);
        }

        /// <summary>
        /// With indentLevel 3 the line gets 6 spaces after an ISO-style UTC timestamp ending in
        /// "Z"; warnings are also sent to _logger without the timestamp or indent.
        /// </summary>
        private void LogMessage(string message, int indentLevel = 0, bool warning = false)
        {
            string indent = new string(' ', indentLevel * SPACES_PER_INDENT);
            string logMessage = $"{_dateTimeService.UtcNow:s}Z  {indent}{message}";
            _irisDebugLogger?.Information(logMessage);
            if (warning)
            {
                _logger.Warning(message);
            }
        }

        /// <summary>
        /// Returns 0 when the statement has no persisted record, which lets a once statement run.
        /// </summary>
        private int GetControlStatementExecutionCount(int controlStatementId)
        {
            int count = 0;
            string key = controlStatementId.ToString();
            if (_cymeTro.GetModel<IrisSettings>().Statements.TryGetValue(key, out Statement? statement))
            {
                count = statement.ExecutionCount;
            }

            return count;
        }

        /// <summary>
        /// An existing record has its count raised; a missing one starts at 1. Either way,
        /// LastExecuted is set to the sortable UTC form and the record is stored under the
        /// statement ID.
        /// </summary>
        private void UpdateControlStatementExecutionInfo(int controlStatementId)
        {
            string key = controlStatementId.ToString();
            if (_cymeTro.GetModel<IrisSettings>().Statements.TryGetValue(key, out Statement? statement))
            {
                statement.ExecutionCount++;
            }
            else
            {
                statement = new Statement
                {
                    ExecutionCount = 1,
                };
            }

            statement.LastExecuted = _dateTimeService.UtcNow.ToString("s");
            _cymeTro.AddOrUpdate<IrisSettings>(settings => { settings.Statements[key] = statement; });
        }

        /// <summary>
        /// Setting a flag fills in the defaults, expands the placeholders and then replaces any
        /// stored flag of the same name; clearing removes it by name.
        /// </summary>
        private void ExecuteClientFlag(ClientFlag clientFlag, int indentLevel)
        {
            LogMessage($"Executing client flag {clientFlag.Id} with name '{clientFlag.Name}'", indentLevel);

            if (clientFlag.SetFlag)
            {
                // DateOnly.MinValue marks a flag that arrived without an expiration date.
                if (clientFlag.ExpirationDate == DateOnly.MinValue)
                {
                    // If no expiration date is received, default is 90 days in the future
                    clientFlag.ExpirationDate = DateOnly.FromDateTime(_dateTimeService.Now + TimeSpan.FromDays(90));
                    // The 90-day default uses local time, while the cooldown below counts from the
                    // service's Today.
                    LogMessage($"- setting expiration date to {clientFlag.ExpirationDate}", indentLevel);
                }

                // Only an exact match of the placeholder is replaced; the random value is stored
                // as its decimal text.
                if (clientFlag.Value == MERSENNE_TWISTER_INTEGER)
                {
                    clientFlag.Value = CommonIrisMethods.GenerateUniformRandomValue(0, 9999).ToString();
                    LogMessage($"- setting value to {clientFlag.Value}", indentLevel);
                }

                // Journey client flags with a value of the form "{{cooldown_X}}"
                // expire X days from today.
                if (IsClientFlagCooldownFlag(clientFlag))
                {
                    // This runs after the defaults, so a cooldown's own expiration replaces the
                    // 90-day default.
                    UpdateCooldownFlagExpirationAndValue(clientFlag);
                }

                // The old entry is removed before Add so that Add never meets an existing key; the
                // date is stored as yyyy-MM-dd, which RemoveExpiredClientFlags parses back.
                _cymeTro.AddOrUpdate<IrisSettings>(settings =>
                {
                    settings.ClientFlags.Remove(clientFlag.Name);
                    var flag = new SettingClientFlag
                    {
                        ExpirationDate = clientFlag.ExpirationDate.ToString("yyyy-MM-dd"),
                        Value = clientFlag.Value,
                    };
                    settings.ClientFlags.Add(clientFlag.Name, flag);
                });
            }
            else
            {
                _cymeTro.AddOrUpdate<IrisSettings>(settings =>
                {
                    // Remove returns false when no flag of that name exists, in which case nothing
                    // is logged.
                    if (settings.ClientFlags.Remove(clientFlag.Name))
                    {
                        LogMessage($"- removed client flag", indentLevel);
                    }
                });
            }
        }

        private void ExecuteMeasurement(Measurement measurement, int indentLevel)
        {
            // Measurements don't affect the control statement logic, so they are only logged.
            LogMessage($"Executing measurement {measurement.Id}", indentLevel);
        }

        /// <summary>
        /// Every image needs both dark and light URLs on the allow list; call-to-action URLs are
        /// checked only for the actions in s_callsToActionWithUrls. The first failure returns
        /// false.
        /// </summary>
        private bool CheckTemplateUrls(Template template, int indentLevel)
        {
            foreach (var image in template.Images)
            {
                if (!CommonIrisMethods.IsUrlInAllowList(image.DarkUrl))
                {
                    LogMessage($"- the template dark image URL '{image.DarkUrl}' is not valid'", indentLevel);
                    return false;
                }

                if (!CommonIrisMethods.IsUrlInAllowList(image.LightUrl))
                {
                    LogMessage($"- the template light image URL '{image.LightUrl}' is not valid'", indentLevel);
                    return false;
                }
            }

            foreach (var cta in template.CallsToAction)
            {
                string action = cta.Action;
                string url = cta.Url;
                // A call to action with another action may carry any URL, or none.
                if (s_callsToActionWithUrls.Contains(action) && !CommonIrisMethods.IsUrlInAllowList(url))
                {
                    LogMessage($"- the template {action} URL '{url}' is not valid'", indentLevel);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A message must pass the display checks, template language lookup, upgrade check and URL
        /// checks in that order; the first failing check returns silently after its own log line.
        /// </summary>
        private void HandleXamlMessage(Message message, int indentLevel)
        {
            // For XAML messages, verify display count and frequency
            // before activating the target for display
            if (_cymeTro.GetModel<IrisSettings>().Messages.TryGetValue(message.Id, out var messageTrackingData))
            {
                // Display count and frequency are checked only when tracking data exists, so a
                // message shown for the first time skips this check.
                if (!CommonIrisMethods.CheckDisplayCountAndFrequency(message, messageTrackingData, _irisDebugLogger, indentLevel))
                {
                    // Can't display this XAML message
                    return;
                }
            }
            
            // The sanitized display language is the template key tried first, with "default" as
            // the fallback.
            string irisLanguage = CommonIrisMethods.SanitizeDisplayLanguage(_policiesService.DisplayLanguage);
            if (!IsTemplateDataValidForLanguage(
                irisLanguage,
                message,
                indentLevel,
                out var localeKey))
            {
                return;
            }

            // Skip messages with "Show Upgrade" calls to action when there is no upgrade link
            if (!MessageHasValidShowUpgradeCta(message, localeKey, indentLevel))
            {
                return;
            }
            
            // localeKey came from IsTemplateDataValidForLanguage, so this lookup finds the same
            // template it accepted.
            if (!message.Metadata.Templates.TryGetValue(localeKey, out var localeMatchingTemplate))
            {
                return;
            }
            
            if (!CheckTemplateUrls(localeMatchingTemplate, indentLevel))
            {
                return;
            }

            // The event is published immediately during the pass, whereas the target service
            // receives the collected list only when Run finishes.
            _eventAggregator.GetEvent<IrisTargetActivationEvent>().Publish(message);
            _newActiveTargets.Add(message);
        }

        /// <summary>
        /// Toasters face more checks than other XAML messages: the per-run limits, a cooldown since
        /// the last notification, the configuration name, the high-contrast and marketing settings,
        /// the license cooldown, and whether a toaster is already visible.
        /// </summary>
        private void HandleXamlToasterMessage(Message message, int indentLevel)
        {
            // False until the initial display period has passed, or whenever a toaster was already
            // visible at the start of Run.
            if (!_toasterMessagesCanBeShown)
            {
                LogMessage($"- toaster messages can't be shown yet", indentLevel);
                return;
            }

            if (_toasterMessageActivatedThisRun)
            {
                LogMessage($"- a toaster message is already active, skipping this one", indentLevel);
                return;
            }

            // Apply a cool down period between toaster messages.
            IrisSettings irisSettings = _cymeTro.GetModel<IrisSettings>();
            // With LastNotificationShown at 09:00 and a 3600-second cooldown, a pass at 09:30
            // finds 30 minutes elapsed, under the hour, and skips the toaster.
            TimeSpan cooldownTime = _dateTimeService.UtcNow - irisSettings.LastNotificationShown;
            TimeSpan notificationCooldownPeriod = TimeSpan.FromSeconds(_cymeTro.GetModel<IrisSettings>().ToasterDisplayCooldownSeconds);
            if (cooldownTime < notificationCooldownPeriod)
            {
                LogMessage($"- {cooldownTime} since the last toaster message was shown", indentLevel);
                return;
            }

            // As for other XAML messages, only messages with tracking data face the count and
            // frequency check.
            if(irisSettings.Messages.TryGetValue(message.Id, out var messageTrackingData))
            {
                if (!CommonIrisMethods.CheckDisplayCountAndFrequency(message, messageTrackingData, _irisDebugLogger, indentLevel))
                {
                    // Can't display this toaster
                    return;
                }
            }

            string irisLanguage = CommonIrisMethods.SanitizeDisplayLanguage(_policiesService.DisplayLanguage);
            if (!IsTemplateDataValidForLanguage(
                irisLanguage,
                message,
                indentLevel,
                out var localeKey))
            {
                return;
            }

            // Skip messages with "Show Upgrade" calls to action when there is no upgrade link
            if (!MessageHasValidShowUpgradeCta(message, localeKey, indentLevel))
            {
                return;
            }

            if (!message.Metadata.Templates.TryGetValue(localeKey, out var localeMatchingTemplate))
            {
                return;
            }
            
            // The template checks match HandleXamlMessage, so a toaster passes at least the checks
            // any XAML message does.
            if (!CheckTemplateUrls(localeMatchingTemplate, indentLevel))
            {
                return;
            }

            // Convert the Configuration property to the XAML notification view name
            if (string.IsNullOrEmpty(message.Configuration))
            {
                // A toaster needs a configuration to name its view; an empty one ends here.
                LogMessage("- the toaster template Configuration field is empty, not showing notification", indentLevel);
                return;
            }

            string notificationViewName = CommonIrisMethods.ConvertIrisConfigurationPropertyToNotificationViewName(message.Configuration);
            // The message object keeps the converted view name, which the high-contrast check and
            // the log lines then use.
            message.Configuration = notificationViewName;

            // Some templates are not displayed with a high contrast theme
            if (SystemParameters.HighContrast && s_contrastIssueTemplates.Contains(notificationViewName))
            {
                LogMessage($"- skipped showing Iris Notification Id={message.Id}, Configuration={message.Configuration}. User has a high contrast theme set.");
                return;
            }

            // A Category of "Product Updates" contains "updates" when case is ignored, so it is
            // exempt from the marketing and license-change checks.
            var ignoreMarketingSetting = s_ignoreMarketingSettingNotificationCategories.Any(category => message.Category.Contains(category, StringComparison.InvariantCultureIgnoreCase));
            // A non-exempt toaster is dropped when the user has turned off marketing
            // notifications.
            if (!_cymeTro.GetModel<NotificationsSettings>().MarketingNotifications && !ignoreMarketingSetting)
            {
                LogMessage($"- skipped showing Iris notification Id={message.Id}, Category={message.Category}, user has disabled Marketing Notifications", indentLevel);
                return;
            }

            // The license-change cooldown applies only when the Enable24HourLicenseChangeCooldown
            // setting is on and the category isn't exempt.
            if (!CanWeDisplayTrayNotifications() && !ignoreMarketingSetting && _cymeTro.GetModel<IrisSettings>().Enable24HourLicenseChangeCooldown)
            {
                LogMessage($"- skipped showing Iris Notification Id={message.Id}, Category={message.Category}, user has changed license state in the last 24 hours.");
                return;
            }

            // Visibility is checked again here, just before the toaster is accepted, not only at
            // the start of Run.
            if (_irisTargetService.ToasterMessageIsVisible)
            {
                LogMessage($"- a toaster message is already being displayed", indentLevel);
                return;
            }

            LogMessage($"- displaying a toaster message for message {message.Id}", indentLevel);

            // Unlike HandleXamlMessage, no activation event is published here; the toaster only
            // joins the target list, and the flag blocks any further toaster this pass.
            _newActiveTargets.Add(message);
            _toasterMessageActivatedThisRun = true;
        }

        /// <summary>
        /// A failed or empty download only logs and returns, but a body that doesn't parse throws,
        /// ending the whole pass.
        /// </summary>
        private async Task ExecuteServerControlStatement(ControlStatement controlStatement, int indentLevel)
        {
            LogMessage($" Executing server control statement {controlStatement.Id} with reference URL '{controlStatement.RefUrl}'", indentLevel);

            // Returns an empty string when the API call throws, which the check below treats as a
            // failed download.
            string jsonFromServer = await GetDataFromEndpoint(controlStatement.RefUrl, _machineId!);
            if (string.IsNullOrWhiteSpace(jsonFromServer))
            {
                LogMessage($"Failed to get server control statement chain from '{controlStatement.RefUrl}'", indentLevel);
                return;
            }

            ControlStatementChain? serverControlStatementChain = ParseControlStatementChain(jsonFromServer);
            if (serverControlStatementChain == null)
            {
                throw new NullReferenceException("Invalid server control statement chain");
            }

            LogMessage($"Spinning up a new interpreter instance for the server control statement chain", indentLevel);
            // The new instance has its own per-pass state and target list but shares every
            // service, so its settings writes land in the same store.
            IrisInterpreter interpreter = new IrisInterpreter(
                _eventAggregator,
                _conditionalExpressionEvaluator,
                _cymeTro,
                _osFacilities,
                _irisApi,
                _telemetryService,
                _policiesService,
                _irisTargetService,
                _customizationService,
                _licenseService,
                _licensingUrlService,
                _dateTimeService,
                _loggerFactory);

            if (interpreter == null)
            {
                throw new NullReferenceException("Unable to create server control statement chain interpreter");
            }

            // The nested interpreter writes its trace to the same debug logger.
            interpreter.SetLogger(_irisDebugLogger);

            // The nested Run is a complete pass: it rereads the timing settings, removes expired
            // client flags and updates active targets for its own chain.
            _ = await interpreter.Run(serverControlStatementChain, _machineId!, _serviceStartTime);
        }

        /// <summary>
        /// Only parameters starting with "client" are supported. Two segments go to the client
        /// condition check; four or five go to the client flag or message checks. Anything else
        /// logs an error and counts as false.
        /// </summary>
        private bool EvaluateConditional(Conditional conditional, int indentLevel)
        {
            // For example, "client.client_flag.campaign.journey.x" splits into 5 parts and
            // "client.message.42.prop" into 4.
            string[] parts = conditional.ConditionalParameter.Split(".");

            if (parts.Length == 0 || parts[0] != "client")
            {
                LogMessage($"- ERROR: no support for conditional parameter '{conditional.ConditionalParameter}' (#1)", indentLevel);
                return false;
            }

            bool valueToReturn = false;
            switch (parts.Length)
            {
                // For "client.metric" only "metric" is handed to the evaluator.
                case 2:
                    // The conditional parameter is of the form "client.(metric_id)"
                    valueToReturn = _conditionalExpressionEvaluator.EvaluateClientCondition(parts[1], conditional.MatchingOperator, conditional.MatchingValue, indentLevel);
                    break;
                case 4:
                case 5:
                    // The conditional parameter can be of the form:
                    // "client.client_flag.control_group_assignments...",
                    // "client.client_flag.campaign.(experiment or journey)..." or
                    // "client.message.(message_id).(property)"

                    string firstIdentifier = parts[1];
                    // The third and fourth segments are read up front, which the 4- and 5-part
                    // cases both provide.
                    string secondIdentifier = parts[2];
                    string thirdIdentifier = parts[3];
                    switch (firstIdentifier)
                    {
                        case "client_flag":
                            // A client flag path is accepted only for control group assignments or
                            // for a campaign experiment or journey.
                            if (secondIdentifier == "control_group_assignments" || (secondIdentifier == "campaign" && (thirdIdentifier == "experiment" || thirdIdentifier == "journey")))
                            {
                                // The "client.client_flag." prefix is dropped, so
                                // "client.client_flag.campaign.journey.x" becomes
                                // "campaign.journey.x".
                                var parameter = string.Join('.', parts.Skip(2));
                                valueToReturn = _conditionalExpressionEvaluator.EvaluateClientFlag(parameter, conditional.MatchingOperator, conditional.MatchingValue, indentLevel);
                            }
                            else
                            {
                                LogMessage($"- ERROR: no support for conditional parameter '{conditional.ConditionalParameter}' (#2)", indentLevel);
                            }
                            break;
                        case "message":
                            if (!string.IsNullOrEmpty(secondIdentifier) && !string.IsNullOrEmpty(thirdIdentifier))
                            {
                                // For "client.message.42.prop" the evaluator gets the property
                                // "prop" and the message ID "42", property first.
                                valueToReturn = _conditionalExpressionEvaluator.EvaluateMessageConditional(thirdIdentifier, secondIdentifier, conditional.MatchingOperator, conditional.MatchingValue, indentLevel);
                            }
                            else
                            {
                                LogMessage($"- ERROR: no support for conditional parameter '{conditional.ConditionalParameter}' (#2)", indentLevel);
                            }
                            break;
                        default:
                            LogMessage($"- ERROR: no support for conditional parameter '{conditional.ConditionalParameter}' (#2)", indentLevel);
                            break;
                    }
                    break;
                // Three-part parameters and those with six or more parts end up here.
                default:
                    LogMessage($"- ERROR: no support for conditional parameter '{conditional.ConditionalParameter}' (#3)", indentLevel);
                    break;
            }

            return valueToReturn;
        }

        /// <summary>
        /// Any exception from the API is logged at indent 0 and turned into an empty string, so
        /// callers see failure only as empty text.
        /// </summary>
        private async Task<string> GetDataFromEndpoint(string path, string machineId)
        {
            string result = string.Empty;

            try
            {
                result = await _irisApi.GetServerControlStatementAsync(path, machineId);
            }
            catch (Exception e)
            {
                LogMessage($"### caught exception: '{e.Message}' ###", 0);
            }

            return result;
        }

        /// <summary>
        /// Snake_case names are matched case-insensitively to the model, fields are included and
        /// DateOnly values go through the custom converter. Invalid JSON is logged and gives null.
        /// </summary>
        private ControlStatementChain? ParseControlStatementChain(string json)
        {
            ControlStatementChain? result = null;

            try
            {
                // Only the read-side settings, naming, case-insensitivity, fields and the
                // converter, affect Deserialize; the encoder, indentation and ignore condition
                // apply to writing.
                JsonSerializerOptions options = new ()
                {
                    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                    Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                    IncludeFields = true,
                    PropertyNameCaseInsensitive = true,
                    PropertyNamingPolicy = new SnakeCaseNamingPolicy(),
                    WriteIndented = true,
                };
                options.Converters.Add(new DateOnlyConverter());

                // JSON that is the literal null also yields null here, which the caller treats as
                // invalid.
                result = JsonSerializer.Deserialize<ControlStatementChain>(json, options);
            }
            catch (Exception e)
            {
                LogMessage($"### caught exception: '{e.Message}' ###", 0);
            }

            return result;
        }

        /// <summary>
        /// Both bounds are inclusive, so a range whose start and end are the same day is active for
        /// that whole local day.
        /// </summary>
        private bool DateRangeIsActive(DateOnly startDate, DateOnly endDate, int indentLevel)
        {
            // The local date is used here, while the toaster and telemetry cooldowns compare UTC
            // times.
            var now = DateOnly.FromDateTime(_dateTimeService.Now);

            bool result = startDate <= now && now <= endDate;
            LogMessage($"- the current date {now} {(result ? "*is*" : "*is not*")} in the range {startDate} to {endDate}", indentLevel);

            return result;
        }

        /// <summary>
        /// Remove client flags with expiration dates that have passed.
        /// </summary>
        private void RemoveExpiredClientFlags(int indentLevel)
        {
            // Keys are collected during the scan and removed in a separate AddOrUpdate, so the
            // dictionary isn't modified while it is being enumerated.
            var keysToRemove = new List<string>();

            var now = DateOnly.FromDateTime(_dateTimeService.Now);
            var clientFlags = _cymeTro.GetModel<IrisSettings>().ClientFlags;
            foreach (var entry in clientFlags)
            {
                var clientFlag = entry.Value;
                // A flag whose date can't be parsed is logged and kept.
                if (DateOnly.TryParse(clientFlag.ExpirationDate, out var expirationDate))
                {
                    // Strictly earlier than today: a flag expiring today survives until the next
                    // day's first pass.
                    if (expirationDate < now)
                    {
                        keysToRemove.Add(entry.Key);
                    }
                }
                else
                {
                    LogMessage($"### ERROR: couldn't parse a date from '{clientFlag.ExpirationDate}' ###", indentLevel);
                }
            }

            _cymeTro.AddOrUpdate<IrisSettings>(settings =>
            {
                foreach (var flagKey in keysToRemove)
                {
                    LogMessage($"- removing expired client flag '{flagKey}'", indentLevel);
                    settings.ClientFlags.Remove(flagKey);
                }
            });
        }

        /// <summary>
        /// Tries the exact display language first, then "default"; when neither template exists it
        /// returns false with a null key.
        /// </summary>
        private bool IsTemplateDataValidForLanguage(string language, Message message, int indentLevel, out string keyToUse)
        {
            bool result = false;
            keyToUse = null;

            if (message.Metadata.Templates.ContainsKey(language))
            {
                keyToUse = language;
                result = true;
            }
            else if (message.Metadata.Templates.ContainsKey(DEFAULT_TEMPLATE_LANGUAGE))
            {
                keyToUse = DEFAULT_TEMPLATE_LANGUAGE;
                result = true;
            }
            else
            {
                LogMessage($"- template data is not valid for message ID {message.Id} and client language '{language}'", indentLevel);
            }

            return result;
        }

        /// <summary>
        /// Allowed once the current UTC time reaches the stored NextTrayNotificationDisplayTime.
        /// </summary>
        private bool CanWeDisplayTrayNotifications()
        {
            var cooldownEndTime = _cymeTro.GetModel<IrisSettings>().NextTrayNotificationDisplayTime;
            return _dateTimeService.UtcNow >= cooldownEndTime;
        }

        /// <summary>
        /// "{{cooldown_30}}" gives an expiration 30 days from today; 500 clamps to 365, -4 clamps
        /// to 0, and non-numeric text also gives 0. The value becomes "True" in every case.
        /// </summary>
        public void UpdateCooldownFlagExpirationAndValue(ClientFlag clientFlag)
        {
            int days = 0;
            // Stripping the prefix and suffix leaves only the day count for int.TryParse, and a
            // failed parse leaves days at 0.
            var unclampedDays = int.TryParse(clientFlag.Value.Replace(COOLDOWN_PREFIX, "").Replace(COOLDOWN_SUFFIX, ""), out var result);

            if (unclampedDays)
            {
                days = Math.Clamp(result, COOLDOWN_MINIMUM, COOLDOWN_MAXIMUM);
            }

            // With 0 days the flag expires today and, since expiry removal needs a date before
            // today, lasts until the following day.
            clientFlag.ExpirationDate = DateOnly.FromDateTime(_dateTimeService.Today.AddDays(days));
            // bool.ToString() gives "True" with a capital T, and that text is stored.
            clientFlag.Value = true.ToString();
        }

        /// <summary>
        /// Null checks come first so the prefix and suffix tests never run on a null name or value.
        /// </summary>
        private bool IsClientFlagCooldownFlag(ClientFlag clientFlag)
        {
            return clientFlag.Value != null
                && clientFlag.Name != null
                && clientFlag.Name.StartsWith(JOURNEY_PREFIX)
                && clientFlag.Value.StartsWith(COOLDOWN_PREFIX)
                && clientFlag.Value.EndsWith(COOLDOWN_SUFFIX);
        }
        
        /// <summary>
        /// Returns false only when the chosen template has a "cta-show-upgrade" action and the
        /// licensing service reports no upgrade link; a missing template returns true and is left
        /// to the later lookup.
        /// </summary>
        private bool MessageHasValidShowUpgradeCta(
            Message message,
            string templateKey,
            int indentLevel)
        {
            // Look up the chosen template; if missing just let existing logic handle it.
            if (message.Metadata?.Templates?.TryGetValue(templateKey, out var template) == true)
            {
                // A template with a null CallsToAction is treated as having no calls to action.
                var hasShowUpgradeCta = (template?.CallsToAction ?? Array.Empty<CallToAction>())
                    .Any(cta => cta.Action == "cta-show-upgrade");

                if (hasShowUpgradeCta)
                {
                    // The upgrade link is checked only when a show-upgrade action is present.
                    bool hasValidUpgradeLink = _licensingUrlService.HasUpgradeLink;
                    if (!hasValidUpgradeLink)
                    {
                        LogMessage($"- skipping message {message.Id}: ShowUpgrade CTA but no upgrade link available", indentLevel);
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
