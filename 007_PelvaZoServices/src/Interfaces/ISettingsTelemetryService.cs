/*
 * Takes a reason string from each of four settings areas, with one handler per area, plus a
 * parameterless Configure.
 */
using PelvaZo.Core.Enums;

namespace PelvaZo.Services.Interfaces;

public interface ISettingsTelemetryService
{
    void HandleScanSettingsPropertyChanged(string reason);
    void HandleGeneralSettingsPropertyChanged(string reason);
    void HandleProtectionSettingsPropertyChanged(string reason);
    void HandleNotificationsSettingsPropertyChanged(string reason);
    void Configure();
}
