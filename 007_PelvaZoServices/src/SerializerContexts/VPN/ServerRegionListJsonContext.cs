namespace PelvaZo.Services.SerializerContexts.VPN
{
    using System.Text.Json.Serialization;

    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(PropertyNameCaseInsensitive = true)]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.VPN.ServerRegionList))]
    public partial class ServerRegionListJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
    }
}
