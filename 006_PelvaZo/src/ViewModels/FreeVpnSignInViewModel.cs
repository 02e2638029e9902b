/*
 * Backs a sign-in prompt shown in the secondary modal overlay. On arrival it stores the navigation
 * source and logs a show event to the analytics service. Its two commands act only by publishing
 * events through the event aggregator: one requests the SSO sign-in modal, the other closes the
 * overlay. OnNavigatedTo must run before SignInCommand, because the stored source becomes the
 * first segment of the activation source.
 */
using static PelvaZo.Enums.Enums;
using PelvaZo.Extensions;
using PelvaZo.Events;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Views;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// ViewModel for VPN sign-in prompt displayed in the secondary modal overlay.
    /// </summary>
    public class FreeVpnSignInViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAmplitudeService _amplitudeService;
        /// <summary>
        /// Set in OnNavigatedTo; it falls back to an empty string when the context, its parameters
        /// or the key are missing, so later string building never meets null.
        /// </summary>
        private string _navigationSource;
        private readonly string _rootTelemetry = "dialogFreeVpnSignIn";

        #region Commands
        private DelegateCommand<string> _signInCommand;
        private DelegateCommand _cancelCommand;
        #endregion

        public FreeVpnSignInViewModel(IEventAggregator eventAggregator, IAmplitudeService amplitudeService)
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

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #endregion

        #region IRegionMemberLifetime

        /// <summary>
        /// With false, the region drops this view when it is navigated away from, so each showing
        /// builds a new instance and reads the source again.
        /// </summary>
        public bool KeepAlive => false;

        #endregion

        #region Commands

        /// <summary>
        /// Created on first access and cached, so bindings always get the same command object.
        /// </summary>
        public DelegateCommand<string> SignInCommand => _signInCommand ?? (_signInCommand = new DelegateCommand<string>(ExecuteSignIn));

        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(ExecuteCancel));

        private void ExecuteSignIn(string automationId)
        {
            // The activation source joins three dot-separated parts. For example, source
            // "settings" and automationId "signInButton" give
            // "settings.dialogFreeVpnSignIn.signInButton".
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(
                SecondaryModalType.SSOSignIn,
                new NavigationParameters
                {
                    { "activationSource", $"{_navigationSource}.{_rootTelemetry}.{automationId}" },
                    { "ssoSignIn", true },
                    { "signInOnly", true },
                    { "closeWhenBack", true }
                });
        }

        private void ExecuteCancel()
        {
            // No close event is logged here or in OnNavigatedFrom, so dismissing this prompt
            // leaves no analytics record.
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        #endregion

    }
}
