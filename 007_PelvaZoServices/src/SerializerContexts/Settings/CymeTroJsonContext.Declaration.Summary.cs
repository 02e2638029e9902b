using PelvaZo.Services.Dto;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.SerializerContexts.Settings;

/// <summary>
///	Contains contexts for (de)serialization of MB Settings using the new System.Text.Json source generator extensions!
/// </summary>
[JsonSourceGenerationOptions(
	PropertyNameCaseInsensitive = true,
	WriteIndented = true)]
[JsonSerializable(typeof(ApplicationSettings))]
[JsonSerializable(typeof(ScanSettings))]
[JsonSerializable(typeof(SecurityAdvisorSettings))]
[JsonSerializable(typeof(IrisSettings))]
[JsonSerializable(typeof(NotificationsSettings))]
[JsonSerializable(typeof(DCountInfo))]
[JsonSerializable(typeof(WhatsNewSettings))]
[JsonSerializable(typeof(StatisticalTelemetrySettings))]
[JsonSerializable(typeof(ToolsSettings))]
[JsonSerializable(typeof(SpotlightSettings))]
[JsonSerializable(typeof(LicenseTelemetrySettings))]
[JsonSerializable(typeof(HolocronServiceSettings))]
[JsonSerializable(typeof(TelemetrySettings))]
[JsonSerializable(typeof(AmplitudeClientFlagSettings))]
[JsonSerializable(typeof(Mb4ClientConfig))]
public partial class CymeTroJsonContext : JsonSerializerContext
{
}
