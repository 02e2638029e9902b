/*
 * Names the tools pages: a main page plus three tool pages.
 */
namespace PelvaZo.Enums;

public enum ToolsPage
{
    Main,
    SystemTweaks,
    StartupApplications,
    FileShredder
}
