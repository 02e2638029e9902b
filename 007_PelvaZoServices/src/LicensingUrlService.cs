/*
 * Builds the purchase-related links the product shows. The upgrade, additional-seats and renew
 * links come from the license service, and the renew link is replaced by a fixed partner address
 * when a customization asks for it. Every returned link gets attribution query parameters tagged
 * with the caller's varId. ResolveUpgradeVPNCtaDestination uses the premium license state to
 * choose among the upgrade link, an upgrade-unavailable page and the pricing page.
 */
using PelvaZo.Core.Builders;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Draberia.Protection.Interop;
using System;
using System.Linq;

namespace PelvaZo.Services
{
    public class LicensingUrlService : ILicensingUrlService
    {
        private readonly ILicenseService _licenseService;
        private readonly IValreTec _valreTec;
        private readonly ICustomizationService _customizationService;
        private readonly ICartUrlService _cartUrlService;
        private readonly IEnvironmentService _environmentService;

        public LicensingUrlService(
            ILicenseService licenseService,
            IValreTec valreTec,
            ICustomizationService customizationService,
            ICartUrlService cartUrlService,
            IEnvironmentService environmentService)
        {
            _licenseService = licenseService;
            _valreTec = valreTec;
            _customizationService = customizationService;
            _cartUrlService = cartUrlService;
            _environmentService = environmentService;
        }

        public bool HasUpgradeLink => !string.IsNullOrEmpty(_licenseService.UpgradeLink);
        public bool HasAdditionalSeatsLink => !string.IsNullOrEmpty(_licenseService.AdditionalSeatsLink);
        /// <summary>
        /// Tests the link after customization, so the fixed partner address counts as present even
        /// when the license service has no renew link.
        /// </summary>
        public bool HasRenewLink => !string.IsNullOrEmpty(CustomizeRenewLink(_licenseService.RenewLink));

        public string GetUpgradeLink(string varId)
        {
            return AppendAttributionParams(_licenseService.UpgradeLink, varId);
        }

        public string GetAdditionalSeatsLink(string varId)
        {
            return AppendAttributionParams(_licenseService.AdditionalSeatsLink, varId);
        }

        public string GetRenewLink(string varId)
        {
            return AppendAttributionParams(CustomizeRenewLink(_licenseService.RenewLink), varId);
        }

        /// <summary>
        /// Only a Valid premium license leads to the upgrade link or the unavailable page. Any
        /// other state, Grace included, goes to the pricing page.
        /// </summary>
        public UpgradeCtaDestination ResolveUpgradeVPNCtaDestination(string varId)
        {
            if (_licenseService.LicenseStatePremium == _LicenseStateEnum.LicenseState_Valid)
            {
                if (HasUpgradeLink)
                {
                    return new UpgradeCtaDestination(
                        UpgradeCtaDestinationKind.UpgradeLink,
                        GetUpgradeLink(varId));
                }

                // A valid license with no upgrade link leads to the upgrade-unavailable page. This
                // URL and the pricing URL carry only varID, not the attribution parameters added
                // to links from the license service.
                var unavailableParams = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "varID", varId }
                };
                var unavailableUrl = _cartUrlService.BuildUrlWithQueryParameters(
                    _environmentService.VpnUpgradeUnavailableUrl, unavailableParams);

                return new UpgradeCtaDestination(
                    UpgradeCtaDestinationKind.UpgradeUnavailable,
                    unavailableUrl);
            }

            var pricingParams = new System.Collections.Generic.Dictionary<string, string>
            {
                { "varID", varId }
            };
            var pricingUrl = _cartUrlService.BuildUrlWithQueryParameters(
                _environmentService.VpnPricingUrl, pricingParams);

            return new UpgradeCtaDestination(
                UpgradeCtaDestinationKind.PricingPage,
                pricingUrl);
        }

        /// <summary>
        /// When the RenewLink customizations include the partner type, the license service's link
        /// is ignored and the fixed address is returned; otherwise the input passes through
        /// unchanged, even if it is null or empty.
        /// </summary>
        private string CustomizeRenewLink(string renewLink)
        {
            if (_customizationService.GetCustomizations(CustomizableModule.RenewLink).Contains(CustomizationType.RenewLinkForLANRAVEX))
            {
                return "https://links.example/partner-subscriptions";
            }

            return renewLink;
        }

        /// <summary>
        /// Null or empty input returns an empty string, so callers never get null back.
        /// </summary>
        public string AppendAttributionParams(string url, string varId)
        {
            if (string.IsNullOrEmpty(url)) return string.Empty;

            try
            {
                var urlBuilder = new UrlBuilder(url);
                // Adds varID, two in-product source markers, a fixed utm_source and the affiliate
                // id taken from _valreTec.
                urlBuilder.AddQueryParameter("varID", varId);
                urlBuilder.AddQueryParameter("x-source", "inproduct");
                urlBuilder.AddQueryParameter("utm_medium", "inproduct");
                urlBuilder.AddQueryParameter("utm_source", "solsalix");
                urlBuilder.AddQueryParameter("affiliate", _valreTec.AffiliateId);
                return urlBuilder.Build();
            }
            catch (UriFormatException)
            {
                // A link that cannot be parsed is returned as given, without attribution, instead
                // of throwing.
                return url;
            }
        }
    }
}
