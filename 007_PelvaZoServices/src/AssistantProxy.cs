/*
 * Sends Windows Firewall requests to a separate helper process over a one-shot named pipe and
 * turns each answer into an AssistantResponse. Every public method follows the same steps. It
 * builds a pipe name from a new GUID and starts the helper through _osFacilities, passing a
 * command-line switch for the operation plus that pipe name. It then connects as a client on the
 * local machine, writes one request line and reads one reply line. The profile call sends the
 * profile's text form, while the rule and logs calls send JSON. A helper that fails to start, an
 * exception and an unrecognised reply each map to their own WFCErrorState.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text.Json;
using System.Threading.Tasks;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using WindowsFirewallControl;

namespace PelvaZo.Services
{
    public class AssistantProxy : IAssistantProxy
    {
        /// <summary>
        /// Starts the helper process; its boolean result decides whether any pipe work is
        /// attempted.
        /// </summary>
        private readonly IOSFacilities _osFacilities;
        private readonly ILogger _logger;

        public AssistantProxy(IOSFacilities osFacilities, ILoggerFactory loggerFactory)
        {
            _osFacilities = osFacilities;
            _logger = loggerFactory.CreateLogger<AssistantProxy>();
        }

        /// <summary>
        /// Returns Success only when the helper's reply parses to WFCAssistantActionResult.Success.
        /// Any other reply, including null at end of stream, falls through to Unknown. An exception
        /// while connecting, writing or reading gives PipeCommunicationFailed.
        /// </summary>
        public async Task<AssistantResponse<bool, WFCErrorState>> SetWindowsFirewallProfile(Profile profile)
        {
            // For named pipe clients, "." means the local machine.
            const string serverName = ".";

            // A fresh GUID gives each call its own pipe, so two operations running at once cannot
            // reach each other's helper. The same name goes on the helper's command line so both
            // ends agree on it.
            var uniquePipeHandle = $"draberia_assistant_{Guid.NewGuid()}";

            // The helper has to be started before the client connects; if the start fails, no pipe
            // is opened at all.
            if (!_osFacilities.RunDraberiaAssistant($"--SetWFCProfile {uniquePipeHandle}"))
            {
                return new AssistantResponse<bool, WFCErrorState>
                {
                    Success = false,
                    Error = WFCErrorState.AssistantNotStarted
                };
            }
            try
            {
                using (var pipe =
                           new NamedPipeClientStream(serverName, uniquePipeHandle, PipeDirection.InOut))
                {
                    // Completes once the helper has created a server under this pipe name.
                    await pipe.ConnectAsync();
                    var reader = new StreamReader(pipe);
                    // AutoFlush pushes each WriteLine into the pipe at once. Without it the
                    // request could stay buffered while the read below waits for a reply that
                    // never comes.
                    var writer = new StreamWriter(pipe) { AutoFlush = true };
                    // Writes the profile's ToString text followed by a newline, which marks the
                    // end of the request for a line-based reader.
                    writer.WriteLine(profile);
                    // Yields null if the helper closes the pipe without sending a line, and
                    // TryParse then returns false.
                    var result = await reader.ReadLineAsync();

                    // This TryParse overload is case-sensitive and also accepts numeric strings,
                    // so the reply "Success" matches but "success" does not.
                    if (Enum.TryParse<WFCAssistantActionResult>(result, out var actionResult) &&
                        actionResult == WFCAssistantActionResult.Success)
                    {
                        // Only Success is set; Response keeps its default value.
                        return new AssistantResponse<bool, WFCErrorState>
                        {
                            Success = true
                        };
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, $"Failed to set Windows Firewall profile {profile}");
                return new AssistantResponse<bool, WFCErrorState>
                {
                    Success = false,
                    Error = WFCErrorState.PipeCommunicationFailed
                };
            }

            // Reached when the reply is anything other than Success, such as Failed, unrecognised
            // text or null.
            return new AssistantResponse<bool, WFCErrorState>
            {
                Success = false,
                Error = WFCErrorState.Unknown
            };
        }
        
        /// <summary>
        /// The helper's single reply line is either a status word or a JSON array of Rule objects.
        /// </summary>
        public async Task<AssistantResponse<List<Rule>, WFCErrorState>> GetWindowsFirewallLogs(WFCLogsRequest logsRequest)
        {
            const string serverName = ".";

            var uniquePipeHandle = $"draberia_assistant_{Guid.NewGuid()}";
            
            if (!_osFacilities.RunDraberiaAssistant($"--GetWFCLogs {uniquePipeHandle}"))
            {
                return new AssistantResponse<List<Rule>, WFCErrorState>
                {
                    Success = false,
                    Error = WFCErrorState.AssistantNotStarted
                };
            }
            
            try
            {
                using (var pipe = new NamedPipeClientStream(
                           serverName,
                           uniquePipeHandle,
                           PipeDirection.InOut))
                {
                    await pipe.ConnectAsync();

                    var reader = new StreamReader(pipe);
                    var writer = new StreamWriter(pipe) { AutoFlush = true };
                    
                    // Default serializer output has no line breaks, so the whole request fits in
                    // the one line the helper reads.
                    string logsRequestJson = JsonSerializer.Serialize(logsRequest);
                
                    writer.WriteLine(logsRequestJson);

                    // This one line carries either the failure status or the complete JSON list.
                    var receivedMessage = await reader.ReadLineAsync();
                    // Only Failed is treated as a status here. Any other reply, including
                    // "Success", goes on to JSON parsing; since "Success" is not valid JSON, that
                    // ends in FailedToDeserializeAssistantResponse.
                    if (Enum.TryParse<WFCAssistantActionResult>(receivedMessage, out var parsedAction) &&
                        parsedAction == WFCAssistantActionResult.Failed)
                    {
                        return new AssistantResponse<List<Rule>, WFCErrorState>
                        {
                            Success = false,
                            Error = WFCErrorState.PipeCommunicationFailed
                        };
                    }

                    // The inner try keeps bad data apart from pipe errors. Invalid JSON, or a null
                    // reply that makes Deserialize throw, maps to
                    // FailedToDeserializeAssistantResponse rather than PipeCommunicationFailed. A
                    // reply of "[]" gives an empty list, and the literal "null" gives a null
                    // Response with Success true.
                    try
                    {
                        var logsResponse = JsonSerializer.Deserialize<List<Rule>>(receivedMessage);
                        return new AssistantResponse<List<Rule>, WFCErrorState>
                        {
                            Response = logsResponse,
                            Success = true
                        };
                    }
                    catch (Exception exception)
                    {
                        _logger.LogError(exception, "Failed to deserialize json data containing Identity trigger email verification code response.");
                        return new AssistantResponse<List<Rule>, WFCErrorState>
                        {
                            Success = false,
                            Error = WFCErrorState.FailedToDeserializeAssistantResponse
                        };
                    }
                }
            }
            catch (Exception exception)
            {
                // Covers failures while connecting, writing or reading, which happen outside the
                // inner deserialization try.
                _logger.LogError(exception, "Failed to get Windows Firewall logs");
                return new AssistantResponse<List<Rule>, WFCErrorState>
                {
                    Success = false,
                    Error = WFCErrorState.PipeCommunicationFailed
                };
            }
        }

        /// <summary>
        /// Sends the rule as a single JSON line and reads the reply the same way the profile method
        /// does: only a Success reply counts as done.
        /// </summary>
        public async Task<AssistantResponse<bool, WFCErrorState>> CreateWindowsFirewallRule(Rule rule)
        {
            const string serverName = ".";

            var uniquePipeHandle = $"draberia_assistant_{Guid.NewGuid()}";

            // The --CreateWFCRule switch tells the helper which action to take on the JSON it will
            // receive.
            if (!_osFacilities.RunDraberiaAssistant($"--CreateWFCRule {uniquePipeHandle}"))
            {
                return new AssistantResponse<bool, WFCErrorState>
                {
                    Success = false,
                    Error = WFCErrorState.AssistantNotStarted
                };
            }
            
            try
            {
                using (var pipe = new NamedPipeClientStream(serverName, uniquePipeHandle, PipeDirection.InOut))
                {
                    await pipe.ConnectAsync();
                    var reader = new StreamReader(pipe);
                    var writer = new StreamWriter(pipe) { AutoFlush = true };

                    var ruleJson = JsonSerializer.Serialize(rule);
                    writer.WriteLine(ruleJson);

                    var result = await reader.ReadLineAsync();

                    if (Enum.TryParse<WFCAssistantActionResult>(result, out var actionResult) && actionResult == WFCAssistantActionResult.Success)
                    {
                        return new AssistantResponse<bool, WFCErrorState>
                        {
                            Success = true
                        };
                    }
                }
            }
            catch (Exception exception)
            {
                // Uses rule.Name in the log message so the failing rule can be identified.
                _logger.LogError(exception, $"Failed to create Windows Firewall rule {rule.Name}");
                return new AssistantResponse<bool, WFCErrorState>
                {
                    Success = false,
                    Error = WFCErrorState.PipeCommunicationFailed
                };
            }

            // Reached when the helper replied with something other than Success, or closed the
            // pipe with no reply.
            return new AssistantResponse<bool, WFCErrorState>
            {
                Success = false,
                Error = WFCErrorState.Unknown
            };
        }
        
        /// <summary>
        /// Identical exchange to the create method; only the --ModifyWFCRule switch tells the
        /// helper to treat the same rule JSON as a change.
        /// </summary>
        public async Task<AssistantResponse<bool, WFCErrorState>> ModifyWindowsFirewallRule(Rule rule)
        {
            const string serverName = ".";

            var uniquePipeHandle = $"draberia_assistant_{Guid.NewGuid()}";

            if (!_osFacilities.RunDraberiaAssistant($"--ModifyWFCRule {uniquePipeHandle}"))
            {
                return new AssistantResponse<bool, WFCErrorState>
                {
                    Success = false,
                    Error = WFCErrorState.AssistantNotStarted
                };
            }
            
            try
            {
                using (var pipe = new NamedPipeClientStream(serverName, uniquePipeHandle, PipeDirection.InOut))
                {
                    await pipe.ConnectAsync();
                    var reader = new StreamReader(pipe);
                    var writer = new StreamWriter(pipe) { AutoFlush = true };

                    var ruleJson = JsonSerializer.Serialize(rule);
                    writer.WriteLine(ruleJson);
                    var result = await reader.ReadLineAsync();

                    if (Enum.TryParse<WFCAssistantActionResult>(result, out var actionResult) && actionResult == WFCAssistantActionResult.Success)
                    {
                        return new AssistantResponse<bool, WFCErrorState>
                        {
                            Success = true
                        };
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, $"Failed to modify Windows Firewall rule {rule.Name}");
                return new AssistantResponse<bool, WFCErrorState>
                {
                    Success = false,
                    Error = WFCErrorState.PipeCommunicationFailed
                };
            }

            return new AssistantResponse<bool, WFCErrorState>
            {
                Success = false,
                Error = WFCErrorState.Unknown
            };
        }
        
        /// <summary>
        /// Sends the whole serialized rule, not just its name; the --DeleteWFCRule switch selects
        /// the action.
        /// </summary>
        public async Task<AssistantResponse<bool, WFCErrorState>> DeleteWindowsFirewallRule(Rule rule)
        {
            const string serverName = ".";

            var uniquePipeHandle = $"draberia_assistant_{Guid.NewGuid()}";

            if (!_osFacilities.RunDraberiaAssistant($"--DeleteWFCRule {uniquePipeHandle}"))
            {
                return new AssistantResponse<bool, WFCErrorState>
                {
                    Success = false,
                    Error = WFCErrorState.AssistantNotStarted
                };
            }
            
            try
            {
                using (var pipe = 
                       new NamedPipeClientStream(serverName, uniquePipeHandle, PipeDirection.InOut))
                {
                    await pipe.ConnectAsync();
                    var reader = new StreamReader(pipe);
                    var writer = new StreamWriter(pipe) { AutoFlush = true };

                    var ruleJson = JsonSerializer.Serialize(rule);
                    writer.WriteLine(ruleJson);

                    var result = await reader.ReadLineAsync();

                    // A Failed, unrecognised or null reply skips this branch and ends in Unknown
                    // below.
                    if (Enum.TryParse<WFCAssistantActionResult>(result, out var actionResult) &&
                        actionResult == WFCAssistantActionResult.Success)
                    {
                        return new AssistantResponse<bool, WFCErrorState>
                        {
                            Success = true
                        };
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, $"Failed to delete Windows Firewall rule {rule.Name}");
                return new AssistantResponse<bool, WFCErrorState>
                {
                    Success = false,
                    Error = WFCErrorState.PipeCommunicationFailed
                };
            }

            // Unknown here means the pipe exchange finished without error but the helper did not
            // confirm success.
            return new AssistantResponse<bool, WFCErrorState>
            {
                Success = false,
                Error = WFCErrorState.Unknown
            };
        }
    }
}
