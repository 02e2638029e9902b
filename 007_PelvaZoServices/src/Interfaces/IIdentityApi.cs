/*
 * Four identity calls, each returning an ApiResponse typed by its own success payload and its own
 * error-state type, so callers handle failures separately for each request.
 */
using System.Threading.Tasks;
using PelvaZo.Core.Identity;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Identity;

namespace PelvaZo.Services.Interfaces
{
    public interface IIdentityApi
    {
        Task<ApiResponse<IdentityTriggerEmailVerificationCodeResponse, TriggerEmailVerificationCodeErrorState>> PostTriggerEmailVerificationCode(IdentityTriggerEmailVerificationCode identityTriggerEmailVerificationCode);
        Task<ApiResponse<IdentityCodeVerificationResponse, CodeVerificationErrorState>> PostCodeVerification(IdentityCodeVerification identityTriggerEmailVerificationCode);
        /// <summary>
        /// Full and light scan results come from separate calls, each with a distinct request,
        /// response and error type.
        /// </summary>
        Task<ApiResponse<IdentityGetScanResultsResponse, GetScanResultsErrorState>> GetScanResults(IdentityGetScanResults identityGetScanResults);
        Task<ApiResponse<IdentityGetLightScanResultsResponse, GetLightScanResultsErrorState>> GetLightScanResults(IdentityLightScanRequest identityLightScanRequest);
    }
}
