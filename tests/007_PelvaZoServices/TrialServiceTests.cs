using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Draberia.Protection.Interop;
using Draberia.ProtectionService;
using DryIoc;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using Xunit;

namespace PelvaZo.Tests.Services
{
    public class TrialServiceTests
    {
        [Fact]
        public async Task A_trial_start_is_answered_by_the_protection_service_and_a_refused_trial_leaves_no_days()
        {
            var valreTec = new ServiceConnection();
            var licenseService = new LicenseService(valreTec, NullLoggerFactory.Instance, new UnsubscriptionService(), new InMemorySettings(),
                new OSFacilities());
            var amplitude = new RecordedEvents();
            var trialService = new TrialService(licenseService, amplitude, NullLoggerFactory.Instance);
            trialService.Configure();
            var root = (IValreTecControllerX)ProtectionServiceHost.Connect(ProtectionServiceHost.ValreTecClassId, "tests");
            var context = new Container();
            context.Use((ILicenseControllerX)root.LicenseController);
            context.Use<ICymeTro>(new InMemorySettings());
            valreTec.Created(context, _ControllerId.kLicense);

            var answer = new TaskCompletionSource<_ReturnCode>();
            trialService.TrialStartResponseReceived += code => answer.TrySetResult(code);
            trialService.ActivatePremiumTrial("dialogTrial.buttonStart");

            Assert.NotEqual(_ReturnCode.SDK_ERR_SUCCESS, await answer.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            Assert.Equal(("Fail StartTrial", "dialogTrial.buttonStart"), amplitude.Events[^1]);
            Assert.Equal(0, trialService.GetPremiumTrialExpirationDays());
            Assert.False(trialService.ConsumeTrialJustEnded());
        }

        private class ServiceConnection : IValreTec
        {
            public event Action<IResolverContext, _ControllerId>? NewServiceContextCreated;
            public void Created(IResolverContext context, _ControllerId controllerId) => NewServiceContextCreated?.Invoke(context, controllerId);

            public event Action<bool>? DelayedStartChanged;
            public event Action<int>? DelayIntervalChanged;
            public event Action<_SCLogLevel>? LogLevelChanged;
            public event Action? ServiceStopping;
            public event Action? UIComponentsUpdated;
            public event Action? ShutdownUI;
            public event Action<bool>? SystemIdleStateChanged;
            public string AffiliateId => string.Empty;
            public string AffiliateName => string.Empty;
            public bool DelayedStart { get; set; }
            public int DelayInterval { get; set; }
            public _SCLogLevel LogLevel { get; set; }
            public string ProductBuild => "1";
            public string ProductCode => string.Empty;
            public string ShortProductName => string.Empty;
            public string LongProductName => string.Empty;
            public string ProductVersion => "1.0";
            public bool TryAccessSolsalixController => false;
            public bool IsSystemIdle => false;
            public string DataDir => string.Empty;
            public string InstallDir => string.Empty;
            public void Connect(bool isReconnecting = false) => throw new NotSupportedException();
            public void ProceedWithUIUpdate(uint sessionID) => throw new NotSupportedException();
            public void Stop() => throw new NotSupportedException();
        }

        private class InMemorySettings : ICymeTro
        {
            private readonly Dictionary<Type, ICymeTroModel> _models = new();
            public event Action<ICymeTroModel, SettingId>? SettingsChanged;

            public void AddOrUpdate<TModel>(Action<TModel> function) where TModel : ICymeTroModel, new()
            {
                if (!_models.TryGetValue(typeof(TModel), out var model))
                    _models[typeof(TModel)] = model = new TModel();
                function((TModel)model);
            }

            public TModel GetModel<TModel>() where TModel : ICymeTroModel =>
                _models.TryGetValue(typeof(TModel), out var model) ? (TModel)model : Activator.CreateInstance<TModel>();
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
