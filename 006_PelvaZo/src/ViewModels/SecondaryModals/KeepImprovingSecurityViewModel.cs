/*
 * View model for a secondary modal that lets the user dismiss it or jump to the identity overview,
 * scam guard, or file shredder areas of the main content. When navigated to, it logs a "Show
 * InAppDialog" telemetry event with the source passed by the caller. Each command takes an
 * automation id, closes the modal by publishing CloseSecondaryModalEvent, and logs "Close
 * InAppDialog". The navigation commands then publish MainContentRegionNavigationRequested,
 * forwarding a navigationSource built from the same id.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Navigation;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels.SecondaryModals
{
    public class KeepImprovingSecurityViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAmplitudeService _amplitudeService;
        /// <summary>
        /// Used as telemetry Content and as the prefix of every source string; an automation id
        /// "closeButton" yields "dialogKeepImprovingSecurity.closeButton".
        /// </summary>
        private readonly string _rootTelemetry = "dialogKeepImprovingSecurity";

        #region Implementation detail - Navigation
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // If the context or its Parameters is null, navigationSource is null and the show
            // event is still logged, with a null Source.
            var navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");

            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = navigationSource
            });
        }

        /// <summary>
        /// Returning true lets an existing instance of this view in the region accept every
        /// navigation request for it, instead of a new one being created.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // no op
        }
        #endregion

        #region Implementation detail - IRegionMemberLifetime
        /// <summary>
        /// False makes the region remove this view once it is deactivated, so each opening gets a
        /// fresh instance and logs its own show event.
        /// </summary>
        public bool KeepAlive => false;
        #endregion

        #region Commands
        private DelegateCommand<string>? _closeCommand;
        /// <summary>
        /// Each command is created on first access and cached in its backing field. Its string
        /// parameter is the automation id of the triggering control.
        /// </summary>
        public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand));

        private DelegateCommand<string>? _navigateToIdentityCommand;
        public DelegateCommand<string> NavigateToIdentityCommand => _navigateToIdentityCommand ?? (_navigateToIdentityCommand = new DelegateCommand<string>(NavigateToIdentity));

        private DelegateCommand<string>? _navigateToScamGuardCommand;
        public DelegateCommand<string> NavigateToScamGuardCommand => _navigateToScamGuardCommand ?? (_navigateToScamGuardCommand = new DelegateCommand<string>(NavigateToScamGuard));

        private DelegateCommand<string>? _navigateToFileShredderCommand;
        public DelegateCommand<string> NavigateToFileShredderCommand => _navigateToFileShredderCommand ?? (_navigateToFileShredderCommand = new DelegateCommand<string>(NavigateToFileShredder));

        #endregion

        public KeepImprovingSecurityViewModel(IEventAggregator eventAggregator, IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _amplitudeService = amplitudeService;
        }

        /// <summary>
        /// The modal is closed before the event is logged. Source appends the automation id to the
        /// root name, so telemetry can tell which control closed the dialog.
        /// </summary>
        private void OnCloseCommand(string automationId)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();

            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = $"{_rootTelemetry}.{automationId}"
            });
        }

        private void NavigateToIdentity(string automationId)
        {
            // Reusing the close handler means every navigation first dismisses the modal and logs
            // a "Close InAppDialog" event. The main-content navigation request is published only
            // after that.
            OnCloseCommand(automationId);

            var navigationRequestEvent = _eventAggregator.GetEvent<MainContentRegionNavigationRequested>();
            const IdentityPage identityPageToNavigateTo = IdentityPage.Overview;
            // The destination page receives the same dotted source string, so its own telemetry
            // can attribute the arrival to this dialog and control.
            var navigationParameters = new NavigationParameters
            {
                { "navigationSource", $"{_rootTelemetry}.{automationId}" }
            };
            navigationRequestEvent.Publish(IMainContentRegionNavigationParams.Identity(identityPageToNavigateTo, navigationParameters));
        }

        private void NavigateToScamGuard(string automationId)
        {
            OnCloseCommand(automationId);

            var navigationRequestEvent = _eventAggregator.GetEvent<MainContentRegionNavigationRequested>();
            var navigationParameters = new NavigationParameters
            {
                { "navigationSource", $"{_rootTelemetry}.{automationId}" }
            };
            // Unlike Identity and Tools, the ScamGuard request takes no sub-page selector.
            navigationRequestEvent.Publish(IMainContentRegionNavigationParams.ScamGuard(navigationParameters));
        }

        private void NavigateToFileShredder(string automationId)
        {
            OnCloseCommand(automationId);

            var navigationRequestEvent = _eventAggregator.GetEvent<MainContentRegionNavigationRequested>();
            const ToolsPage toolsPageToNavigateTo = ToolsPage.FileShredder;
            var navigationParameters = new NavigationParameters
            {
                { "navigationSource", $"{_rootTelemetry}.{automationId}" }
            };
            navigationRequestEvent.Publish(IMainContentRegionNavigationParams.Tools(toolsPageToNavigateTo, navigationParameters));
        }
    }
}
