using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto;

/// <summary>
/// Response for a successful sign-in operation.
/// </summary>
public record SignInResponse
{
  /// <summary>
  /// Time when the access token expires
  /// </summary>
  [JsonPropertyName("tokenExpiration")]
  public DateTimeOffset AccessTokenExpiration { get; init; }

  /// <summary>
  /// Access token used to authenticate requests
  /// </summary>
  [JsonPropertyName("accessToken")]
  public string AccessToken { get; init; }

  /// <summary>
  /// Refresh token used to obtain new access tokens
  /// </summary>
  [JsonPropertyName("refreshToken")]
  public string RefreshToken { get; init; }

  /// <summary>
  /// URL to use to refresh the access token
  /// </summary>
  [JsonPropertyName("refreshTokenUrl")]
  public string TokenUrl { get; init; }    
}
