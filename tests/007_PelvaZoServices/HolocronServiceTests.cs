/*
 * Checks that HolocronService reads the account's keys through HolocronApi and saves the one
 * marked default in CymeTro's HolocronServiceSettings. It also checks that the saved subscription
 * is kept when later queries fail. Endpoint answers every HTTP request with a set status and body
 * and records the request body and device header. Headers supplies the headers HolocronApi asks
 * for, so no network is used. A second HolocronService on the same settings shows through
 * Configure that the subscription survives a restart.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Xunit;

namespace PelvaZo.Tests.Services
{
    [Collection(ProtectionServiceCollection.Name)]
    public class HolocronServiceTests : ProtectionServiceTest
    {
        /// <summary>
        /// Two keys, and only the second has default set to true, so it must be chosen although it
        /// is not first; its premium volume shows 3 available.
        /// </summary>
        private const string Keys = """
            {"data":{"viewer":{"keystoneKeys":[
              {"additionalSeatsLink":"https://seats.example/old","friendlyProductName":"Old","default":false},
              {"additionalSeatsLink":"https://seats.example/new","friendlyProductName":"Premium","default":true,
               "indicators":{"expiresOn":"2027-03-01T00:00:00Z"},
               "modules":{"premium":{"volume":{"purchased":5,"used":2,"available":3}}}}]}}}
            """;

        [Fact]
        public async Task The_default_key_of_the_account_becomes_the_saved_subscription_and_a_failed_query_keeps_it()
        {
            var endpoint = new Endpoint { Answer = Keys };
            var settings = new CymeTro(_valreTec, new PoliciesService(_valreTec, _unsubscription, NullLoggerFactory.Instance), NullLoggerFactory.Instance);
            _valreTec.Connect();
            var api = new HolocronApi(NullLoggerFactory.Instance, new DevelopmentEnvironmentService(), endpoint, new Headers());
            var service = new HolocronService(api, settings, NullLoggerFactory.Instance);
            service.Configure();
            // Nothing has been saved yet, so Configure leaves DefaultSubscription null.
            Assert.Null(service.DefaultSubscription);

            var subscription = await service.UpdateDefaultSubscriptionAsync();

            // The request body carries a query field, and the device header added by Headers
            // reaches the endpoint.
            Assert.Contains("\"query\"", endpoint.Body);
            Assert.Equal("device|machine", endpoint.DeviceBearer);
            Assert.Equal("Premium", subscription.FriendlyProductName);
            // Compared in UTC so the check does not depend on the machine's time zone.
            Assert.Equal(new DateTime(2027, 3, 1, 0, 0, 0, DateTimeKind.Utc), subscription.ExpiresOn!.Value.ToUniversalTime());
            Assert.Equal(3, subscription.PremiumModule.Volume.Available);
            // The chosen key is also written into CymeTro's settings, which the restarted service
            // reads later.
            Assert.Equal("Premium", settings.GetModel<HolocronServiceSettings>().DefaultSubscription.FriendlyProductName);

            endpoint.Answer = """{"errors":[{"message":"unauthorized"}]}""";
            // An answer holding an errors array, and after it a 502 status, each return the very
            // same earlier subscription object.
            Assert.Same(subscription, await service.UpdateDefaultSubscriptionAsync());
            endpoint.Status = HttpStatusCode.BadGateway;
            Assert.Same(subscription, await service.UpdateDefaultSubscriptionAsync());

            var restarted = new HolocronService(api, settings, NullLoggerFactory.Instance);
            restarted.Configure();
            Assert.Equal("https://seats.example/new", restarted.DefaultSubscription.AdditionalSeatsLink);
        }

        /// <summary>
        /// Serves as both the message handler and the client provider, so every HttpClient that
        /// HolocronApi obtains sends to this one instance.
        /// </summary>
        private class Endpoint : HttpMessageHandler, IHttpClientProvider
        {
            public HttpStatusCode Status { get; set; } = HttpStatusCode.OK;
            public string Answer { get; set; } = "{}";
            public string Body { get; private set; } = string.Empty;
            public string? DeviceBearer { get; private set; }

            /// <summary>
            /// A new client on each call, all sharing this handler and therefore its recorded
            /// state.
            /// </summary>
            public HttpClient GetHttpClient() => new(this);

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Each request overwrites the body and header recorded for the previous one, so
                // only the last request is kept.
                Body = await request.Content!.ReadAsStringAsync(cancellationToken);
                DeviceBearer = request.Headers.TryGetValues("X-Device-Bearer", out var values) ? string.Join(",", values) : null;
                // Status and Answer are read per request, so the test can change them between
                // queries.
                return new HttpResponseMessage(Status) { Content = new StringContent(Answer, Encoding.UTF8, "application/json") };
            }
        }

        /// <summary>
        /// Fixed headers: a test user agent, a device bearer the test checks for, and no user
        /// authorization.
        /// </summary>
        private class Headers : IBackendHttpClientService
        {
            public void SetupUserAgentHeader(HttpRequestHeaders headers) => headers.UserAgent.ParseAdd("test/1");
            public void SetupDeviceAuthorizationHeader(HttpRequestHeaders headers) => headers.Add("X-Device-Bearer", "device|machine");
            public Task SetupUserAuthorizationHeaderAsync(HttpRequestHeaders headers) => Task.CompletedTask;
        }
    }
}
