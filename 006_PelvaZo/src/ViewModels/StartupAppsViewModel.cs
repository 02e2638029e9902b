/*
 * Builds the list of startup entries each time the page is navigated to, and empties it when the
 * page is left. Registry entries are added first, with enabled ones before disabled ones. Entries
 * from startup directories are then slotted in by InsertInOrder, just before the first existing
 * entry with the same enabled state. Each entry is wrapped in a StartupAppViewModel that shares
 * this view model's service, telemetry and OS helpers.
 */
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace PelvaZo.ViewModels
{
    public class StartupAppsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IAmplitudeService _amplitudeService;
        private readonly IStartupApplicationsService _startupApplicationsService;
        private readonly IOSFacilities _osFacilities;
        private readonly ILogger _logger;

        private ObservableCollection<StartupAppViewModel> _startupApplications = new ObservableCollection<StartupAppViewModel>();

        public StartupAppsViewModel(IAmplitudeService amplitudeService,
                                    IStartupApplicationsService startupApplicationsService,
                                    ILoggerFactory loggerFactory,
                                    IOSFacilities osFacilities)
        {
            _amplitudeService = amplitudeService;
            _startupApplicationsService = startupApplicationsService;
            _osFacilities = osFacilities;
            _logger = loggerFactory.CreateLogger<StartupAppsViewModel>();
        }

        public ObservableCollection<StartupAppViewModel> StartupApplications
        {
            get => _startupApplications;
            set => SetProperty(ref _startupApplications, value);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Fills the collection before the page-view telemetry event. The collection is
            // appended to, not replaced, so this relies on OnNavigatedFrom having emptied it.
            InitializeStartupApplications();
            _amplitudeService.AddEvent("Show StartupApplications");
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Emptied on leave so that the next OnNavigatedTo, which only appends, starts from an
            // empty list instead of repeating every entry.
            StartupApplications.Clear();
        }

        public bool KeepAlive => false;

        private void InitializeStartupApplications()
        {
            _logger.Info("Started iterating Registry Startup Apps...");
            // OrderByDescending on a bool puts true before false, so enabled registry entries come
            // first.
            foreach (var registryApp in _startupApplicationsService.GetStartupAppsFromRegistry().OrderByDescending((app) => app.StartupEnabled))
            {
                StartupApplications.Add(new StartupAppViewModel(registryApp, _startupApplicationsService, _amplitudeService, _osFacilities));
            }

            _logger.Info("Started iterating Startup Directories Apps...");
            foreach (var startupDirectoryApp in _startupApplicationsService.GetStartupAppsFromStartupDirectories())
            {
                InsertInOrder(new StartupAppViewModel(startupDirectoryApp, _startupApplicationsService, _amplitudeService, _osFacilities));
            }
            _logger.Info("Completed iterating Startup Apps.");
        }

        private void InsertInOrder(StartupAppViewModel newItem)
        {
            // Reads Checked only through its getter, which does not touch the service. Example:
            // for [enabled A, enabled B, disabled C], a new enabled item goes to index 0 and a new
            // disabled item goes to index 2, just before C.
            var currentEnabledIndex = StartupApplications.IndexOf(StartupApplications.FirstOrDefault(x => x.Checked == newItem.Checked));

            // No existing entry shares the new item's state, which includes the case of an empty
            // list, so the item is appended at the end.
            if (currentEnabledIndex == -1)
            {
                StartupApplications.Add(newItem);
            }
            else
            {
                StartupApplications.Insert(currentEnabledIndex, newItem);
            }
        }
    }
}
