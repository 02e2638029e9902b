// Stand-in for the ScamGuard assistant back end: streamed answers (server-sent events in the order
// ScamGuardApi reads them), thread titles and indicator reports. It judges no scam: the answer names
// the links, phone numbers and e-mail addresses that the user's message holds.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Backend;

internal sealed class ScamGuard
{
    private static readonly Regex s_email = new(@"[\w.+-]+@[\w-]+(\.[\w-]+)+");
    private static readonly Regex s_link = new(@"\b(https?://|www\.)[^\s<>""']+", RegexOptions.IgnoreCase);
    private static readonly Regex s_phone = new(@"\+?\d[\d ().-]{5,}\d");
    private static readonly string[] s_indicatorTypes = ["url", "phone", "phone_number", "email"];

    /// <summary>The first user text of each thread, for its title.</summary>
    private readonly ConcurrentDictionary<string, string> _threads = new();

    public Reply Respond(Request request)
    {
        var body = JsonNode.Parse(request.Body);
        var threadId = (string)body?["thread_id"] ?? Guid.NewGuid().ToString("N");
        var previousResponseId = (string)body?["previous_response_id"];
        var text = LastUserText(body?["input"] as JsonArray);
        if (!string.IsNullOrWhiteSpace(text))
        {
            _threads.TryAdd(threadId, text);
        }

        var responseId = "resp_" + Guid.NewGuid().ToString("N");
        var itemId = "msg_" + Guid.NewGuid().ToString("N");
        var answer = Answer(text);
        object Response(string status, string outputText) => new
        {
            id = responseId, thread_id = threadId, previous_response_id = previousResponseId, status,
            output = outputText == null ? [] : new[] { Message(itemId, outputText) },
        };

        return new Reply(200, Events: async send =>
        {
            var sequence = 0;
            async Task Send(string type, object data)
            {
                var node = JsonSerializer.SerializeToNode(data)!.AsObject();
                node["type"] = type;
                node["sequence_number"] = sequence++;
                await send(type, node.ToJsonString());
            }

            await Send("response.created", new { response = Response("in_progress", null) });
            await Send("response.output_item.added", new { output_index = 0, response = new { output = new[] { Message(itemId, "") } } });
            await Send("response.content_part.added", new { output_index = 0, content_index = 0 });
            foreach (Match piece in Regex.Matches(answer, @"\S+\s*"))
            {
                await Send("response.text.delta", new { output_index = 0, content_index = 0, delta = piece.Value });
                await Task.Delay(15);
            }

            await Send("response.text.done", new { output_index = 0, content_index = 0 });
            await Send("response.completed", new { response = Response("completed", answer) });
        });
    }

    /// <summary>A title made from the first words of the thread's first message.</summary>
    public Reply Title(Request request)
    {
        var threadId = (string)JsonNode.Parse(request.Body)?["thread_id"] ?? string.Empty;
        if (!_threads.TryGetValue(threadId, out var text))
        {
            return Error(404, "not_found", "No conversation with this thread id.");
        }

        var title = string.Join(' ', text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Take(6));
        return Reply.Json(JsonSerializer.Serialize(new { title = title.Length > 60 ? title[..60] : title }));
    }

    public Reply Report(Request request)
    {
        var body = JsonNode.Parse(request.Body);
        var type = (string)body?["indicator_type"];
        var value = (string)body?["indicator_value"];
        if (!s_indicatorTypes.Contains(type))
        {
            return Error(400, "invalid_indicator_type", $"Unknown indicator type '{type}'.");
        }

        if (string.IsNullOrWhiteSpace(value))
        {
            return Error(400, "invalid_indicator_value", "The indicator value is empty.");
        }

        Log.Write($"ScamGuard: reported {type} '{value}' of thread {(string)body["thread_id"]}");
        return Reply.Json("{\"status\":\"reported\"}");
    }

    private static object Message(string id, string text) => new
    {
        type = "message_output", id, role = "assistant", content = new[] { new { type = "output_text", text } },
    };

    private static Reply Error(int status, string code, string message) =>
        Reply.Json(JsonSerializer.Serialize(new { error = new { code, message } }), status);

    /// <summary>The text of the last user message of the input (new content or the whole history).</summary>
    private static string LastUserText(JsonArray input)
    {
        var message = input?.LastOrDefault(item => (string)item?["role"] is "user" or "User");
        return message?["content"] switch
        {
            JsonArray parts => string.Join("\n", parts.Select(part => (string)part?["text"]).Where(text => text != null)),
            JsonValue value when value.GetValueKind() == JsonValueKind.String => (string)value,
            _ => string.Empty,
        };
    }

    /// <summary>Names what the text holds: links, e-mail addresses, then phone numbers in the rest.</summary>
    private static string Answer(string text)
    {
        var emails = s_email.Matches(text).Select(m => m.Value).Distinct().ToList();
        var rest = s_email.Replace(text, " ");
        var links = s_link.Matches(rest).Select(m => m.Value.TrimEnd('.', ',', ')', '!', '?')).Distinct().ToList();
        rest = s_link.Replace(rest, " ");
        var phones = s_phone.Matches(rest).Select(m => m.Value.Trim()).Distinct().ToList();

        var found = new List<string>();
        void Name(List<string> values, string one, string many)
        {
            if (values.Count > 0)
            {
                found.Add($"{(values.Count == 1 ? one : $"{values.Count} {many}")}: {string.Join(", ", values)}");
            }
        }

        Name(links, "a link", "links");
        Name(phones, "a phone number", "phone numbers");
        Name(emails, "an e-mail address", "e-mail addresses");
        if (found.Count == 0)
        {
            return "Your message holds no link, phone number or e-mail address. " +
                   "Paste the message you received, with its links, numbers and addresses.";
        }

        return $"Your message holds {string.Join("; ", found)}. " +
               "Don't open the links, call the numbers or answer the addresses unless you trust who sent them.";
    }
}
