/*
 * Maps the single JSON field productVersion to a string property for System.Text.Json.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Core.Models;
public class ServiceConfigData
{
    [JsonPropertyName("productVersion")]
    public string ProductVersion { get; set; }
}
