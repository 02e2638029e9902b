/*
 * Maps snake_case JSON fields for the controllers and installer versions and a beta opt-in flag
 * through System.Text.Json attributes.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Core.Models;

public class UpdateConfigData
{
    [JsonPropertyName("controllers_version")]
    public string ControllersVersion { get; set; }

    [JsonPropertyName("installer_version")]
    public string InstallerVersion { get; set; }

    [JsonPropertyName("beta_opt_in")]
    public bool BetaOptIn { get; set; }
}
