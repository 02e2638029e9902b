/*
 * Lists startup apps from two sources, the registry and the startup directories, and sets an app's
 * startup-approved registry flag, returning bool.
 */
namespace PelvaZo.Services.Interfaces;

public interface IStartupApplicationsService
{
    bool SetStartupApprovedRegKey(StartupApp app, bool value);
    IEnumerable<StartupApp> GetStartupAppsFromRegistry();
    IEnumerable<StartupApp> GetStartupAppsFromStartupDirectories();
}
