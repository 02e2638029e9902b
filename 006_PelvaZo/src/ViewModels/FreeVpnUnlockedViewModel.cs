/*
 * Backs a confirmation dialog shown in the secondary modal overlay that logs analytics at both
 * ends of its life. A show event carrying the navigation source is logged on arrival, and a close
 * event is logged whenever the view is navigated away from. Its single command dismisses the
 * overlay by publishing a close event through the event aggregator.
 */
using PelvaZo.Events;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// ViewModel for VPN unlocked confirmation dialog displayed in the secondary modal overlay.
    /// </summary>
    public class FreeVpnUnlockedViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAmplitudeService _amplitudeService;
        private DelegateCommand<string> _closeCommand;
        /// <summary>
        /// Used only by the show event; the close event carries the content name alone.
        /// </summary>
        private string _navigationSource;
        private readonly string _rootTelemetry = "dialogFreeVpnUnlocked";

        public FreeVpnUnlockedViewModel(IEventAggregator eventAggregator, IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _amplitudeService = amplitudeService;
        }

        #region INavigationAware

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource") ?? string.Empty;
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties { Content = _rootTelemetry, Source = _navigationSource });
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        /// <summary>
        /// Logging runs here rather than in the close command, so the close event is recorded once
        /// per departure, whatever caused it.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext) => _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties { Content = _rootTelemetry });

        #endregion

        #region IRegionMemberLifetime

        /// <summary>
        /// With false, the view is discarded after closing, so every showing gets a new instance.
        /// </summary>
        public bool KeepAlive => false;

        #endregion

        #region Commands

        public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand));

        /// <summary>
        /// The automationId argument is not used; the command only publishes the close request.
        /// </summary>
        private void OnCloseCommand(string automationId) => _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();

        #endregion
    }
}
