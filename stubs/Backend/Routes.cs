// Stand-in for the maker's web back ends: routes each request by host and path (the URLs of
// ProductionEnvironmentService and IrisApi) and answers the what's new feeds, the statistics
// pushes and trial summary, telemetry and flags and the Iris control statements itself. Sign-in
// (OIDC) and the support-tool download are not served; everything not routed is a logged 404.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Backend;

internal sealed class Routes(string folder)
{
    /// <summary>The counts of the trial summary, as the statistics pushes name them.</summary>
    private static readonly string[] s_trialCounts =
    [
        "files_scanned", "manual_scan_detections", "scheduled_scans_run", "scheduled_scan_detections", "web_blocks",
        "exploit_blocks", "pup_blocks", "ransomware_blocks", "malware_blocks", "pum_blocks", "processes_monitored",
        "malware_checks", "app_block_checks", "device_score", "trusted_advisor_issues_open",
        "trusted_advisor_issues_resolved", "dfp_usage", "scam_guard_usage", "scam_guard_times_used",
    ];

    private readonly ScamGuard _scamGuard = new();
    private readonly Identity _identity = new(Path.Combine(folder, "identity-breaches.json"));
    private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, long>> _statistics = new();

    public Reply Answer(Request request)
    {
        Reply reply;
        try
        {
            reply = Route(request);
        }
        catch (JsonException ex)
        {
            reply = Reply.Json(JsonSerializer.Serialize(new { error = new { code = "invalid_request", message = ex.Message } }), 400);
        }

        Log.Write($"{request.Method} {request.Host}{request.Path} -> {reply.Status}{(reply.Status == 404 ? " (not served by the stand-in)" : "")}");
        return reply;
    }

    private Reply Route(Request request) => (request.Host, request.Method, request.Path) switch
    {
        ("scamguard.vendor.example", "POST", "/v2/chat/responses") => _scamGuard.Respond(request),
        ("scamguard.vendor.example", "POST", "/v2/chat/responses/title") => _scamGuard.Title(request),
        ("scamguard.vendor.example", "POST", "/v2/indicators/report") => _scamGuard.Report(request),
        ("prod.cyrus-security.com", "POST", "/api/v1/login/send-register-code") => _identity.SendCode(request),
        ("prod.cyrus-security.com", "POST", "/api/v1/login/verify-register-code") => _identity.VerifyCode(request),
        ("risk.cyrus-security.com", "POST", "/api/v1/digital_footprint/risk") => _identity.OrderScan(request),
        ("risk.cyrus-security.com", "GET", var path) when path.StartsWith("/api/v1/digital_footprint/risk/result/") =>
            _identity.ScanResult(request, path[(path.LastIndexOf('/') + 1)..]),
        ("risk.cyrus-security.com", "POST", "/api/v2/digital_footprint/risk/light") => _identity.OrderLightScan(request),
        ("risk.cyrus-security.com", "GET", var path) when path.StartsWith("/api/v2/digital_footprint/risk/light/") =>
            _identity.LightScanResult(path[(path.LastIndexOf('/') + 1)..]),
        ("www.vendor.example", "GET", var path) when Regex.IsMatch(path, @"^/([A-Za-z]{2}(-[A-Za-z]{2,4})?/)?whats-new\.json$") =>
            WhatsNewFeed(path),
        ("stats.vendor.example", "POST", "/api/v1/devices/") => TrialSummary(request),
        (var host, "POST", "/api/v1/device_stats") when host.EndsWith(".v2.tel.vendor.example") => StatisticsPush(request),
        (var host, "POST", "/api/v1/device_ta") when host.EndsWith(".v2.tel.vendor.example") => Accepted(request, "{}"),
        ("api2.amplitude.com", "POST", "/batch") => Accepted(request,
            JsonSerializer.Serialize(new { code = 200, events_ingested = (JsonNode.Parse(request.Body)?["events"] as JsonArray)?.Count ?? 0 })),
        ("api.lab.amplitude.com", "GET", "/v1/vardata") => Accepted(request, "{}"),
        ("holocron.vendor-systems.example", "POST", "/graphql") when request.Body.Contains("saveSecurityAdvisorScore") =>
            AdvisorScore(request),
        ("api.vendor.example", "POST", "/trials/account_based" or "/marketing_preferences/subscribe") => Accepted(request, "{}"),
        (var host, "GET", var path) when host.StartsWith("iris") && path.StartsWith("/api/v1/control_statements") => EmptyChain(),
        _ => Reply.Json("{\"error\":\"not served by the back-end stand-in\"}", 404),
    };

    /// <summary>Telemetry and flags: the body is logged and the answer is what the caller reads.</summary>
    private static Reply Accepted(Request request, string answer)
    {
        Log.Write($"Received on {request.Host}{request.Path}: {(request.Body.Length > 0 ? request.Body : request.Query.ToString())}");
        return Reply.Json(answer);
    }

    /// <summary>The feed file of the folder www: whats-new.json, or &lt;language&gt;/whats-new.json.</summary>
    private Reply WhatsNewFeed(string path)
    {
        var file = Path.Combine(folder, "www", path.TrimStart('/'));
        return File.Exists(file) ? Reply.Json(File.ReadAllText(file)) : Reply.Json("{\"error\":\"no feed for this language\"}", 404);
    }

    /// <summary>
    /// Adds the trial counts found anywhere in the pushed report to the totals of the device that
    /// sent it: the push names no machine, so the device is the address both it and the summary
    /// request come from.
    /// </summary>
    private Reply StatisticsPush(Request request)
    {
        var body = JsonNode.Parse(request.Body);
        var totals = _statistics.GetOrAdd(request.Device ?? string.Empty, _ => new());
        void Add(JsonNode node)
        {
            foreach (var item in node as JsonArray ?? new JsonArray())
            {
                Add(item);
            }

            foreach (var (name, value) in node as JsonObject ?? new JsonObject())
            {
                if (s_trialCounts.Contains(name) && Count(value) is long count)
                {
                    totals.AddOrUpdate(name, count, (_, total) => total + count);
                }
                else
                {
                    Add(value);
                }
            }
        }

        Add(body);
        return Accepted(request, "{}");
    }

    /// <summary>A count as a push sends it: a number, or a daily list of {date, value} whose values add up.</summary>
    private static long? Count(JsonNode node) => node switch
    {
        JsonValue number when number.TryGetValue<long>(out var count) => count,
        JsonArray days => days.Sum(day => day?["value"] is JsonValue value && value.TryGetValue<long>(out var count) ? count : 0),
        _ => null,
    };

    /// <summary>The trial summary of the device asking: the counts its pushes gave, zero when none.</summary>
    private Reply TrialSummary(Request request)
    {
        var body = JsonNode.Parse(request.Body);
        if ((string)body?["report"] != "trial")
        {
            return Reply.Json("{\"error\":\"unknown report\"}", 400);
        }

        var totals = _statistics.GetValueOrDefault(request.Device ?? string.Empty);
        var trial = s_trialCounts.ToDictionary(name => name, name => totals?.GetValueOrDefault(name) ?? 0);
        return Reply.Json(JsonSerializer.Serialize(new { reports = new { trial }, metadata = new { } }));
    }

    /// <summary>
    /// The saved advisor score echoed back: the device of the device header, with one issue for
    /// each item state reported DISABLED (platform 0 and type 0: a Windows desktop).
    /// </summary>
    private static Reply AdvisorScore(Request request)
    {
        Log.Write($"Received advisor score: {request.Body}");
        var input = JsonNode.Parse(request.Body)?["variables"]?["input"] as JsonObject ?? new JsonObject();
        var issues = input.Count(item => item.Value?.GetValueKind() == JsonValueKind.String && (string)item.Value == "DISABLED");
        var name = request.Header("X-Device-Bearer")?.Split('|').Last() is { Length: > 0 } machineId ? machineId : "this device";
        return Reply.Json(JsonSerializer.Serialize(new
        {
            data = new { saveSecurityAdvisorScore = new { name, platform = 0, type = 0, issues } },
        }));
    }

    /// <summary>
    /// No campaign is running: a root statement of today with no conditions and no actions, and no
    /// assets.
    /// </summary>
    private static Reply EmptyChain()
    {
        var today = DateTime.UtcNow.ToString("yyyy-MM-dd");
        return Reply.Json(JsonSerializer.Serialize(new
        {
            assets = new { control_statements = new { }, messages = new { }, measurements = new { }, client_flags = new { } },
            control_statement = new
            {
                id = 0, evaluator = "client", evaluation_mode = "continuous", start_date = today, end_date = today,
                conditionals = Array.Empty<object>(), actions = Array.Empty<object>(),
            },
        }));
    }
}
