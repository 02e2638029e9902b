/*
 * Declares a single call that returns an HttpClient; its lifetime is up to the implementation.
 */
using System.Net.Http;

namespace PelvaZo.Core;

public interface IHttpClientProvider
{
    HttpClient GetHttpClient();
}
