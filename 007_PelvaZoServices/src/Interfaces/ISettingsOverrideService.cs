/*
 * Declares lookups that return override entries for the system-idle flag and the
 * scan-new-downloads feature status.
 */
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.Interfaces;

public interface ISettingsOverrideService
{
    SettingsOverrideEntry<bool> GetSystemIdle();
    SettingsOverrideEntry<FeatureStatus> GetScanNewDownloads();
}
