/*
 * Drives a server picker in which the user chooses a location, or in two phases an entry server
 * and then an exit server, and applies the choice to the VPN service. OnNavigatedTo subscribes to
 * service and license events, reads the connection mode, builds Locations and marks the current
 * location; OnNavigatedFrom removes the same handlers. Choices flow through NewEntryServer and
 * NewExitServer, whose setters re-query Next and Connect, while _entryServer and _exitServer cache
 * the service's current selection for comparison. Connect sends a changed selection, starts the
 * VPN if idle and closes the modal through the event aggregator.
 */
using System.Collections.Generic;
using Draberia.Protection.Interop;
using PelvaZo.Services.Dto.VPN;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Core;
using PelvaZo.Events;
using System.Linq;
using PelvaZo.Services.Extensions;

namespace PelvaZo.ViewModels
{
    public class VPNServerSelectionViewModel : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IVPNService _vpnService;
        /// <summary>
        /// Starts empty so IsLoadingServerList reports loading until SetLocations fills it.
        /// </summary>
        private List<CountryModel> _locations = new();
        private readonly ILicenseService _licenseService;
        private _VPNConnectionMode _connectionMode;
        private DelegateCommand _cancelCommand;
        private DelegateCommand _connectCommand;
        private DelegateCommand _backCommand;
        private DelegateCommand _nextCommand;
        /// <summary>
        /// The service's current entry and exit cities, re-read on navigation, list refresh and
        /// selection change; SameServersSelections compares the new picks against them.
        /// </summary>
        private CityModel _entryServer;
        private CityModel _exitServer;
        /// <summary>
        /// Cities picked in this dialog; null means nothing picked, and only CityModel instances
        /// enable Next or Connect.
        /// </summary>
        private DataModel _newExitServer;
        private DataModel _newEntryServer;
        /// <summary>
        /// False while the entry server is chosen, true once Next has locked the entry pick and the
        /// exit server is being chosen.
        /// </summary>
        private bool _isPhaseTwo = false;

        public VPNServerSelectionViewModel(IEventAggregator eventAggregator, IVPNService vpnService, ILicenseService licenseService)
        {
            _eventAggregator = eventAggregator;
            _vpnService = vpnService;
            _licenseService = licenseService;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each handler added here is removed in OnNavigatedFrom; without that pairing,
            // repeated navigation would attach the handlers again and they would keep running
            // after the view is left.
            _vpnService.VpnStateChanged += OnVpnStateChanged;
            _vpnService.SelectedServerRegionChanged += OnSelectedServerRegionChanged;
            _vpnService.ServerRegionListChanged += OnServerRegionListChanged;
            _licenseService.HasVPNFeaturesChanged += OnHasVPNFeaturesChanged;
            // Read before SetLocations because the mode is passed to the country list builder and
            // decides which server SetCurrentLocation marks.
            ConnectionMode = _vpnService.ConnectionMode;
            SetLocations();
            SetCurrentLocation();
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _vpnService.VpnStateChanged -= OnVpnStateChanged;
            _vpnService.SelectedServerRegionChanged -= OnSelectedServerRegionChanged;
            _vpnService.ServerRegionListChanged -= OnServerRegionListChanged;
            _licenseService.HasVPNFeaturesChanged -= OnHasVPNFeaturesChanged;
        }

        public List<CountryModel> Locations
        {
            get => _locations;
            set
            {
                SetProperty(ref _locations, value);
                // IsLoadingServerList is computed from Locations, so it is re-announced whenever
                // the list is replaced.
                RaisePropertyChanged(nameof(IsLoadingServerList));
            }
        }

        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(ExecuteCancelCommand));

        public DelegateCommand ConnectCommand => _connectCommand ??= new DelegateCommand(ExecuteConnectCommand, CanExecuteConnectCommand);

        public DelegateCommand BackCommand => _backCommand ?? (_backCommand = new DelegateCommand(ExecuteBackCommand));

        public DelegateCommand NextCommand => _nextCommand ?? (_nextCommand = new DelegateCommand(ExecuteNextCommand, CanExecuteNextCommand));

        public DataModel NewEntryServer
        {
            get => _newEntryServer;
            set
            {
                SetProperty(ref _newEntryServer, value);
                // Next's enablement depends on this pick, so it is re-queried on every change.
                _nextCommand?.RaiseCanExecuteChanged();
            }
        }

        public DataModel NewExitServer
        {
            get => _newExitServer;
            set
            {
                SetProperty(ref _newExitServer, value);
                // Re-queries Connect so the button follows the exit pick.
                _connectCommand?.RaiseCanExecuteChanged();
            }
        }

        public _VPNConnectionMode ConnectionMode
        {
            get => _connectionMode;
            set => SetProperty(ref _connectionMode, value);
        }

        public bool IsPhaseTwo
        {
            get => _isPhaseTwo;
            set => SetProperty(ref _isPhaseTwo, value);
        }

        public bool HasVPNFeatures => _licenseService.HasVPNFeatures;

        /// <summary>
        /// An empty list is treated as the server list not having arrived yet.
        /// </summary>
        public bool IsLoadingServerList => Locations.Count == 0;

        public bool CanExecuteConnectCommand()
        {
            // While the VPN is neither connecting nor connected, Connect is always allowed, even
            // with nothing picked; connecting then uses the service's existing selection.
            if (IsVpnNotActive)
            {
                return true;
            }
            // When connected or connecting, Connect needs a picked exit city that differs from the
            // current selection, so pressing it always changes something.
            return NewExitServer != null && NewExitServer is CityModel && !SameServersSelections();
        }

        public bool CanExecuteNextCommand()
        {
            return NewEntryServer != null && NewEntryServer is CityModel;
        }

        /// <summary>
        /// Connect's enablement depends on the VPN state, so each state change re-queries it.
        /// </summary>
        private void OnVpnStateChanged(VpnState _, _VPNStatusCode __)
        {
            _connectCommand?.RaiseCanExecuteChanged();
        }

        private void OnSelectedServerRegionChanged(string exitServer, string entryServer)
        {
            _exitServer = _vpnService.ServerRegionList.GetCityLocation(exitServer);
            _entryServer = _vpnService.ServerRegionList.GetCityLocation(entryServer);

            // A change arriving during phase two returns to phase one with the previous entry pick
            // marked, then clears that pick; otherwise the new exit city is marked current and
            // disabled and the exit pick is cleared.
            if (IsPhaseTwo)
            {
                IsPhaseTwo = false;
                SetSelectionOnCountry((CityModel)NewEntryServer);
                NewEntryServer = null;
            }
            else
            {
                SetSelectionOnCountry(_exitServer, false);
                NewExitServer = null;
            }
        }

        private void OnHasVPNFeaturesChanged(bool _)
        {
            // The country list is built from HasVPNFeatures, so it is rebuilt after the
            // notification.
            RaisePropertyChanged(nameof(HasVPNFeatures));
            ResetLocations();
        }

        private void OnServerRegionListChanged()
        {
            // when SDK delivers new server list -> refresh
            ResetLocations();
        }

        private void ResetLocations()
        {
            // Order matters: SetCurrentLocation sets flags on the objects in Locations, so running
            // it first would mark objects that the new list then discards.
            SetLocations();
            SetCurrentLocation();
        }

        private bool SameServersSelections()
        {
            // With nothing picked, the selection counts as unchanged, so Connect sends no region
            // and is disabled while connected.
            if (NewExitServer == null && NewEntryServer == null)
            {
                return true;
            }

            // Compares by Id, and a null pick matches a null cached server; for example cached
            // entry US and exit DE with picks US and FR gives false, so the change is sent.
            return NewEntryServer?.Id == _entryServer?.Id && NewExitServer?.Id == _exitServer?.Id;
        }

        private bool IsVpnNotActive
        {
            get
            {
                var state = _vpnService.VpnState;
                // Any state other than CONNECTING or CONNECTED counts as not active.
                return !(state is VpnState.CONNECTING or VpnState.CONNECTED);
            }
        }

        private void ExecuteConnectCommand()
        {
            // Sends both ids only when something changed; an unpicked side is sent as null.
            if (!SameServersSelections())
            {
                _vpnService.SetSelectedRegion(NewExitServer?.Id, NewEntryServer?.Id);
            }
            
            // Starts a connection only when idle; when already connecting or connected, only the
            // region change is passed to the service.
            if (IsVpnNotActive)
            {
                _vpnService.Connect();
            }
            _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        }

        private void ExecuteCancelCommand()
        {
            _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        }

        private void ExecuteNextCommand()
        {
            // Next only runs with a CityModel picked, so NewEntryServer is not null here;
            // disabling it keeps the entry city from also being picked as exit until Back
            // re-enables it.
            NewEntryServer.IsEnabled = false;
            IsPhaseTwo = true;
            // Marks the current exit city in the list as the starting point for the exit choice.
            SetSelectionOnCountry(_exitServer);
        }

        private void ExecuteBackCommand()
        {
            // Back does nothing in phase one.
            if (!IsPhaseTwo) return;
            NewEntryServer.IsEnabled = true;
            IsPhaseTwo = false;
            // The cast relies on Next having required a CityModel entry pick.
            SetSelectionOnCountry((CityModel)NewEntryServer);
            NewEntryServer = null;
        }

        private void SetLocations()
        {
            var countries = _vpnService.ServerRegionList.ToCountryModels(HasVPNFeatures, ConnectionMode);
            // Enabled countries pass through as built; the result is materialised with ToList so
            // the Locations setter fires once with a fixed list.
            Locations = countries.Select(location =>
            {
                if (location.IsEnabled) return location;

                // clear the list of cities if not enabled. The city list only used in the UI when entry full servers are available
                return new CountryModel
                {
                    Name = location.Name,
                    Id = location.Id,
                    IsEnabled = false,
                    IsSelected = location.IsSelected,
                    Cities = Enumerable.Empty<CityModel>()
                };
            }).ToList();
        }

        private void SetCurrentLocation()
        {
            // Reads the service's selected exit and entry region ids through out parameters.
            _vpnService.GetSelectedRegion(out string exitRegion, out string entryRegion);
            SetCurrentLocation(exitRegion, entryRegion);
        }

        private void SetCurrentLocation(string exitServer, string entryServer)
        {
            _exitServer = _vpnService.ServerRegionList.GetCityLocation(exitServer);
            _entryServer = _vpnService.ServerRegionList.GetCityLocation(entryServer);

            // In entry-full mode the entry city is marked current and left enabled; in other modes
            // the exit city is marked and disabled.
            if (ConnectionMode == _VPNConnectionMode.VPN_ENTRY_FULL)
            {
                SetSelectionOnCountry(_entryServer);
            }
            else
            {
                SetSelectionOnCountry(_exitServer, false);
            }
        }

        private void SetSelectionOnCountry(CityModel cityModel, bool isEnabled = true)
        {
            // Countryid and Regionid from SDK are the exact same format
            // But some testing usecases in SDK may have region Id in the form of XX-City (Ex: US-New York)
            // We trim it to just get the countryId before finding our list item
            if (cityModel?.Id == null)
            {
                return;
            }

            // Ids of two characters or fewer are used whole; longer ones are cut to their first
            // two characters.
            var countryId = cityModel.Id.Length <= 2 ? cityModel.Id : cityModel.Id[..2];

            var country = Locations?.FirstOrDefault(country => country.Id == countryId);

            if (country == null)
            {
                return;
            }

            // The country is marked selected even if its city is then not found, and this method
            // never clears IsSelected, so earlier countries stay marked.
            country.IsSelected = true;

            var city = country.Cities.FirstOrDefault(city => city.Id == cityModel.Id);

            if (city == null)
            {
                return;
            }

            // Clearing happens only once the city is found, so a missing city leaves the previous
            // current location in place.
            ClearCurrentLocation();
            country.IsCurrentLocation = true;
            city.IsCurrentLocation = true;
            // The default true leaves IsEnabled untouched rather than enabling the city; only
            // false changes it.
            if (!isEnabled)
            {
                city.IsEnabled = false;
            }
        }

        private void ClearCurrentLocation()
        {
            // Only the first flagged country and its first flagged city are cleared, matching
            // SetSelectionOnCountry, which flags one of each right after calling this.
            var currentCountry = Locations?.FirstOrDefault(country => country.IsCurrentLocation);
            if (currentCountry == null) return;

            currentCountry.IsCurrentLocation = false;

            var currentCity = currentCountry.Cities?.FirstOrDefault(city => city.IsCurrentLocation);
            if (currentCity != null)
            {
                currentCity.IsCurrentLocation = false;
            }
        }
    }
}
