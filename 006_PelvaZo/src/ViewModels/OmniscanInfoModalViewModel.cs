/*
 * Shows one data breach, passed in the navigation parameters under "dataBreach". It logs a "Show
 * InAppDialog" event tagged with this dialog's fixed telemetry name and the caller's
 * navigationSource. Closing publishes the close-secondary-modal event and ignores the command
 * argument. KeepAlive is false, so the region discards the instance after navigating away and each
 * showing gets a fresh view model.
 */
using PelvaZo.Events;
using PelvaZo.Models.Identity;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// The details of the data breach that the first-scan flow's identity results show ("dataBreach"):
    /// its name, date, source, severity, description and the personal data it exposed.
    /// </summary>
    public class OmniscanInfoModalViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAmplitudeService _amplitudeService;
        /// <summary>
        /// Reported as the event's Content for every showing of this dialog.
        /// </summary>
        private readonly string _rootTelemetry = "dialogOmniscanInfo";
        private DataBreachViewModel _dataBreach;
        private DelegateCommand<string> _closeCommand;

        public OmniscanInfoModalViewModel(IEventAggregator eventAggregator, IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _amplitudeService = amplitudeService;
        }

        public bool KeepAlive => false;

        public DataBreachViewModel DataBreach
        {
            get => _dataBreach;
            private set => SetProperty(ref _dataBreach, value);
        }

        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(_ => _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish());

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The breach is read on every navigation, so a reused view would still show the one
            // passed most recently.
            DataBreach = navigationContext.Parameters.GetValue<DataBreachViewModel>("dataBreach");
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = navigationContext.Parameters.GetValue<string>("navigationSource")
            });
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
