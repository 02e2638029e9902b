/*
 * Checks that the release-notes API chooses its URL by language. en-US reads the base feed URL,
 * and any other language fills the environment's non-English URL template with its code. A fake
 * site answers fixed JSON for the two URLs it holds and 404 for every other URL, and a 404 makes
 * the API return null. The fake acts both as the HTTP handler and as the client provider the API
 * is given.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Services;
using Xunit;

namespace PelvaZo.Tests.PelvaZo
{
    /// <summary>The release-notes feed of a language, fetched from the web site's URLs.</summary>
    public class WhatsNewApiTests
    {
        [Fact]
        public async Task English_comes_from_the_base_feed_another_language_from_its_own_and_a_failed_fetch_gives_none()
        {
            var environment = new ProductionEnvironmentService();
            // The keys are the exact URLs the API must request; string.Format puts de-DE into the
            // template's placeholder.
            var site = new Site
            {
                [environment.WhatsNewBaseUrl] = "{\"title\":\"What's new\",\"items\":[{\"id\":7,\"Headline\":\"Faster scans\"}]}",
                [string.Format(environment.WhatsNewNonEnglishUrl, "de-DE")] = "{\"title\":\"Neuigkeiten\",\"items\":[]}",
            };
            var api = new WhatsNewApi(NullLoggerFactory.Instance, environment, site);

            var english = await api.GetEndpointResponseForLanguageAsync("en-US");
            var german = await api.GetEndpointResponseForLanguageAsync("de-DE");

            Assert.Equal("Faster scans", Assert.Single(english.Items).Headline);
            Assert.Equal("Neuigkeiten", german.Title);
            // The fr-FR URL is not among the pages, so the site answers 404 and the API returns
            // null instead of throwing.
            Assert.Null(await api.GetEndpointResponseForLanguageAsync("fr-FR"));
        }

        /// <summary>Answers the pages it holds; any other page is not found.</summary>
        internal class Site : HttpMessageHandler, IHttpClientProvider
        {
            private readonly Dictionary<string, string> _pages = new();

            public string this[string url]
            {
                // Setting a URL a second time replaces its page; there is no getter, so only the
                // test writes pages.
                set => _pages[url] = value;
            }

            /// <summary>
            /// Every client wraps this handler, so each request the API makes ends up in SendAsync.
            /// </summary>
            public HttpClient GetHttpClient() => new(this);

            /// <summary>
            /// The full request URI text must match a stored key exactly; anything else is answered
            /// as not found.
            /// </summary>
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
                Task.FromResult(_pages.TryGetValue(request.RequestUri!.ToString(), out var page)
                    ? new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(page, Encoding.UTF8, "application/json") }
                    : new HttpResponseMessage(HttpStatusCode.NotFound));
        }
    }
}
