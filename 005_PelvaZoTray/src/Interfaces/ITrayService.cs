/*
 * Contract for creating the tray, showing its menu, and disposing it.
 */
using PelvaZo.Tray.Enums;

namespace PelvaZo.Tray.Interfaces;

public interface ITrayService
{
    void Create();
    void Dispose();
    void ShowTrayMenu();
}
