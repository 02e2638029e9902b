/*
 * Drives a three-tab privacy screen hosted in a Prism region, where the selected tab index decides
 * which child view is navigated into "PrivacyControlsContentRegion". On arrival, an optional "tab"
 * parameter picks the starting tab, two seen flags are set on ApplicationSettings through
 * _cymeTro, and the child view is navigated with the incoming parameters passed on. Later tab
 * changes through SelectedTabIndex navigate again without parameters. Leaving removes the active
 * child view. The help command publishes a secondary modal event tagged with a telemetry path.
 */
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class PrivacyControlsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICymeTro _cymeTro;

        private readonly string _rootTelemetry = "pagePrivacyControls";

        private DelegateCommand<string> _whatIsThis;
        private int _selectedTabIndex;

        public PrivacyControlsViewModel(
            IRegionManager regionManager,
            IEventAggregator eventAggregator,
            ICymeTro cymeTro)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _cymeTro = cymeTro;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext.Parameters.TryGetValue<PrivacyControlsTab>("tab", out var tab))
            {
                // Writes the field rather than the property, so the setter's navigation does not
                // fire here and the single navigation happens below with the incoming parameters.
                // Unknown tab values map to index 0.
                _selectedTabIndex = tab switch
                {
                    PrivacyControlsTab.WindowsPrivacySettings => 0,
                    PrivacyControlsTab.RemoteDesktopPrograms => 1,
                    PrivacyControlsTab.WebcamMonitoring => 2,
                    _ => 0
                };
                // Needed because assigning the field bypasses SetProperty, which would otherwise
                // raise the change.
                RaisePropertyChanged(nameof(SelectedTabIndex));
            }

            // Update NavigationPanel screening
            _cymeTro.AddOrUpdate<ApplicationSettings>((o) =>
            {
                o.PrivacyControlsSeen = true;
                o.WebcamMonitoringSeen = true;
            });

            // Runs even without a "tab" parameter, navigating to the currently held index and
            // forwarding every incoming parameter to the child view.
            HandleTabNavigation(navigationContext.Parameters);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse an existing instance for any navigation request to
            // this view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Clears the inner region's active child view when this page is left.
            _regionManager.RemoveActiveViewByRegionName("PrivacyControlsContentRegion");
        }

        public DelegateCommand<string> WhatIsThisCommand => _whatIsThis ?? (_whatIsThis = new DelegateCommand<string>(OnWhatIsThisCommand));

        /// <summary>
        /// False tells Prism to remove this view from its region once it is navigated away from.
        /// </summary>
        public bool KeepAlive => false;

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set
            {
                // SetProperty returns false for an unchanged value, so reselecting the current tab
                // does not navigate again.
                if (SetProperty(ref _selectedTabIndex, value))
                {
                    HandleTabNavigation();
                }
            }
        }

        private void OnWhatIsThisCommand(string automationId)
        {
            // For automationId "help" the navigationSource becomes "pagePrivacyControls.help".
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.WhatIsThis,
                new NavigationParameters { { "navigationSource",  $"{_rootTelemetry}.{automationId}" } });
        }

        private void HandleTabNavigation(NavigationParameters? navigationParameters = null)
        {
            switch (ConvertIndexToEnum(SelectedTabIndex))
            {
                case PrivacyControlsTab.WindowsPrivacySettings:
                    _regionManager.RequestNavigate("PrivacyControlsContentRegion", "WindowsPrivacySettingsView", navigationParameters);
                    break;
                case PrivacyControlsTab.RemoteDesktopPrograms:
                    _regionManager.RequestNavigate("PrivacyControlsContentRegion", "RemoteDesktopProgramsView", navigationParameters);
                    break;
                case PrivacyControlsTab.WebcamMonitoring:
                    _regionManager.RequestNavigate("PrivacyControlsContentRegion", "WebcamMonitoringView", navigationParameters);
                    break;
            }
        }

        /// <summary>
        /// Mirrors the mapping in OnNavigatedTo. Indices outside 0 to 2 fall back to
        /// WindowsPrivacySettings, so HandleTabNavigation's switch always matches a case.
        /// </summary>
        private PrivacyControlsTab ConvertIndexToEnum(int index)
        {
            return index switch
            {
                0 => PrivacyControlsTab.WindowsPrivacySettings,
                1 => PrivacyControlsTab.RemoteDesktopPrograms,
                2 => PrivacyControlsTab.WebcamMonitoring,
                _ => PrivacyControlsTab.WindowsPrivacySettings
            };
        }
    }
}
