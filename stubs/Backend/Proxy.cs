// Stand-in for the maker's web back ends: the proxy side. A CONNECT to host:port is answered 200
// and TLS is ended here with a certificate for that host; a plain request with an absolute
// http:// URI is served directly. Every request inside goes to Routes.
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text;
using System.Web;

namespace Backend;

internal sealed class Proxy(TcpClient client, Certificates certificates, Routes routes)
{
    public async Task RunAsync()
    {
        using var _ = client;
        try
        {
            var connection = new HttpConnection(client.GetStream());
            var request = await connection.ReadRequestAsync(null);
            string tunnelHost = null;
            if (request?.Method == "CONNECT")
            {
                tunnelHost = request.Target.Split(':')[0];
                await connection.WriteAsync("HTTP/1.1 200 Connection Established\r\n\r\n");
                var tls = new SslStream(client.GetStream());
                await tls.AuthenticateAsServerAsync(new SslServerAuthenticationOptions
                {
                    ServerCertificate = certificates.For(tunnelHost),
                    ApplicationProtocols = [SslApplicationProtocol.Http11],
                });
                connection = new HttpConnection(tls);
                request = await connection.ReadRequestAsync(tunnelHost);
            }

            // Requests on one connection are answered in turn until the client closes it.
            // The address the requests come from stands for the device that sends them.
            var device = ((IPEndPoint)client.Client.RemoteEndPoint)?.Address.ToString();
            while (request != null)
            {
                await connection.WriteReplyAsync(routes.Answer(request with { Device = device }));
                request = await connection.ReadRequestAsync(tunnelHost);
            }
        }
        catch (Exception ex) when (ex is IOException or AuthenticationException or SocketException or ObjectDisposedException)
        {
            // The client went away; its connection ends here.
        }
        catch (Exception ex)
        {
            Log.Write($"Connection failed: {ex}");
        }
    }
}

/// <summary>One request as the routes read it: host and path, query, headers and body text, and the device's address.</summary>
internal sealed record Request(string Method, string Target, string Host, string Path,
    System.Collections.Specialized.NameValueCollection Query, Dictionary<string, string> Headers, string Body)
{
    public string Device { get; init; }

    public string Header(string name) => Headers.TryGetValue(name, out var value) ? value : null;
}

/// <summary>
/// An answer: a status with a body, or a stream of server-sent events written by Events, which is
/// handed the function that sends one event (its type and its JSON data).
/// </summary>
internal sealed record Reply(int Status, string Body = null, Func<Func<string, string, Task>, Task> Events = null)
{
    public static Reply Json(string body, int status = 200) => new(status, body);
}

/// <summary>Reads HTTP/1.1 requests from a stream and writes the replies.</summary>
internal sealed class HttpConnection(Stream stream)
{
    private readonly byte[] _buffer = new byte[16384];
    private int _position, _length;

    public async Task<Request> ReadRequestAsync(string tunnelHost)
    {
        var requestLine = await ReadLineAsync();
        if (string.IsNullOrEmpty(requestLine))
        {
            return null;
        }

        var parts = requestLine.Split(' ');
        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (var line = await ReadLineAsync(); !string.IsNullOrEmpty(line); line = await ReadLineAsync())
        {
            var colon = line.IndexOf(':');
            if (colon > 0)
            {
                headers[line[..colon].Trim()] = line[(colon + 1)..].Trim();
            }
        }

        var body = headers.TryGetValue("Content-Length", out var length) ? await ReadBytesAsync(int.Parse(length))
            : headers.TryGetValue("Transfer-Encoding", out var encoding) && encoding.Contains("chunked") ? await ReadChunkedAsync()
            : [];
        // CONNECT names host:port; a proxied plain request an absolute URI; a tunnelled one a path.
        var uri = parts[0] == "CONNECT" ? new Uri($"https://{parts[1]}/")
            : parts[1].StartsWith('/') ? new Uri($"https://{tunnelHost ?? headers.GetValueOrDefault("Host")}{parts[1]}")
            : new Uri(parts[1]);
        return new Request(parts[0], parts[1], uri.Host, uri.AbsolutePath, HttpUtility.ParseQueryString(uri.Query), headers,
            Encoding.UTF8.GetString(body));
    }

    public async Task WriteReplyAsync(Reply reply)
    {
        var head = new StringBuilder($"HTTP/1.1 {reply.Status} {(HttpStatusCode)reply.Status}\r\n");
        if (reply.Events != null)
        {
            head.Append("Content-Type: text/event-stream\r\nCache-Control: no-cache\r\nTransfer-Encoding: chunked\r\n\r\n");
            await WriteAsync(head.ToString());
            await reply.Events(async (type, data) =>
            {
                var chunk = Encoding.UTF8.GetBytes($"event: {type}\ndata: {data}\n\n");
                await WriteAsync($"{chunk.Length:x}\r\n");
                await stream.WriteAsync(chunk);
                await WriteAsync("\r\n");
            });
            await WriteAsync("0\r\n\r\n");
            return;
        }

        var body = Encoding.UTF8.GetBytes(reply.Body ?? string.Empty);
        if (reply.Status != 204)
        {
            head.Append($"Content-Type: application/json; charset=utf-8\r\nContent-Length: {body.Length}\r\n");
        }

        await WriteAsync(head.Append("\r\n").ToString());
        await stream.WriteAsync(body);
        await stream.FlushAsync();
    }

    public async Task WriteAsync(string text)
    {
        await stream.WriteAsync(Encoding.ASCII.GetBytes(text));
        await stream.FlushAsync();
    }

    private async Task<int> ReadByteAsync()
    {
        if (_position == _length)
        {
            _length = await stream.ReadAsync(_buffer);
            _position = 0;
            if (_length == 0)
            {
                return -1;
            }
        }

        return _buffer[_position++];
    }

    private async Task<string> ReadLineAsync()
    {
        var line = new List<byte>();
        for (var b = await ReadByteAsync(); b != '\n'; b = await ReadByteAsync())
        {
            if (b < 0)
            {
                return line.Count == 0 ? null : Encoding.UTF8.GetString(line.ToArray());
            }

            line.Add((byte)b);
        }

        return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
    }

    private async Task<byte[]> ReadBytesAsync(int count)
    {
        var bytes = new byte[count];
        for (var i = 0; i < count; i++)
        {
            var b = await ReadByteAsync();
            if (b < 0)
            {
                throw new IOException("The request body ended early.");
            }

            bytes[i] = (byte)b;
        }

        return bytes;
    }

    private async Task<byte[]> ReadChunkedAsync()
    {
        var body = new List<byte>();
        for (var size = Convert.ToInt32((await ReadLineAsync()).Split(';')[0], 16); size > 0;
             size = Convert.ToInt32((await ReadLineAsync()).Split(';')[0], 16))
        {
            body.AddRange(await ReadBytesAsync(size));
            await ReadLineAsync();
        }

        // Trailer lines up to the closing empty line.
        while (!string.IsNullOrEmpty(await ReadLineAsync()))
        {
        }

        return body.ToArray();
    }
}
