using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Xunit;

namespace PelvaZo.Tests.Services
{
    [Collection(ProtectionServiceCollection.Name)]
    public class TrialServiceTests : ProtectionServiceTest
    {
        [Fact]
        public async Task A_trial_start_is_answered_by_the_protection_service_and_a_refused_trial_leaves_no_days()
        {
            var settings = new CymeTro(_valreTec, new PoliciesService(_valreTec, _unsubscription, NullLoggerFactory.Instance), NullLoggerFactory.Instance);
            _valreTec.Register<ICymeTro>(settings);
            var licenseService = new LicenseService(_valreTec, NullLoggerFactory.Instance, _unsubscription, settings, new OSFacilities());
            var amplitude = new RecordedEvents();
            var trialService = new TrialService(licenseService, amplitude, NullLoggerFactory.Instance);
            trialService.Configure();
            _valreTec.Connect();

            var answer = new TaskCompletionSource<_ReturnCode>();
            trialService.TrialStartResponseReceived += code => answer.TrySetResult(code);
            trialService.ActivatePremiumTrial("dialogTrial.buttonStart");

            Assert.NotEqual(_ReturnCode.SDK_ERR_SUCCESS, await answer.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            Assert.Equal(("Fail StartTrial", "dialogTrial.buttonStart"), amplitude.Events[^1]);
            Assert.Equal(0, trialService.GetPremiumTrialExpirationDays());
            Assert.False(trialService.ConsumeTrialJustEnded());
        }

        private class RecordedEvents : IAmplitudeService
        {
            public List<(string, string?)> Events { get; } = [];
            public void AddEvent(string eventType, AmplitudeEventProperties? eventProperties = null) => Events.Add((eventType, eventProperties?.Source));
            public void AddEventWithCustomUserProperties(string eventType, AmplitudeUserProperties userProperties, AmplitudeEventProperties? eventProperties = null) =>
                Events.Add((eventType, eventProperties?.Source));
            public void Configure() { }
        }
    }
}
