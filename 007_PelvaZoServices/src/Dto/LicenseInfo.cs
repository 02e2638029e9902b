/*
 * Models license data: a key's entitlements naming products, and a subscription with expiry,
 * product name, seats link and premium and privacy modules. Constructors set the strings to empty
 * and create the nested modules, so a new subscription has no null members except ExpiresOn.
 */
using System;
using System.Text.Json.Serialization;

using PelvaZo.Services.Converters;

namespace PelvaZo.Services.Dto
{
    public record LicenseKeyDetails
    {
        public Key Key { get; set; }
    }

    public record Key
    {
        public Entitlement[] Entitlements { get; set; }
    }

    public record Entitlement
    {
        public Product Product { get; set; }
    }
    public record Product
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }
    public record LicenseModule
    {
        public Volume Volume { get; set; }
        
        public LicenseModule()
        {
            Volume = new Volume();
        }
    }
    public record LicenseSubscription
    {
        /// <summary>
        /// A custom converter processes this link string during JSON reading or writing.
        /// </summary>
        [JsonConverter(typeof(MbCutStringProcessingJsonConverter))]
        public string AdditionalSeatsLink { get; set; }
        public string FriendlyProductName { get; set; }
        public DateTime? ExpiresOn { get; set; }
        public LicenseModule PremiumModule { get; set; }
        public LicenseModule PrivacyModule { get; set; }

        public LicenseSubscription()
        {
            AdditionalSeatsLink = string.Empty;
            FriendlyProductName = string.Empty;
            PremiumModule = new LicenseModule();
            PrivacyModule = new LicenseModule();
        }
    }
}
