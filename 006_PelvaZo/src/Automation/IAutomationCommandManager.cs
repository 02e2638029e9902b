using PelvaZo.Core.Enums;
using PelvaZo.Tray.Interfaces;

namespace PelvaZo.Automation;

/// <summary>
/// Entry point for automation commands that control or query the program; a tray service can be
/// supplied afterwards so commands can coordinate with it.
/// </summary>
public interface IAutomationCommandManager
{
    /// <summary>
    /// Executes an automation command to control or query the program.
    /// </summary>
    /// <param name="automationCommand">The automation command to execute.</param>
    void ExecuteAutomationCommand(AutomationCommand automationCommand);

    /// <summary>
    /// Executes an automation command with additional parameters.
    /// </summary>
    void ExecuteAutomationCommand(AutomationCommand command, params object[] args);

    /// <summary>
    /// Sets the tray service for automation command coordination.
    /// </summary>
    /// <param name="trayService">The tray service to coordinate with.</param>
    void SetTrayService(ITrayService trayService);
}
