/*
 * Declares the client contract: a connection state, a call that posts item states and returns
 * score data, and a call returning the devices query result.
 */
#nullable enable
using System.Threading.Tasks;
using PelvaZo.Core;
using PelvaZo.Services.Dto;
using SecurityAdvisorEnums = PelvaZo.Core.SecurityAdvisorEnums;

namespace PelvaZo.Services.Interfaces;

public interface ISecurityAdvisorApi
{
    SecurityAdvisorEnums.ConnectionState ConnectionState { get; }
    Task<SecurityAdvisorScoreResponse> PostSecurityAdvisorInfo(SecurityAdvisorItemsStates securityAdvisorItemsStates);
    Task<SecurityAdvisorMyDevicesResponse> GetSecurityAdvisorMyDevices();
}
