/*
 * Lists script categories and the scripts in each, creates a restore point, and runs a chosen
 * script with an int selection, returning bool.
 */
using PelvaZo.Core;

namespace PelvaZo.Services.Interfaces;

public interface IWindowsScriptService
{
    IReadOnlyList<WindowsScriptCategory> GetScriptCategories();
    IReadOnlyList<WindowsScript> GetScriptsForCategory(WindowsScriptCategory category);
    void CreateRestorePoint();
    bool RunScript(WindowsScript selectedScript, int selection);
}
