using PelvaZo.Core.Models;

namespace PelvaZo.Data.Services
{
    /// <summary>
    /// Keeps the main window's size and position between runs.
    /// </summary>
    public interface IWindowLayoutService
    {
        WindowLayout? GetCurrentWindowLayout();

        void SetCurrentWindowLayout(WindowLayout windowLayout);
    }
}
