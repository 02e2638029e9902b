/*
 * Holds four strings that System.Text.Json binds to the JSON keys userId, sessionTokenStatus,
 * partnerName and partnerId, with no parsing or checks.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Models
{
    public class LicenseConfigData
    {
        [JsonPropertyName("userId")]
        public string UserId { get; set; }

        [JsonPropertyName("sessionTokenStatus")]
        public string SessionTokenStatus { get; set; }

        [JsonPropertyName("partnerName")]
        public string PartnerName { get; set; }

        [JsonPropertyName("partnerId")]
        public string PartnerId { get; set; }
    }
}
