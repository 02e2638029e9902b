using System;
using System.Net.Http;

namespace PelvaZo.Core;

/// <summary>
/// Hands out HttpClients that share one connection pool, so each caller may set its own timeout
/// and headers while the sockets are reused.
/// </summary>
public class HttpClientProvider : IHttpClientProvider
{
    private static readonly SocketsHttpHandler s_handler = new()
    {
        // Connections are renewed now and then so that DNS changes are seen.
        PooledConnectionLifetime = TimeSpan.FromMinutes(15)
    };

    public HttpClient GetHttpClient() => new(s_handler, disposeHandler: false);
}
