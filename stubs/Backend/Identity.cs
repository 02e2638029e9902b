// Stand-in for the identity scan back end (e-mail code login, ordered scan and light scan): the
// code it "mails" is written to its console and log; the scan results come from the made-up data
// file identity-breaches.json (an unknown address has none).
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Backend;

internal sealed class Identity(string dataFile)
{
    private readonly ConcurrentDictionary<string, (string Email, string Code)> _codes = new();
    private readonly ConcurrentDictionary<string, string> _tokens = new();
    private readonly ConcurrentDictionary<string, Scan> _scans = new();

    private sealed class Scan(string email, string token)
    {
        public string Email { get; } = email;
        public string Token { get; } = token;
        public int Polls;
    }

    public Reply SendCode(Request request)
    {
        var email = ((string)JsonNode.Parse(request.Body)?["email"])?.Trim();
        if (string.IsNullOrEmpty(email))
        {
            return Reply.Json("{\"detail\":\"No e-mail address\"}", 400);
        }

        var nonce = Guid.NewGuid().ToString("N");
        var code = RandomNumberGenerator.GetInt32(1_000_000).ToString("D6");
        _codes[nonce] = (email, code);
        Log.Write($"Identity: the code mailed to {email} is {code}");
        return Reply.Json(JsonSerializer.Serialize(new { nonce }));
    }

    /// <summary>Only the code sent for that nonce signs in, once; an unknown nonce has expired.</summary>
    public Reply VerifyCode(Request request)
    {
        var body = JsonNode.Parse(request.Body);
        var nonce = (string)body?["nonce"] ?? string.Empty;
        if (!_codes.TryGetValue(nonce, out var sent))
        {
            return Reply.Json("{\"detail\":\"Code expired\"}", 400);
        }

        if ((string)body["code"] != sent.Code)
        {
            return Reply.Json("{\"detail\":\"Wrong code\"}", 400);
        }

        _codes.TryRemove(nonce, out _);
        var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
        _tokens[token] = sent.Email;
        return Reply.Json(JsonSerializer.Serialize(new { access_token = token, token_type = "bearer" }));
    }

    public Reply OrderScan(Request request)
    {
        var token = Bearer(request);
        return token != null && _tokens.TryGetValue(token, out var email)
            ? Order(email, token)
            : Reply.Json("{\"detail\":\"Invalid token\"}", 401);
    }

    public Reply OrderLightScan(Request request)
    {
        var email = ((string)JsonNode.Parse(request.Body)?["email"])?.Trim();
        return string.IsNullOrEmpty(email) ? Reply.Json("{\"detail\":\"No e-mail address\"}", 400) : Order(email, null);
    }

    /// <summary>The first poll finds the scan running (204), later ones get its results.</summary>
    public Reply ScanResult(Request request, string requestId)
    {
        if (!_scans.TryGetValue(requestId, out var scan) || scan.Token == null || scan.Token != Bearer(request))
        {
            return Reply.Json("{\"detail\":\"Unknown scan\"}", 404);
        }

        if (Interlocked.Increment(ref scan.Polls) == 1)
        {
            return new Reply(204);
        }

        var (breaches, accounts) = Read(scan.Email);
        return Reply.Json(new JsonObject
        {
            ["email"] = scan.Email,
            ["details"] = new JsonObject
            {
                ["online_accounts"] = accounts,
                ["security"] = new JsonObject
                {
                    ["num_breaches"] = breaches.Count,
                    ["breaches"] = breaches,
                    ["exposed_piis"] = new JsonArray(ExposedKinds(breaches).Select(kind => (JsonNode)kind).ToArray()),
                },
            },
        }.ToJsonString());
    }

    public Reply LightScanResult(string requestId)
    {
        if (!_scans.TryGetValue(requestId, out var scan) || scan.Token != null)
        {
            return Reply.Json("{\"detail\":\"Unknown scan\"}", 404);
        }

        if (Interlocked.Increment(ref scan.Polls) == 1)
        {
            return new Reply(204);
        }

        var (breaches, accounts) = Read(scan.Email);
        var piis = breaches.Select(breach => breach?["piis"] as JsonObject).Where(piis => piis != null).ToList();
        return Reply.Json(JsonSerializer.Serialize(new
        {
            created_at = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
            identifier = scan.Email,
            num_breaches = breaches.Count,
            num_passwords = piis.Count(p => p.ContainsKey("password") || p.ContainsKey("password_plaintext")),
            num_piis = ExposedKinds(breaches).Count(),
            num_accounts = accounts.Count,
            ssn_exposed = piis.Any(p => p.ContainsKey("ssn_last_four")),
            dfp_request_id = requestId,
        }));
    }

    private Reply Order(string email, string token)
    {
        var requestId = Guid.NewGuid().ToString();
        _scans[requestId] = new Scan(email, token);
        Log.Write($"Identity: scan {requestId} ordered for {email}");
        return Reply.Json(JsonSerializer.Serialize(new { request_id = requestId }));
    }

    private static string Bearer(Request request)
    {
        var authorization = request.Header("Authorization");
        return authorization?.StartsWith("bearer ", StringComparison.OrdinalIgnoreCase) == true ? authorization[7..].Trim() : null;
    }

    /// <summary>The personal data kinds the breaches expose.</summary>
    private static IEnumerable<string> ExposedKinds(JsonArray breaches) =>
        breaches.SelectMany(breach => (breach?["piis"] as JsonObject)?.Select(p => p.Key) ?? []).Distinct();

    /// <summary>The breaches and online accounts of one address in the data file, read at each scan.</summary>
    private (JsonArray Breaches, JsonArray Accounts) Read(string email)
    {
        var entry = JsonNode.Parse(File.ReadAllText(dataFile))?["addresses"]?[email.ToLowerInvariant()];
        return ((entry?["breaches"] as JsonArray)?.DeepClone() as JsonArray ?? [],
            (entry?["online_accounts"] as JsonArray)?.DeepClone() as JsonArray ?? []);
    }
}
