/*
 * Chooses which of two views fills the ScamGuard content region each time this view is navigated
 * to. The welcome view is shown until the settings flag marking the welcome screen as completed is
 * set, and the chat view is shown after that. The navigation source passed as a parameter is
 * attached to the tracking event recorded for either choice. Leaving removes whatever view is
 * active in that region, and KeepAlive false lets Prism remove this view from its region once it
 * is deactivated.
 */
#nullable enable
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Extensions;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.ViewModels
{
    public class ScamGuardViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IRegionManager _regionManager;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ICymeTro _cymeTro;

        public ScamGuardViewModel(IRegionManager regionManager, IAmplitudeService amplitudeService, ICymeTro cymeTro)
        {
            _regionManager = regionManager;
            _amplitudeService = amplitudeService;
            _cymeTro = cymeTro;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Null-conditional access means a null context or parameter set gives a null source
            // instead of throwing.
            var navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");
            var properties = new AmplitudeEventProperties { Source = navigationSource };

            var settings = _cymeTro.GetModel<Services.Dto.ApplicationSettings>();
            // The welcome view model sets this flag when the user moves on to chat, so later
            // visits skip the welcome view.
            if (!settings.ScamGuardWelcomeScreenCompleted)
            {
                _amplitudeService.AddEvent("Show ScamGuardWelcome", properties);
                _regionManager.RequestNavigate("ScamGuardContentRegion", nameof(Views.ScamGuardWelcomeView));
            }
            else
            {
                _amplitudeService.AddEvent("Show ScamGuard", properties);
                _regionManager.RequestNavigate("ScamGuardContentRegion", nameof(Views.ScamGuardChatView));
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Clearing the region on exit means the next OnNavigatedTo starts empty and loads the
            // view it chooses then.
            _regionManager.RemoveActiveViewByRegionName("ScamGuardContentRegion");
        }

        public bool KeepAlive => false;
    }
}
