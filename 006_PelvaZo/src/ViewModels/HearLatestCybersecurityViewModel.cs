/*
 * Collects an email address for the mailing list and hands it to the collector service. Subscribe
 * is enabled only while the address passes the email check, which is re-evaluated on every change
 * to Email. Subscribing closes the modal first and then awaits the send, tagging it with a
 * telemetry path built from a fixed root and the button's automation id. Close only publishes the
 * close event.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Core.Extensions;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// The mailing list offer that the premium dialog's Maybe later opens when no trial is available:
    /// a valid address is sent on the free path, once per installation (the collector's rule).
    /// </summary>
    public class HearLatestCybersecurityViewModel : BindableBase, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IEmailCollectorService _emailCollectorService;
        /// <summary>
        /// Joined with the automation id and a dot; for example, an id of buttonSubscribe gives
        /// dialogHearLatestCybersecurity.buttonSubscribe.
        /// </summary>
        private readonly string _rootTelemetry = "dialogHearLatestCybersecurity";
        private string _email = string.Empty;
        private DelegateCommand<string> _subscribeCommand;
        private DelegateCommand<string> _closeCommand;

        public HearLatestCybersecurityViewModel(IEventAggregator eventAggregator, IEmailCollectorService emailCollectorService)
        {
            _eventAggregator = eventAggregator;
            _emailCollectorService = emailCollectorService;
        }

        public bool KeepAlive => false;

        public string Title => TranslationService.GetValue("HearLatestCybersecurity");

        public string Description => TranslationService.GetValue("AddEmailToMailingList");

        public string Consent => TranslationService.GetValue("ByProvidingEmail");

        public string Email
        {
            get => _email;
            set
            {
                SetProperty(ref _email, value);
                _subscribeCommand?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The can-execute check ignores its parameter and tests only Email. The setter raises
        /// CanExecuteChanged, so the button follows typing.
        /// </summary>
        public DelegateCommand<string> SubscribeCommand => _subscribeCommand ??=
            new DelegateCommand<string>(async automationId => await OnSubscribeCommand(automationId), _ => Email.IsValidEmail());

        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(_ => Close());

        private async Task OnSubscribeCommand(string automationId)
        {
            // The modal closes before the send starts, so it does not wait for the call. Email is
            // still read afterwards from this instance's field.
            Close();
            await _emailCollectorService.SendCollectedEmailAsync(Email, EmailCollectionPath.Free, $"{_rootTelemetry}.{automationId}");
        }

        private void Close() => _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }
}
