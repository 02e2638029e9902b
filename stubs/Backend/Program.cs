// Stand-in for the maker's web back ends (ScamGuard, identity scans, what's new feeds, statistics,
// telemetry and flags, Iris control statements): a console program that listens on this machine as
// the HTTP proxy that HTTPS_PROXY / HTTP_PROXY name and answers the program's requests itself.
// Start: dotnet run --project stubs/Backend [port]   (port 18080 when none is given)
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace Backend;

public static class Program
{
    public static async Task Main(string[] args)
    {
        var port = args.Length > 0 ? int.Parse(args[0]) : 18080;
        var folder = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
            .First(attribute => attribute.Key == "StandInFolder").Value;
        var generated = Path.Combine(folder, "generated");
        Log.Open(Path.Combine(generated, "backend.log"));
        var certificates = new Certificates(generated);
        var routes = new Routes(folder);

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Log.Write($"Listening as an HTTP proxy on 127.0.0.1:{port}. CA to trust: {certificates.CaPath}");
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            _ = new Proxy(client, certificates, routes).RunAsync();
        }
    }
}

/// <summary>Writes each line to the console and to generated/backend.log.</summary>
internal static class Log
{
    private static readonly object s_lock = new();
    private static string s_path;

    public static void Open(string path)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        s_path = path;
    }

    public static void Write(string message)
    {
        var line = $"{DateTime.Now:HH:mm:ss.fff} {message}";
        lock (s_lock)
        {
            Console.WriteLine(line);
            File.AppendAllText(s_path, line + Environment.NewLine);
        }
    }
}
