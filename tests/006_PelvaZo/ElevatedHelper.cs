using System.IO.Pipes;
using System.Text.Json;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto;
using WindowsFirewallControl;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The elevated helper (the maker's program, not here) played on its pipe: starting it for an
/// operation opens the pipe it was named, does the request it reads on the test's firewall and
/// answers as the assistant proxy reads it. The other facilities are the program's own.
/// </summary>
internal sealed class ElevatedHelper(IWFCService firewall) : OSFacilities, IOSFacilities
{
    bool IOSFacilities.RunDraberiaAssistant(string arguments)
    {
        var operation = arguments.Split(' ');
        var pipe = new NamedPipeServerStream(operation[1], PipeDirection.InOut);
        _ = Task.Run(async () =>
        {
            using (pipe)
            {
                await pipe.WaitForConnectionAsync();
                var request = await new StreamReader(pipe).ReadLineAsync();
                await new StreamWriter(pipe) { AutoFlush = true }.WriteLineAsync(Answer(operation[0], request));
            }
        });
        return true;
    }

    private string Answer(string operation, string request)
    {
        if (operation == "--GetWFCLogs")
        {
            var logs = JsonSerializer.Deserialize<WFCLogsRequest>(request);
            return JsonSerializer.Serialize(firewall.GetLogConnections(logs.Count, logs.Direction, logs.EventId, logs.SkipMulticast, default).Result);
        }

        var done = operation switch
        {
            "--SetWFCProfile" => firewall.SetProfile(Enum.Parse<WindowsFirewallControl.Profile>(request)),
            "--CreateWFCRule" => firewall.CreateRule(JsonSerializer.Deserialize<Rule>(request)),
            "--ModifyWFCRule" => firewall.ModifyRule(JsonSerializer.Deserialize<Rule>(request)),
            "--DeleteWFCRule" => firewall.DeleteRule(JsonSerializer.Deserialize<Rule>(request)),
            _ => throw new NotSupportedException(operation)
        };
        return (done ? WFCAssistantActionResult.Success : WFCAssistantActionResult.Failed).ToString();
    }
}
