/*
 * Hosts the scanner modal and keeps its selected tab in step with the scanner navigator, which
 * shows the page for each tab. The tab is checked against tamper-protection locks both when set
 * and when read, so a locked scheduler or reports tab falls back to the status tab. Navigation
 * into the modal can name a tab, a scanner page and nested page parameters. Leaving the modal
 * unhooks the scan-state handler and tells the navigator the panel closed. While the modal is
 * open, a scan starting or finishing brings the status tab forward.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using System;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class ScannerViewModel : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IScanService _scanService;
        private readonly ITamperProtectionService _tamperProtectionService;
        private readonly IScannerNavigator _scannerNavigator;
        private DelegateCommand _closeScannerCommand;
        /// <summary>
        /// Holds a ScannerTab value as an int. OnNavigatedTo writes it directly, skipping the
        /// setter's checks, and the getter applies the lock check on the next read.
        /// </summary>
        private int _selectedTabIndex;

        public ScannerViewModel(IEventAggregator eventAggregator,
            IScanService scanService,
            ITamperProtectionService tamperProtectionService,
            IScannerNavigator scannerNavigator)
        {
            _eventAggregator = eventAggregator;
            _scanService = scanService;
            _tamperProtectionService = tamperProtectionService;
            _scannerNavigator = scannerNavigator;
            // ShowThreatsPage has no backing field; it reads through to the navigator, so this
            // only re-raises it.
            _eventAggregator.GetEvent<ShowThreatsPageChanged>().Subscribe(OnShowThreatsPage);
        }

        public DelegateCommand CloseScannerCommand => _closeScannerCommand ??= new DelegateCommand(OnCloseScannerCommand);
        public bool ShowThreatsPage => _scannerNavigator.ShowThreatsPage;

        public int SelectedTabIndex
        {
            get
            {
                var currentTab = (ScannerTab)_selectedTabIndex;
                // A locked tab is replaced in the field itself, so every later read agrees on the
                // status tab.
                if ((currentTab == ScannerTab.ScanScheduler && _tamperProtectionService.IsScanSchedulerLocked(true)) ||
                    (currentTab == ScannerTab.ScanReports && _tamperProtectionService.IsReportsLocked(true)))
                {
                    _selectedTabIndex = (int)ScannerTab.ScanStatus;
                }
                return _selectedTabIndex;
            }
            set
            {
                var tab = (ScannerTab)value;
                if ((tab == ScannerTab.ScanScheduler && _tamperProtectionService.IsScanSchedulerLocked(true)) ||
                    (tab == ScannerTab.ScanReports && _tamperProtectionService.IsReportsLocked(true)))
                {
                    tab = ScannerTab.ScanStatus;
                }

                // Values outside the ScanStatus to ScanReports range throw. A value in range is
                // stored, and the navigator is moved to that tab's page even when SetProperty
                // found no change.
                if (tab is >= ScannerTab.ScanStatus and <= ScannerTab.ScanReports)
                {
                    SetProperty(ref _selectedTabIndex, (int)tab);
                    HandleTabNavigation();
                }
                else throw new ArgumentException("Invalid index", nameof(value));
            }
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The handler is hooked only while the modal is open; OnNavigatedFrom removes it, so
            // each entry needs a matching exit.
            _scanService.ScanStateChanged += OnScanStateChanged;
            _scannerNavigator.ScannerPanelOpened();
            if (navigationContext.Parameters.TryGetValue<ScannerTab>("tab", out var tab))
            {
                // Assigning the field skips the setter's navigation, so the navigator moves once:
                // either to the named page below or through HandleTabNavigation.
                _selectedTabIndex = (int)tab;
                RaisePropertyChanged(nameof(SelectedTabIndex));

                if (navigationContext.Parameters.TryGetValue<ScannerEnums.ScannerPage>("scannerPage", out var page))
                {
                    var pageNavigationParams = navigationContext.Parameters.GetValue<NavigationParameters>("pageNavigationParameters");
                    _scannerNavigator.NavigateScannerPage(page, pageNavigationParams);
                    // A named page takes priority over the tab's default page.
                    return;
                }
            }

            HandleTabNavigation();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _scannerNavigator.ScannerPanelClosed();
            _scanService.ScanStateChanged -= OnScanStateChanged;
        }

        private void HandleTabNavigation()
        {
            // Reading through the getter swaps a locked tab for the status tab before routing. For
            // status and any unlisted value, the navigator picks the status page itself.
            switch ((ScannerTab)SelectedTabIndex)
            {
                case ScannerTab.ScanScheduler:
                    _scannerNavigator.NavigateScannerPage(ScannerEnums.ScannerPage.Scheduler);
                    break;
                case ScannerTab.ScanReports:
                    _scannerNavigator.NavigateScannerPage(ScannerEnums.ScannerPage.Reports);
                    break;
                case ScannerTab.ScanStatus:
                default:
                    _scannerNavigator.HandleScannerNavigation();
                    break;
            }
        }

        private void OnCloseScannerCommand()
        {
            _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        }

        private void OnShowThreatsPage(bool value)
        {
            RaisePropertyChanged(nameof(ShowThreatsPage));
        }

        /// <summary>
        /// A starting or finishing scan switches to the status tab, or on it to the page due, so its
        /// progress or result can be seen. Pausing does not switch.
        /// </summary>
        private void OnScanStateChanged(ScanState scanState)
        {
            if (scanState is
                ScanState.InProgress or
                ScanState.Completed or
                ScanState.Stopped or
                ScanState.Failed)
            {
                // Going through the setter changes the tab and navigates in one step; when already
                // on the status tab, only the page needs refreshing.
                if (SelectedTabIndex != (int)ScannerTab.ScanStatus)
                {
                    SelectedTabIndex = (int)ScannerTab.ScanStatus;
                }
                else
                {
                    _scannerNavigator.HandleScannerNavigation();
                }
            }
        }
    }
}
