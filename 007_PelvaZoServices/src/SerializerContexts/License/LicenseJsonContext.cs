using System.Text.Json.Serialization;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Models;

namespace PelvaZo.Services.SerializerContexts.License;

[JsonSourceGenerationOptions(PropertyNameCaseInsensitive = true)]
[JsonSerializable(typeof(ModuleDataProperties))]
[JsonSerializable(typeof(ActivationProperties))]
[JsonSerializable(typeof(LicenseConfigData))]
[JsonSerializable(typeof(SignInResponse))]
public partial class LicenseJsonContext : JsonSerializerContext;
