/*
 * Backs a modal that offers a premium trial and optionally collects an email address. On
 * navigation it logs a show event, builds three feature items and subscribes to main-window close
 * requests. The start command drops that subscription, logs a close event, closes this modal and
 * opens the trial activation progress modal with a source string. Only if the email is valid does
 * it then cache and send the email. If the main window closes before the start command runs, the
 * close handler starts the trial in the background instead. The email field is validated through
 * `IDataErrorInfo`, and `KeepAlive` false lets the region discard the view after it is left.
 */
using Draberia.UI.Controls.Enums;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Extensions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class WelcomeToPremiumTrialViewModel : BindableBase, IDataErrorInfo, INavigationAware, IRegionMemberLifetime
    {
        readonly IEventAggregator _eventAggregator;
        readonly ICymeTro _cymeTro;
        readonly IEmailCollectorService _emailCollectorService;
        readonly IAmplitudeService _amplitudeService;
        readonly IOSFacilities _osFacilities;
        readonly ITrialService _trialService;
        readonly IEmailAddressCacheService _emailAddressCacheService;
        DelegateCommand<string> _startTrialCommand;
        DelegateCommand<string> _viewPrivacyPolicyCommand;
        string _email;
        ObservableCollection<DisplayItem> _features = new ObservableCollection<DisplayItem>();

        /// <summary>
        /// Used as telemetry content and as the middle segment of the trial source strings.
        /// </summary>
        readonly string _rootTelemetry = "dialogWelcomeToPremiumTrial";
        /// <summary>
        /// Set from the navigation parameter. It can become null when the parameter is absent.
        /// </summary>
        string _navigationSource = string.Empty;

        public WelcomeToPremiumTrialViewModel(
            IEventAggregator eventAggregator,
            ICymeTro cymeTro,
            IEmailCollectorService emailCollectorService,
            IAmplitudeService amplitudeService,
            IOSFacilities osFacilities,
            ITrialService trialService,
            IEmailAddressCacheService emailAddressCacheService)
        {
            _eventAggregator = eventAggregator;
            _cymeTro = cymeTro;
            _emailCollectorService = emailCollectorService;
            _amplitudeService = amplitudeService;
            _osFacilities = osFacilities;
            _trialService = trialService;
            _emailAddressCacheService = emailAddressCacheService;
        }


        /// <summary>
        /// Enablement follows `EnableStartTrialButton`. That property is computed and never raises
        /// a change itself, so the `Email` indexer calls `RaiseCanExecuteChanged` to refresh it.
        /// </summary>
        public DelegateCommand<string> StartTrialCommand => _startTrialCommand ?? (_startTrialCommand = new DelegateCommand<string>(async (automationId) => await OnStartTrialCommand(automationId)).ObservesCanExecute(() => EnableStartTrialButton));
        public DelegateCommand<string> ViewPrivacyPolicyCommand => _viewPrivacyPolicyCommand ?? (_viewPrivacyPolicyCommand = new DelegateCommand<string>(ExecuteViewPrivacyPolicyCommand));

        /// <summary>
        /// False lets the region remove this view once it is navigated away from.
        /// </summary>
        public bool KeepAlive { get => false; }

        public string Email { get => _email; set => SetProperty(ref _email, value); }
        /// <summary>
        /// An empty or whitespace field still allows starting the trial without an email. Only a
        /// non-empty invalid address disables the button.
        /// </summary>
        public bool EnableStartTrialButton => string.IsNullOrWhiteSpace(Email) || IsValidEmail;

        #region IDataErrorInfo
        public bool IsValidEmail => Email.IsValidEmail();

        public string this[string propertyName]
        {
            get
            {
                // The binding engine queries this during validation. For `Email` it first
                // refreshes the command's enablement. A non-empty invalid address returns the
                // translated error. Otherwise it notifies `IsValidEmail` and returns null, meaning
                // no error.
                if (propertyName == nameof(Email))
                {
                    StartTrialCommand?.RaiseCanExecuteChanged();
                    if (!string.IsNullOrEmpty(Email) && !IsValidEmail)
                        return TranslationService.GetValue("InvalidEmail");
                    RaisePropertyChanged(nameof(IsValidEmail));
                }
                return null;
            }
        }

        public string Error => null;
        #endregion

        /// <summary>
        /// The email field is hidden once application settings record an email as already
        /// collected.
        /// </summary>
        public bool ShowEmailCollection => !_cymeTro.GetModel<ApplicationSettings>().EmailCollected;
        public ObservableCollection<DisplayItem> Features { get => _features; set => SetProperty(ref _features, value); }
        #region INavigationAware
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Missing parameters yield null, which appears as an empty segment in the interpolated
            // source strings.
            _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");

            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = _navigationSource
            });

            Features = GetFeatures();

            // This subscription is removed either by the start command or by the close handler.
            // `OnNavigatedFrom` does not remove it.
            _eventAggregator.GetEvent<Events.MainWindowCloseRequested>().Subscribe(OnMainWindowCloseRequested);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        #endregion

        #region Commands
        async Task OnStartTrialCommand(string automationId)
        {
            // Unsubscribing first stops a later window close from also force-starting the trial in
            // the background.
            _eventAggregator.GetEvent<MainWindowCloseRequested>().Unsubscribe(OnMainWindowCloseRequested);
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = automationId
            });

            // Close this welcome modal.
            _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();

            // For example, source "dashboard" and automation id "start" give
            // "dashboard.dialogWelcomeToPremiumTrial.start".
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.TrialActivationProgress, new NavigationParameters
            {
                { "activatingTrial", true },
                { "trialStartSource", $"{_navigationSource}.{_rootTelemetry}.{automationId}" }
            });

            // This runs after the modals have already switched. With an empty field the trial
            // proceeds with no email cached or sent.
            if (IsValidEmail)
            {
                _emailAddressCacheService.CacheEmailAddress(Email);
                await _emailCollectorService.SendCollectedEmailAsync(Email, EmailCollectionPath.Asked, _rootTelemetry);
            }
        }

        void ExecuteViewPrivacyPolicyCommand(string automationID)
        {
            _osFacilities.OpenUrl(new System.Uri("https://links.draberia.com/support/privacy_policy"));
        }
        #endregion

        /// <summary>
        /// Closing the main window while this modal's subscription is live force-starts the trial
        /// in the background. The close reason is appended to the root telemetry name.
        /// Unsubscribing first makes this fire at most once.
        /// </summary>
        void OnMainWindowCloseRequested(CloseReason closeReason)
        {
            _eventAggregator.GetEvent<MainWindowCloseRequested>().Unsubscribe(OnMainWindowCloseRequested);
            _trialService.BackgroundForceStartPremiumTrial($"{_rootTelemetry}.{closeReason}");
        }

        ObservableCollection<DisplayItem> GetFeatures()
        {
            // Three items in fixed order, with text translated when built. The icon keys are
            // resource names.
            return new ObservableCollection<DisplayItem>
            {
                new DisplayItem
                {
                    Title = TranslationService.GetValue("AlwaysOnProtection"),
                    Description = TranslationService.GetValue("AlwaysOnProtectionDesc"),
                    IconKey = "IconGeometryRTPShield"
                },
                new DisplayItem
                {
                    Title = TranslationService.GetValue("ExpertAdvice"),
                    Description = TranslationService.GetValue("ExpertAdviceDesc") ,
                    IconKey = "IconGeometryBell"
                },
                new DisplayItem
                {
                    Title = TranslationService.GetValue("AutomaticScanning"),
                    Description = TranslationService.GetValue("AutomaticScanningDesc"),
                    IconKey = "IconGeometryTargetLarger"
                }
            };
        }
    }
}
