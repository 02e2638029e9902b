/*
 * Drives a purchase prompt page. When Prism navigates here, it stores the incoming navigation
 * source, fills the benefits list, reads the ScanOffer customizations to decide whether the
 * test-variant button shows, and logs a "Show OmniscanSell" analytics event. The buy command
 * builds a cart URL, adding experiment coupons when either offer variant is active, opens it
 * through the OS facilities and logs a "Launch Cart" event. The decline command passes navigation
 * on to the omniscan service. Both commands extend the stored source with the root telemetry
 * segment and the clicked control's automation id, so until OnNavigatedTo runs that leading
 * segment is empty.
 */
namespace PelvaZo.ViewModels
{
    using Draberia.UI.Controls.Enums;
    using System;
    using Prism.Regions;
    using Prism.Mvvm;
    using Prism.Commands;
    using Services;
    using System.Collections.Generic;
    using PelvaZo.Services.Interfaces;
    using System.Collections.ObjectModel;
    using PelvaZo.Services.Dto.Models;
    using PelvaZo.Models;
    using PelvaZo.Core.Interfaces;
    using PelvaZo.Services.Enums;
    using System.Linq;

    /// <summary>
    /// ViewModel for the Omniscan Buy Now page displayed when a user clicks Buy Now for Omniscan.
    /// </summary>
    public class OmniscanBuyNowViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IAmplitudeService _amplitudeService;
        private readonly IOmniscanService _omniscanService;
        private readonly ICartUrlService _cartUrlService;
        private readonly IOSFacilities _osFacilities;
        private readonly ICustomizationService _customizationService;

        private DelegateCommand<string> _maybeLaterCommand;
        private DelegateCommand<string> _buyNowCommand;
        /// <summary>
        /// Middle segment of the dotted telemetry path: source "home" and automation id "btnBuy"
        /// give "home.pageOmniscanSell.btnBuy".
        /// </summary>
        private readonly string _rootTelemetry = "pageOmniscanSell";
        private ObservableCollection<DisplayItem> _upsellItems = new ObservableCollection<DisplayItem>();
        private ObservableCollection<DisplayItem> _benefits = new ObservableCollection<DisplayItem>();
        /// <summary>
        /// Set only in OnNavigatedTo from the "navigationSource" parameter, and null when the
        /// context or the parameter is missing.
        /// </summary>
        private string _navigationSource;
        private bool _showTestVariantButton;

        public OmniscanBuyNowViewModel(IAmplitudeService amplitudeService, IOmniscanService omniscanService, ICartUrlService cartUrlService, IOSFacilities osFacilities, ICustomizationService customizationService)
        {
            _amplitudeService = amplitudeService;
            _omniscanService = omniscanService;
            _cartUrlService = cartUrlService;
            _osFacilities = osFacilities;
            _customizationService = customizationService;
        }

        /// <summary>
        /// Each command is created on first access and reused afterwards; its string argument is
        /// the automation id of the control that fired it.
        /// </summary>
        public DelegateCommand<string> BuyNowCommand => _buyNowCommand ?? (_buyNowCommand = new DelegateCommand<string>(OnBuyNowCommand));
        public DelegateCommand<string> MaybeLaterCommand => _maybeLaterCommand ?? (_maybeLaterCommand = new DelegateCommand<string>(OnMaybeLaterCommand));
        public ObservableCollection<DisplayItem> UpsellItems
        {
            get => _upsellItems;
            set => SetProperty(ref _upsellItems, value);
        }
        public ObservableCollection<DisplayItem> BenefitsList
        {
            get => _benefits;
            set => SetProperty(ref _benefits, value);
        }
        public bool ShowTestVariantButton
        {
            get => _showTestVariantButton;
            set => SetProperty(ref _showTestVariantButton, value);
        }

        #region INavigationAware
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The null-conditional chain leaves the source null instead of throwing when the
            // context or its parameters are absent.
            _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");
            // GetBenefits appends without clearing, so each call on the same instance adds another
            // four items.
            GetBenefits();
            IReadOnlyList<CustomizationType> customizations = _customizationService.GetCustomizations(CustomizableModule.ScanOffer);
            // Only the test variant shows the button; the control variant or no customization
            // hides it.
            ShowTestVariantButton = customizations.Contains(CustomizationType.BackupOffer);
            var analyticsEvent = CreateEventProperties(_navigationSource, customizations);
            _amplitudeService.AddEvent("Show OmniscanSell", analyticsEvent);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets the region reuse this instance whenever it navigates to this
            // view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        #endregion INavigationAware

        #region IRegionMemberLifetime
        /// <summary>
        /// False asks Prism to remove the view from its region once navigation leaves it.
        /// </summary>
        public bool KeepAlive => false;
        #endregion IRegionMemberLifetime
        
        private void OnBuyNowCommand(string automationId)
        {
            // Customizations are read again at click time, so coupons and analytics follow the
            // current state rather than the state from OnNavigatedTo.
            IReadOnlyList<CustomizationType> customizations = _customizationService.GetCustomizations(CustomizableModule.ScanOffer);
            var isOfferTestVariant = customizations.Contains(CustomizationType.BackupOffer);
            var isOfferControlVariant = customizations.Contains(CustomizationType.BackupControlOffer);
            var cartAdditionalCoupons = new Dictionary<string, string>();
            // The test flag wins when both are present. With only BackupControlOffer, audid is
            // "0". With neither flag, an empty dictionary is passed.
            if (isOfferTestVariant || isOfferControlVariant)
            {
                cartAdditionalCoupons.Add("exptid", "solsalix-13232");
                cartAdditionalCoupons.Add("audid", isOfferTestVariant ? "1" : "0");
            }
            string buyUrl = _cartUrlService.BuildBuyAppUrl("mb5-omniscan", cartAdditionalCoupons);
            // Uri construction throws on a malformed URL before the analytics event below is sent.
            _osFacilities.OpenUrl(new Uri(buyUrl));

            var analyticsEvent = CreateEventProperties($"{_navigationSource}.{_rootTelemetry}.{automationId}", customizations);
            // The URL is attached here because CreateEventProperties sets only the source and the
            // experiment fields.
            analyticsEvent.Url = buyUrl;
            _amplitudeService.AddEvent("Launch Cart", analyticsEvent);
        }

        private void OnMaybeLaterCommand(string automationId)
        {
            var navigationParameters = new NavigationParameters();
            // The extended source is forwarded so the next page's telemetry records the path taken
            // through this one.
            navigationParameters.Add("navigationSource", $"{_navigationSource}.{_rootTelemetry}.{automationId}");
            _omniscanService.NavigateNext(navigationParameters);
        }

        /// <summary>
        /// Adds four fixed items whose titles come from translation keys and whose icons are chosen
        /// by key.
        /// </summary>
        private void GetBenefits()
        {
            BenefitsList.Add(new DisplayItem { Title = TranslationService.GetValue("ProtectYourDevices"), IconKey = "IconRTP" });
            BenefitsList.Add(new DisplayItem { Title = TranslationService.GetValue("BrowsePrivately"), IconKey = "IconPrivacy" });
            BenefitsList.Add(new DisplayItem { Title = TranslationService.GetValue("SecureYourIdentity"), IconKey = "IconIdentity" });
            BenefitsList.Add(new DisplayItem { Title = TranslationService.GetValue("GetExpertSupport"), IconKey = "IconHeadphones" });
        }

        /// <summary>
        /// Creates analytics event properties based on customizations.
        /// </summary>
        /// <param name="source">Navigation source.</param>
        /// <param name="customizations">Available customizations.</param>
        /// <returns>AmplitudeEventProperties with variant information.</returns>
        private AmplitudeEventProperties CreateEventProperties(string source, IReadOnlyList<CustomizationType> customizations)
        {
            var isOfferTestVariant = customizations.Contains(CustomizationType.BackupOffer);
            var isOfferControlVariant = customizations.Contains(CustomizationType.BackupControlOffer);

            // Test is checked before control, so when both flags are present the variant is
            // "test1", matching the coupon choice in OnBuyNowCommand.
            if (isOfferTestVariant)
            {
                return new AmplitudeEventProperties
                {
                    Source = source,
                    ExperimentId = "solsalix-13232",
                    Variant = "test1"
                };
            }
            else if (isOfferControlVariant)
            {
                return new AmplitudeEventProperties
                {
                    Source = source,
                    ExperimentId = "solsalix-13232",
                    Variant = "control"
                };
            }
            else
            {
                // Without either offer flag, the event carries only the source, with no experiment
                // fields.
                return new AmplitudeEventProperties
                {
                    Source = source
                };
            }
        }
    }
}
