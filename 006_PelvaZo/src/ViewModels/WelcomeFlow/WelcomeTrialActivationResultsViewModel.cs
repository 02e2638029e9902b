/*
 * Runs the welcome flow's trial-activation result page. On arrival it reads the trial start source
 * from the navigation parameters, subscribes to the trial service's response event and requests a
 * premium trial. The response handler turns the return code into either a success state or a
 * translated error title, description and code. The try-again command sends the same request with
 * the same source. The event subscription only lasts from OnNavigatedTo until OnNavigatedFrom, so
 * responses that arrive after the user leaves are not handled here.
 */
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Draberia.Protection.Interop;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Linq;

namespace PelvaZo.ViewModels.WelcomeFlow
{
    public class WelcomeTrialActivationResultsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IWelcomeNavigator _welcomeNavigator;
        private readonly ICustomizationService _customizationService;
        private readonly ITrialService _trialService;
        private DelegateCommand<string> _continueToDashboardCommand;
        private DelegateCommand _tryAgainCommand;
        private string _trialStartSource;
        private bool _isError;
        private bool _isSuccess;
        private bool _isActivating;
        private string _errorTitle;
        private string _errorDescription;
        private string _errorCode;


        public WelcomeTrialActivationResultsViewModel(IWelcomeNavigator welcomeNavigator, ICustomizationService customizationService, ITrialService trialService)
        {
            _welcomeNavigator = welcomeNavigator;
            _customizationService = customizationService;
            _trialService = trialService;
        }

        public DelegateCommand<string> ContinueToDashboardCommand => _continueToDashboardCommand ??= new DelegateCommand<string>(OnContinueToDashboardCommand);
        public DelegateCommand TryAgainCommand => _tryAgainCommand ??= new DelegateCommand(ActivateTrial);

        /// <summary>
        /// Returning false tells Prism to remove this view from the region after navigating away,
        /// so each visit starts from a new instance with all states cleared.
        /// </summary>
        public bool KeepAlive => false;

        public bool IsError
        {
            get => _isError;
            set => SetProperty(ref _isError, value);
        }

        public bool IsSuccess
        {
            get => _isSuccess;
            set => SetProperty(ref _isSuccess, value);
        }

        public bool IsActivating
        {
            get => _isActivating;
            set => SetProperty(ref _isActivating, value);
        }

        public string ErrorTitle
        {
            get => _errorTitle;
            set => SetProperty(ref _errorTitle, value);
        }

        public string ErrorDescription
        {
            get => _errorDescription;
            set => SetProperty(ref _errorDescription, value);
        }

        public string ErrorCode
        {
            get => _errorCode;
            set => SetProperty(ref _errorCode, value);
        }

        /// <summary>
        /// This is recomputed from the customization service on every read and raises no change
        /// notification.
        /// </summary>
        public bool IsTeams => Enumerable.Contains(_customizationService.GetCustomizations(CustomizableModule.WelcomeFlow), CustomizationType.Teams);

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // If the context, its parameters or the key is missing, the source stays null and is
            // still passed on to ActivatePremiumTrial.
            _trialStartSource = navigationContext?.Parameters?.GetValue<string>("trialStartSource");

            // The subscription comes before ActivateTrial so that a response raised during that
            // call still reaches the handler.
            _trialService.TrialStartResponseReceived += OnStartTrialResponse;

            ActivateTrial();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _trialService.TrialStartResponseReceived -= OnStartTrialResponse;
        }

        private void OnStartTrialResponse(_ReturnCode returnCode)
        {
            IsActivating = false;
            // The error state is set first so that any code other than SUCCESS ends as an error,
            // and only the SUCCESS case clears it.
            IsError = true;

            switch (returnCode)
            {
                case _ReturnCode.SUCCESS:
                    IsSuccess = true;
                    IsError = false;
                    break;
                default:
                    ErrorTitle = TranslationService.GetValue("TrialActivationFailed");
                    ErrorDescription = TranslationService.GetValue("TrialActivationFailedTryAgainDesc");
                    // The text is the translated label, a colon, then the enum's name for
                    // returnCode, which is produced by string interpolation.
                    ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: {returnCode}";
                    break;
            }
        }

        private void OnContinueToDashboardCommand(string obj)
        {
            _welcomeNavigator.CloseWelcomeFlow();
        }

        private void ActivateTrial()
        {
            // This stays true until OnStartTrialResponse runs, and nothing here clears it if no
            // response ever arrives.
            IsActivating = true;

            _trialService.ActivatePremiumTrial(_trialStartSource);
        }
    }
}
