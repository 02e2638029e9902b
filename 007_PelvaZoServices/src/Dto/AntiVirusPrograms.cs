/*
 * Holds the antivirus program list read from a JSON antiVirusPrograms array.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto;
internal record AntiVirusPrograms
{
    [JsonPropertyName("antiVirusPrograms")]
    public AntiVirusProgram[] Programs { init; get;}
}
