using PelvaZo.Services.Dto;

namespace PelvaZo.Services.SerializerContexts.Settings;

[System.Text.Json.Serialization.JsonSourceGenerationOptions(
	PropertyNameCaseInsensitive = true,
	WriteIndented = true)]
[System.Text.Json.Serialization.JsonSerializable(typeof(ApplicationSettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(ScanSettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(SecurityAdvisorSettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(IrisSettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(NotificationsSettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(DCountInfo))]
[System.Text.Json.Serialization.JsonSerializable(typeof(WhatsNewSettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(StatisticalTelemetrySettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(ToolsSettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(SpotlightSettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(LicenseTelemetrySettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(HolocronServiceSettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(TelemetrySettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(AmplitudeClientFlagSettings))]
[System.Text.Json.Serialization.JsonSerializable(typeof(Mb4ClientConfig))]
public partial class CymeTroJsonContext : System.Text.Json.Serialization.JsonSerializerContext
{
}
