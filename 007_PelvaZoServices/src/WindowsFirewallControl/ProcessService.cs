using System.Collections.Concurrent;
using System.Management;
using System.ServiceProcess;

namespace WindowsFirewallControl;

/// <summary>
/// Finds the Windows services hosted in a process, so connections of a shared service host can be
/// named after the service.
/// </summary>
public static class ProcessService
{
    private static readonly ConcurrentDictionary<int, string> s_serviceNamesByProcessId = new();

    /// <summary>
    /// The name of the first service running in the process, or an empty string. With useCache
    /// false the process-to-service map is read again from the system first.
    /// </summary>
    public static string GetServiceName(int processId, bool useCache)
    {
        if (!useCache || s_serviceNamesByProcessId.IsEmpty)
        {
            s_serviceNamesByProcessId.Clear();
            using var searcher = new ManagementObjectSearcher("SELECT Name, ProcessId FROM Win32_Service WHERE ProcessId <> 0");
            foreach (var service in searcher.Get())
            {
                s_serviceNamesByProcessId.TryAdd(System.Convert.ToInt32(service["ProcessId"]), service["Name"]?.ToString());
            }
        }

        return s_serviceNamesByProcessId.TryGetValue(processId, out var name) ? name ?? string.Empty : string.Empty;
    }

    /// <summary>
    /// The display name of a service, or an empty string when there is no such service.
    /// </summary>
    public static string GetServiceFullName(string serviceName)
    {
        if (string.IsNullOrEmpty(serviceName))
        {
            return string.Empty;
        }

        try
        {
            using var controller = new ServiceController(serviceName);
            return controller.DisplayName;
        }
        catch (System.InvalidOperationException)
        {
            return string.Empty;
        }
    }
}
