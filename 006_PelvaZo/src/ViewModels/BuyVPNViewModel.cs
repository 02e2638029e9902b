/*
 * Keeps a bindable VpnState in step with the VPN service, but only while the view is navigated to.
 * On arrival it subscribes to the service's state-change event and copies the current state. On
 * departure it unsubscribes, so the handler stops updating this instance. KeepAlive is false, so
 * the region does not keep the instance after navigation away.
 */
using PelvaZo.Core;
using PelvaZo.Services.Interfaces;
using Prism.Mvvm;
using Prism.Regions;
using Draberia.Protection.Interop;

namespace PelvaZo.ViewModels
{
    public class BuyVPNViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IVPNService _vpnService;

        private VpnState _vpnState;

        public BuyVPNViewModel(IVPNService vpnService)
        {
            _vpnService = vpnService;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedTo(NavigationContext navigationContext) 
        {
            _vpnService.VpnStateChanged += OnVpnStateChanged;
            VpnState = _vpnService.VpnState;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext) 
        {
            _vpnService.VpnStateChanged -= OnVpnStateChanged;
        }

        public bool KeepAlive => false;

        public VpnState VpnState
        {
            get { return _vpnState; }
            set { SetProperty(ref _vpnState, value); }
        }

        /// <summary>
        /// The status code argument is not used; only the new state is copied into the bindable
        /// property.
        /// </summary>
        private void OnVpnStateChanged(VpnState newState, _VPNStatusCode statusCode)
        {
            VpnState = newState;
        }
    }
}
