/*
 * Carries an installation token and its time, both as strings, mapped to the JSON keys
 * installation_token and time.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services
{
#pragma warning disable CS8618
    class EncryptedInstallationToken
    {
        [JsonPropertyName("installation_token")]
        public string InstallationToken { get; set; }
        [JsonPropertyName("time")]
        public string Time { get; set; }
    }
#pragma warning restore CS8618
}
