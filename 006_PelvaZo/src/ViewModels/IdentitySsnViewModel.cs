/*
 * Supplies the SSN entries held by the shared identity cache service to a Prism region view. It
 * keeps no state of its own, and its navigation hooks do nothing.
 */
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Services;
using System.Collections.Generic;
using PelvaZo.Models.Identity;

namespace PelvaZo.ViewModels
{
    public class IdentitySsnViewModel : BindableBase, INavigationAware
    {
        private readonly IIdentityCacheService _identityCacheService;

        public IdentitySsnViewModel(IIdentityCacheService identityCacheService)
        {
            _identityCacheService = identityCacheService;
        }

        public void OnNavigatedTo(NavigationContext navigationContext) { }
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;
        public void OnNavigatedFrom(NavigationContext navigationContext) { }
        
        /// <summary>
        /// Reads the cache on every get but raises no change notification, so the view doesn't
        /// refresh if the scan results change later.
        /// </summary>
        public List<PersonalInformationItemViewModel> Ssns
        {
            get => _identityCacheService.IdentityScanResults.Ssns;
        }
    }
}
