/*
 * Checks how the analytics API posts event batches. Nothing is sent before Configure. Afterwards
 * the batch goes to the environment's batch URL as JSON holding the API key and the events, and
 * any non-success status is reported as false. The fake endpoint is both the handler and the
 * client provider: it records the last request's URL and body and answers with whatever status it
 * is set to.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using Xunit;

namespace PelvaZo.Tests.Services
{
    public class AmplitudeApiTests
    {
        [Fact]
        public async Task A_batch_is_posted_with_the_key_and_its_events_and_a_refusal_is_reported()
        {
            var endpoint = new Endpoint();
            var environment = new DevelopmentEnvironmentService();
            var api = new AmplitudeApi(NullLoggerFactory.Instance, environment, endpoint);
            var events = new List<AmplitudeEvent> { new() { EventType = "Start Shred", DeviceId = "device" } };

            // Before Configure the call fails without sending anything, so the endpoint has
            // recorded no body.
            Assert.False(await api.SendEventBatchAsync(events));
            Assert.Null(endpoint.Body);

            api.Configure();
            Assert.True(await api.SendEventBatchAsync(events));
            Assert.Equal(environment.AmplitudeBatchApiURL, endpoint.Url);
            using var body = JsonDocument.Parse(endpoint.Body!);
            Assert.Equal(environment.AmplitudeApiKey, body.RootElement.GetProperty("api_key").GetString());
            Assert.Equal("Start Shred", body.RootElement.GetProperty("events")[0].GetProperty("event_type").GetString());

            // 429 is not a success status, so the same batch now reports false.
            endpoint.Status = HttpStatusCode.TooManyRequests;
            Assert.False(await api.SendEventBatchAsync(events));
        }

        /// <summary>Answers the requests of the client it provides itself.</summary>
        private class Endpoint : HttpMessageHandler, IHttpClientProvider
        {
            public HttpStatusCode Status { get; set; } = HttpStatusCode.OK;
            public string? Url { get; private set; }
            public string? Body { get; private set; }

            public HttpClient GetHttpClient() => new(this);

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Url = request.RequestUri!.ToString();
                // The body is read inside SendAsync, while the request content is still available
                // to read.
                Body = await request.Content!.ReadAsStringAsync(cancellationToken);
                return new HttpResponseMessage(Status);
            }
        }
    }
}
