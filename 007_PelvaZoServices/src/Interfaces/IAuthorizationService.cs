using PelvaZo.Services.Dto;
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Interfaces;

/// <summary>
/// Placeholder service responsible for handling device and user authorization.
/// </summary>
public interface IAuthorizationService
{
    /// <summary>
    /// Result carries a sign-in response or a _ReturnCode error.
    /// </summary>
    Task<ApiResponse<SignInResponse, _ReturnCode>> SignInAsync(CancellationToken cancellationToken = default);
}
