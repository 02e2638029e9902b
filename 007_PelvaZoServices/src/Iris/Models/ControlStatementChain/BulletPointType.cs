/*
 * Enumerates bullet point kinds, written as names through JsonStringEnumConverter. Each *Bullet
 * alias shares a base member's value, RTP 0 through Privacy 4, except WebProtectionBullet, which
 * is 5. Converting an alias to a string may yield either name that shares its value.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Iris.Models.ControlStatementChain
{
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum BulletPointType
    {
        [JsonPropertyName("RTP")]
        RTP,
        [JsonPropertyName("VPN")]
        VPN,
        [JsonPropertyName("IDTP")]
        IDTP,
        [JsonPropertyName("Security")]
        Security,
        [JsonPropertyName("Privacy")]
        Privacy,
        WebProtectionBullet,
        RtpBullet = RTP,
        IdentityBullet = IDTP,
        SecurityBullet = Security,
        PrivacyBullet = Privacy,
    }
}
