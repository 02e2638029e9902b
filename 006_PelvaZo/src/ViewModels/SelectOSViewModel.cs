/*
 * Backs a modal dialog that asks which operating system to set up and then hands off to the
 * download view for that choice. Each platform command sends a close-dialog telemetry event tagged
 * with the pressed control's automation id, then navigates the secondary modal region to the
 * download view with an os parameter and this dialog's telemetry root as the new navigation
 * source. The close command sends the same event but publishes the close event instead of
 * navigating. The incoming navigation source is used only in the show event.
 */
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System.Windows;
using Events = PelvaZo.Events;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.ViewModels
{
    using Enums = PelvaZo.Enums.Enums;

    public class SelectOSViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private DelegateCommand<string> _closeCommand;
        private DelegateCommand<string> _androidCommand;
        private DelegateCommand<string> _iosCommand;
        private DelegateCommand<string> _macCommand;
        private DelegateCommand<string> _windowsCommand;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IAmplitudeService _amplitudeService;
        /// <summary>
        /// Read only for the show event; it is not forwarded, since the next view receives
        /// _rootTelemetry as its source instead.
        /// </summary>
        private string _navigationSource;
        private readonly string _rootTelemetry = "selectOperatingSystem";

        public SelectOSViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _amplitudeService = amplitudeService;
        }

        public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(this.OnCloseCommand));
        public DelegateCommand<string> AndroidCommand => _androidCommand ?? (_androidCommand = new DelegateCommand<string>(this.OnAndroidCommand));
        public DelegateCommand<string> IOSCommand => _iosCommand ?? (_iosCommand = new DelegateCommand<string>(this.OnIOSCommand));
        public DelegateCommand<string> MacCommand => _macCommand ?? (_macCommand = new DelegateCommand<string>(this.OnMacCommand));
        public DelegateCommand<string> WindowsCommand => _windowsCommand ?? (_windowsCommand = new DelegateCommand<string>(this.OnWindowsCommand));

        /// <summary>
        /// False lets the region discard this instance once the download view replaces it.
        /// </summary>
        public bool KeepAlive => false;

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The context itself must not be null; only Parameters is null-checked.
            _navigationSource = navigationContext.Parameters?.GetValue<string>("navigationSource");
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties() { Source = _navigationSource, Content = _rootTelemetry });
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Nothing to undo here: no events were subscribed and close telemetry is sent by the
        /// commands.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private void OnCloseCommand(string automationId)
        {
            // Here Source is the automation id, not the navigation source received on entry.
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties() { Content = _rootTelemetry, Source = automationId });
            _eventAggregator.GetEvent<Events.CloseSecondaryModalEvent>().Publish();
        }

        private void OnAndroidCommand(string automationId)
        {
            // Telemetry is sent before navigating, e.g. Content "selectOperatingSystem" and Source
            // set to the pressed control's id.
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties() { Content = _rootTelemetry, Source = automationId });

            // "os" carries the chosen platform; "navigationSource" is always
            // "selectOperatingSystem", so the chain this dialog was opened with is dropped.
            NavigationParameters parameters = new NavigationParameters
            {
                { "os", Enums.SupportedOS.Android },
                { "navigationSource", _rootTelemetry }
            };

            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", nameof(Views.DownloadDraberiaView), parameters);
        }

        /// <summary>
        /// Same sequence as OnAndroidCommand; only the os value differs, as in the Mac and Windows
        /// handlers below.
        /// </summary>
        private void OnIOSCommand(string automationId)
        {
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties() { Content = _rootTelemetry, Source = automationId });

            NavigationParameters parameters = new NavigationParameters
            {
                { "os", Enums.SupportedOS.IOS },
                { "navigationSource", _rootTelemetry }
            };

            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", nameof(Views.DownloadDraberiaView), parameters);
        }

        private void OnMacCommand(string automationId)
        {
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties() { Content = _rootTelemetry, Source = automationId });

            NavigationParameters parameters = new NavigationParameters
            {
                { "os", Enums.SupportedOS.Mac },
                { "navigationSource", _rootTelemetry }
            };

            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", nameof(Views.DownloadDraberiaView), parameters);
        }

        private void OnWindowsCommand(string automationId)
        {
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties() { Content = _rootTelemetry, Source = automationId });

            NavigationParameters parameters = new NavigationParameters
            {
                { "os", Enums.SupportedOS.Windows },
                { "navigationSource", _rootTelemetry }
            };

            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", nameof(Views.DownloadDraberiaView), parameters);
        }
    }
}
