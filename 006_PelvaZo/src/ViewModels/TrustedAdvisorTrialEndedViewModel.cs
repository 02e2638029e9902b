/*
 * Backs the dialog shown once a trial has ended. On each navigation it logs a "Show InAppDialog"
 * event with the caller's navigationSource and rebuilds the list of premium features the view
 * shows. Three commands carry the user's choice, and each logs an Amplitude event whose Source
 * joins this dialog's telemetry name with the clicked control's automation id. Close and No
 * publish CloseSecondaryModalEvent to dismiss the dialog, and No also sets
 * TrustedAdvisorTrialEndedConfirmed through _cymeTro. Yes opens the purchase cart in the browser
 * and leaves the dialog open.
 */
using Draberia.UI.Controls.Enums;
using System;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Events;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using System.Collections.ObjectModel;

namespace PelvaZo.ViewModels
{
    public class TrustedAdvisorTrialEndedViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ICymeTro _cymeTro;
        private readonly ICartUrlService _cartUrlService;
        private readonly Core.Interfaces.IOSFacilities _osFacilities;
        private DelegateCommand<string> _closeCommand;
        private DelegateCommand<string> _noCommand;
        private DelegateCommand<string> _yesCommand;
        /// <summary>
        /// Used as Content of every telemetry event and as the prefix of each command's Source; for
        /// example, automation id "btnNo" gives Source "dialogAdvisorTrialEnded.btnNo".
        /// </summary>
        private string _rootTelemetry = "dialogAdvisorTrialEnded";
        /// <summary>
        /// Starts empty so bindings see a non-null list before the first navigation; OnNavigatedTo
        /// replaces it.
        /// </summary>
        private ObservableCollection<DisplayItem> _premiumFeatures = new ObservableCollection<DisplayItem>();

        public TrustedAdvisorTrialEndedViewModel(IEventAggregator eventAggregator,
            IAmplitudeService amplitudeService,
            ICymeTro cymeTro,
            ICartUrlService cartUrlService,
            Core.Interfaces.IOSFacilities osFacilities)
        {
            _eventAggregator = eventAggregator;
            _amplitudeService = amplitudeService;
            _cymeTro = cymeTro;
            _cartUrlService = cartUrlService;
            _osFacilities = osFacilities;

        }
        /// <summary>
        /// Returning true lets Prism reuse this instance when the same view is requested while it
        /// is still in the region.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Null when the context, its parameters or the key is missing, and the show event is
            // then logged with a null Source.
            string source = navigationContext?.Parameters?.GetValue<string>("navigationSource");
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = source
            });
            // Rebuilt on every navigation, so descriptions use the translations current at that
            // moment; a new collection is always a different reference, so SetProperty raises
            // PropertyChanged.
            PremiumFeatures = GetPremiumFeatures();
        }

        /// <summary>
        /// False tells Prism not to keep this view in its region after navigation leaves it.
        /// </summary>
        public bool KeepAlive { get => false; }
        /// <summary>
        /// Each command is created on first access and cached in its field, so bindings always get
        /// the same instance; the string argument is the clicked control's automation id.
        /// </summary>
        public DelegateCommand<string> CloseCommand =>
            _closeCommand ?? (_closeCommand = new DelegateCommand<string>(ExecuteCloseCommand));
        public DelegateCommand<string> NoCommand =>
            _noCommand ?? (_noCommand = new DelegateCommand<string>(ExecuteNoCommand));
        public DelegateCommand<string> YesCommand =>
            _yesCommand ?? (_yesCommand = new DelegateCommand<string>(ExecuteYesCommand));
        public ObservableCollection<DisplayItem> PremiumFeatures
        {
            get { return _premiumFeatures; }
            set { SetProperty(ref _premiumFeatures, value); }
        }

        private void ExecuteCloseCommand(string automationId)
        {
            // send telemetry
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = _rootTelemetry + "." + automationId
            });

            // The dialog is closed by publishing an event, because this view model holds no
            // reference to the dialog host.
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void ExecuteNoCommand(string automationId)
        {
            // send telemetry
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = _rootTelemetry + "." + automationId
            });

            // Only the No path sets this flag; Close dismisses the dialog without recording a
            // confirmation.
            _cymeTro.AddOrUpdate<SecurityAdvisorSettings>(x =>
            {
                x.TrustedAdvisorTrialEndedConfirmed = true;
            });

            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void ExecuteYesCommand(string automationId)
        {
            string cartUrl = _cartUrlService.BuildBuyAppUrl("mb5-dialog-TA-trial-ended");
            // If the built string is not a valid absolute URI, the Uri constructor throws and the
            // telemetry below is not sent; the dialog is not closed here in either case.
            _osFacilities.OpenUrl(new Uri(cartUrl));
            // send telemetry
            _amplitudeService.AddEvent("Launch Cart", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = _rootTelemetry + "." + automationId
            });
        }

        /// <summary>
        /// Returns six fixed items, each pairing the localized text of a translation key with an
        /// icon resource key; the order here is the order in the collection.
        /// </summary>
        private ObservableCollection<DisplayItem> GetPremiumFeatures()
        {
            return new ObservableCollection<DisplayItem>()
            {
                new DisplayItem
                {
                    Description = TranslationService.GetValue("PreventNewThreats"),
                    IconKey = "IconGeometryBug",
                },
                new DisplayItem
                {
                    Description = TranslationService.GetValue("BlockScamWebsites"),
                    IconKey = "IconGeometryGlobe",
                },
                new DisplayItem
                {
                    Description = TranslationService.GetValue("SecureYourDataFromAttacks"),
                    IconKey = "IconGeometryShieldWithLock",
                },
                new DisplayItem
                {
                    Description = TranslationService.GetValue("AutomaticallyScanAndCleanYourDevice"),
                    IconKey = "IconGeometryTargetWithPlayIcon",
                },
                new DisplayItem
                {
                    Description = TranslationService.GetValue("StopUnauthorizedRemoteAccess"),
                    IconKey = "IconGeometryMagicEnergySword",
                },
                new DisplayItem
                {
                    Description = TranslationService.GetValue("PasswordProtectDraberiaApp"),
                    IconKey = "IconGeometryLockWithToggle",
                },
            };

        }

    }
}
