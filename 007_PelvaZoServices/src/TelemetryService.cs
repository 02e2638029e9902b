/*
 * Forwards UI trace events and Iris telemetry records to a telemetry controller and mirrors the
 * controller's data-collection setting. The controller is not available at construction. It is
 * resolved when valreTec raises NewServiceContextCreated for the telemetry controller, and every
 * call that touches _telemetryController needs that to have happened. Legacy trace actions go
 * through SendUIEvent. Iris records are built as typed objects, wrapped in an actions envelope,
 * serialized to JSON and sent on stream 103 through SendTelemetryRecord. Both paths are dropped
 * while AllowDataCollection is false, and Iris message records also need the flags given to
 * SetClientFlagsForTelemetry.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Core.Utils;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Iris;
using PelvaZo.Services.Iris.Interfaces;
using PelvaZo.Services.Iris.TelemetryModels;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using DryIoc;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PelvaZo.Services
{
    public partial class TelemetryService : ITelemetryService
    {
        /// <summary>
        /// Null until OnNewServiceContextCreated resolves it. Members that use it throw
        /// NullReferenceException before then.
        /// </summary>
        private ITelemetryControllerX _telemetryController;
        private readonly ILogger _logger;

        /// <summary>
        /// Starts true and is updated by OnTelemetryConfigChanged, not by the setter below.
        /// </summary>
        private bool _allowDataCollection = true;
        /// <summary>
        /// SendTraceActionIrisReImagined iterates this dictionary, so it must be set before any
        /// Iris message is sent.
        /// </summary>
        private Dictionary<string, SettingClientFlag> _irisClientFlags;
        private const int ELEM_STRM_ID_IRIS_MEASUREMENT = 101;
        private const int ELEM_STRM_ID_IRIS_ACTION = 103;

        public event Action<bool> AllowDataCollectionChanged;
        public event Action<uint> DomainComputersCountResponse;

        public TelemetryService(IValreTec valreTec, ILoggerFactory loggerFactory, IUnsubscriptionService unsubscriptionService)
        {
            _logger = loggerFactory.CreateLogger<TelemetryService>();
            valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
            // Registers UnsubscribeViewModels under the key "TelemetryService" so the
            // unsubscription service can call it later.
            unsubscriptionService.RegisterForUnsubscription("TelemetryService", UnsubscribeViewModels);
        }

        /// <summary>
        /// Gets or sets whether data collection is allowed.
        /// </summary>
        public bool AllowDataCollection
        {
            get { return _allowDataCollection; }
            set
            {
                if (_allowDataCollection != value)
                {
                    // The request goes to the controller only. The backing field and
                    // AllowDataCollectionChanged are updated in OnTelemetryConfigChanged, so the
                    // getter can still return the old value right after a set.
                    _telemetryController.AllowDataCollection = value;
                }
            }
        }

        /// <summary>
        /// Gets the installer UUID
        /// </summary>
        public string InstallerUuid => _telemetryController.InstallerUUID;

        /// <summary>
        /// Sends a trace action.
        /// </summary>
        /// <param name="objectName">Name of the UI component.</param>
        /// <param name="objectType">Type of the UI component.</param>
        /// <param name="action">The action.</param>
        /// <param name="timestamp">When the action happened.</param>
        public void SendTraceAction(string objectName, string objectType, string action, DateTime? timestamp)
        {
            // The action type and object ID are sent as empty strings.
            SendTraceAction(
                string.Empty,
                objectName,
                objectType,
                string.Empty,
                action,
                timestamp);
        }

        /// <summary>
        /// Sends a trace action.
        /// </summary>
        /// <param name="actionType">Type of the action.</param>
        /// <param name="objectName">Name of the UI component.</param>
        /// <param name="objectType">Type of the UI component.</param>
        /// <param name="objectId">The ID of the UI component.</param>
        /// <param name="action">The action.</param>
        /// <param name="timestamp">When the action happened.</param>
        public void SendTraceAction(
            string actionType,
            string objectName,
            string objectType,
            string objectId,
            string action,
            DateTime? timestamp)
        {
            // Events with a null or empty objectName are dropped without notice, and so is
            // everything while collection is off.
            if (AllowDataCollection && !String.IsNullOrEmpty(objectName))
            {
                // A missing timestamp means local now. Either way the value becomes a local time
                // string with its UTC offset.
                var timestampStr = GenerateDseTimestamp(timestamp ?? DateTime.Now);
                SendUIEvent(actionType, objectName, objectType, objectId, action, timestampStr);
            }
        }

        public void SendTraceAction(TraceAction traceAction)
        {
            SendTraceAction(
                traceAction.ActionType,
                traceAction.ObjectName,
                traceAction.ObjectType,
                traceAction.ObjectId,
                traceAction.Action,
                traceAction.Timestamp);

            // The legacy event is attempted first. The Iris copy is sent as well when
            // UseNewIrisTelemetry is set, and it has no objectName check of its own.
            if (traceAction.UseNewIrisTelemetry)
            {
                SendTraceActionIrisReImagined(
                    traceAction.ObjectName,
                    traceAction.ObjectId,
                    traceAction.Action,
                    traceAction.MessageId,
                    traceAction.ExperimentId);
            }
        }

        /// <summary>
        /// Sends a trace action using the new Iris schema
        /// </summary>
        /// <param name="objectName">Name of the UI component.</param>
        /// <param name="objectId">The ID of the UI component.</param>
        /// <param name="action">The action.</param>
        /// <param name="messageId">The ID of the message.</param>
        /// <param name="experimentId">The ID of the experiment.</param>
        public void SendTraceActionIrisReImagined(string objectName, string objectId, string action, string messageId, string experimentId)
        {
            //// Date must be set here because we need a timestamp value when we create the telemetry object.
            //// The date is formatted in 'GenerateDseTimestamp' through sending the telemetry
            var dateTime = GenerateDseTimestamp(DateTime.UtcNow);

            // campaigns Enabled
            var experiments = new List<IrisCampaignExperimentsTelemetry>();
            // Only flags whose key contains the experiment-campaigns identifier are reported. With
            // none, CampaignExperiments is an empty array rather than null, so it is still written
            // to the JSON.
            foreach (var keyValuePair in _irisClientFlags)
            {
                if (keyValuePair.Key.Contains(CommonIrisStrings.EXPERIMENT_CAMPAIGNS_IDENTIFIER))
                {
                    experiments.Add(new IrisCampaignExperimentsTelemetry()
                    {
                        CampaignName = keyValuePair.Key,
                        CampaignValue = keyValuePair.Value.Value
                    });
                }
            }

            var campaignsTelemetry = new IrisClientFlagExperimentsTelemetry()
            {
                CampaignExperiments = experiments.ToArray()
            };

            // The event type is the action with a "msg_" prefix; for example, action "click" gives
            // "msg_click". objectId becomes EventId and objectName becomes ClientId.
            var messageTelemetry = new IrisMessageTelemetry()
            {
                EventObjectType = "msg_" + action,
                Id = messageId,
                EventId = objectId,
                ExperimentId = experimentId,
                Timestamp = dateTime,
                ClientId = objectName,
                CampaignsEnabled = campaignsTelemetry
            };

            // Fresh empty control-statement and client-flag objects fill the other two slots of
            // the envelope.
            SendIrisReImaginedAction(new IrisControlStatementTelemetry(), messageTelemetry, new IrisClientFlagTelemetry());
        }

        public void SendTelemetryRecord(int streamId, string telemetryRecord)
        {
            // Every Iris record passes through this check. The legacy path tests the same flag
            // before SendUIEvent.
            if (AllowDataCollection)
            {
                _telemetryController.SendTelemetryRecord(streamId, telemetryRecord);
            }
        }

        public void SendIrisReImaginedAction(IIrisTelemetry controlStatements, IrisMessageTelemetry irisMessages, IrisClientFlagTelemetry clientFlags)
        {
            // Options are built on every call. WhenWritingNull omits nulls, so unset properties of
            // the empty placeholder objects do not appear. Relaxed escaping leaves characters such
            // as <, > and & unescaped. Fields are serialized as well as properties, and names go
            // through SnakeCaseNamingPolicy.
            var options = new JsonSerializerOptions
            {
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                IncludeFields = true,
                PropertyNameCaseInsensitive = true,
                PropertyNamingPolicy = new SnakeCaseNamingPolicy(),
                WriteIndented = true
            };

            // Setup the interior parts of the action telemetry
            var headerTelemetry = new IrisHeaderTelemetry(); // Required to be an empty object
            // Each part goes out as a one-element array, matching the envelope's array-typed
            // members.
            var controlStatementTelemetry = new IIrisTelemetry[] { controlStatements };
            var messageTelemetry = new IrisMessageTelemetry[] { irisMessages };
            var clientFlagTelemetry = new IrisClientFlagTelemetry[] { clientFlags };

            // Setup the actions telemetry object
            var actionsTelemetry = new IrisActionsTelemetry()
            {
                HeaderObjects = headerTelemetry,
                ControlStatements = controlStatementTelemetry,
                Messages = messageTelemetry,
                ClientFlags = clientFlagTelemetry
            };

            // Serialize the object, strip the line breaks, then send it.
            var jsonTelemetry = JsonSerializer.Serialize(actionsTelemetry, options);
            // Only \r\n pairs are removed; the indentation spaces from WriteIndented stay in the
            // record.
            SendTelemetryRecord(ELEM_STRM_ID_IRIS_ACTION, jsonTelemetry.Replace("\r\n", ""));
        }

        /// <summary>
        /// The integer ID is sent as a string, and the message and client-flag slots get empty
        /// objects.
        /// </summary>
        public void SendIrisControlStatement(int controlStatementID, bool evaluation, string evaluator, int evaluationCount)
        {
            // Constants
            var objectType = CommonIrisStrings.OBJECT_TYPE_CONTROL_STATEMENT;

            // Fill in required portion of Iris message
            var controlStatement = new IrisControlStatementTelemetry()
            {
                ObjectType = objectType,
                ControlStatementID = controlStatementID.ToString(),
                Evaluator = evaluator,
                Evaluation = evaluation,
                EvaluationCount = evaluationCount
            };

            // Send telemetry
            _logger.LogDebug($"Sending Iris control statement telemetry for control statement {controlStatementID}");
            SendIrisReImaginedAction(controlStatement, new IrisMessageTelemetry(), new IrisClientFlagTelemetry());

        }

        /// <summary>
        /// Tied to a control statement by the same string form of its ID. It fills the
        /// control-statement slot, which is typed IIrisTelemetry, so this record kind fits there
        /// too.
        /// </summary>
        public void SendIrisConditionalParameter(int controlStatementID, bool evaluation, string evaluator, string parameterName, int evaluationCount, string operatorName, string value)
        {
            // Constants
            var objectType = CommonIrisStrings.OBJECT_TYPE_CONDITIONAL_PARAMETER;

            // Fill in required portion of Iris message
            var conditionalParameter = new IrisConditionalTelemetry()
            {
                ObjectType = objectType,
                ConditionalParameterName = parameterName,
                Evaluator = evaluator,
                Evaluation = evaluation,
                ControlStatementID = controlStatementID.ToString(),
                MatchingOperator = operatorName,
                MatchingValue = value,
                EvaluationCount = evaluationCount
            };

            // Send telemetry
            _logger.LogDebug($"Sending Iris conditional parameter telemetry for control statement {controlStatementID}");
            SendIrisReImaginedAction(conditionalParameter, new IrisMessageTelemetry(), new IrisClientFlagTelemetry());
        }

        public void SendIrisClientFlag(string clientFlagName, string operation, string value, DateOnly expirationDate)
        {
            // The expiration date is turned into a string, parsed by
            // DateTimeUtils.GetDateTimeFromUTCString, and formatted again with the current
            // culture's default DateTime format.
            var clientFlag = new IrisClientFlagTelemetry()
            {
                Name = clientFlagName,
                Operation = operation,
                Value = value,
                ExpriationDate = DateTimeUtils.GetDateTimeFromUTCString(expirationDate.ToString()).ToString()
            };

            SendIrisReImaginedAction(new IrisControlStatementTelemetry(), new IrisMessageTelemetry(), clientFlag);
        }

        public int TelemetryStreamIdIris()
        {
            // Returns the measurement stream 101, not the action stream 103 that the Iris senders
            // in this class use.
            return ELEM_STRM_ID_IRIS_MEASUREMENT;
        }

        public void RequestDomainComputersCountAsync(int maxDomainCount)
        {
            // The cast is unchecked, so a negative count wraps; for example, -1 becomes
            // 4294967295. Results come back through DomainComputersCountResponse, which
            // OnDomainComputersCountResponse raises.
            _telemetryController.RequestDomainComputersCountAsync((uint)maxDomainCount);
        }

        public void SetClientFlagsForTelemetry(Dictionary<string, SettingClientFlag> clientFlags)
        {
            // Stores the caller's dictionary by reference, so later changes to it show up in the
            // next Iris message.
            _irisClientFlags = clientFlags;
        }

        #region Event Handling
        /// <summary>
        /// Hands each event, together with a delegate that removes a given handler, to the
        /// UnsubscribeViewModels extension.
        /// </summary>
        private void UnsubscribeViewModels()
        {
            //unsubscribing events
            DomainComputersCountResponse.UnsubscribeViewModels(del => DomainComputersCountResponse -= del);
            AllowDataCollectionChanged.UnsubscribeViewModels(del => AllowDataCollectionChanged -= del);
        }

        private void OnNewServiceContextCreated(DryIoc.IResolverContext resolverContext, _ControllerId controllerId)
        {
            // Determine whether this service is of interest.
            if (controllerId != _ControllerId.ControllerId_TelemetryController)
            {
                return;
            }

            // Resolve and initialize the service
            _telemetryController = resolverContext.Resolve<ITelemetryControllerX>();
            // Init is called once the controller is assigned. A second event for the telemetry
            // controller would resolve and initialize again.
            Init();

            _logger.Info("TelemetryService initialized.");
        }

        private void OnTelemetryConfigChanged(_TelemetryConfigOptionName configOptionName, object value)
        {
            // NOTE: At the time of this writing (June 2016), the only telemetry config value 
            // (other than InstallerUUID) that core sends is AllowDataCollection.
            if (configOptionName == _TelemetryConfigOptionName.TelemetryConfigOptionName_AllowDataCollection)
            {
                // The cast assumes this option's value is a bool; any other type throws
                // InvalidCastException.
                var itemChanged = (bool)value;

                // Only a real change is stored, raised to subscribers and logged, so a repeated
                // identical value causes no event.
                if (_allowDataCollection != itemChanged)
                {
                    _allowDataCollection = itemChanged;
                    AllowDataCollectionChanged?.Invoke(itemChanged);
                    _logger?.Info($"Telemetry config changed: {nameof(_allowDataCollection)} Value: {itemChanged}");
                }
            }
        }
        #endregion

        #region Controller Wrapper Calls
        private void SendUIEvent(
            string eventType,
            string objectName,
            string objectType,
            string objectId,
            string action,
            string timestamp
        )
        {
            _telemetryController.SendUIEvent(eventType, objectName, objectType, objectId, action, timestamp);
        }

        private void OnDomainComputersCountResponse(uint result)
        {
            DomainComputersCountResponse?.Invoke(result);
        }

        #endregion

        private static string GenerateDseTimestamp(DateTime? timestamp)
        {
            // Converts to local time and formats with milliseconds and the UTC offset, for example
            // ending in 14:05:09.123+02:00. A Local value such as DateTime.Now stays as is. UtcNow
            // or an Unspecified value is shifted as UTC. A null input gives null.
            return timestamp?.ToLocalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffzzz");
        }
    }
}
