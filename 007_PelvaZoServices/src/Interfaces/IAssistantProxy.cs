/*
 * Windows Firewall operations: set the profile, read logs, and create, modify or delete rules.
 * Each returns an AssistantResponse that pairs a result with a WFCErrorState.
 */
using PelvaZo.Services.Dto;
using WindowsFirewallControl;

namespace PelvaZo.Services.Interfaces;

public interface IAssistantProxy
{
    Task<AssistantResponse<bool, WFCErrorState>> SetWindowsFirewallProfile(Profile profile);
    Task<AssistantResponse<List<Rule>, WFCErrorState>> GetWindowsFirewallLogs(WFCLogsRequest logsRequest);
    Task<AssistantResponse<bool, WFCErrorState>> CreateWindowsFirewallRule(Rule rule);
    Task<AssistantResponse<bool, WFCErrorState>> ModifyWindowsFirewallRule(Rule rule);
    Task<AssistantResponse<bool, WFCErrorState>> DeleteWindowsFirewallRule(Rule rule);
}
