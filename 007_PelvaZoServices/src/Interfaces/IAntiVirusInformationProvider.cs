/*
 * Starts and stops periodic antivirus protection monitoring with an interval and sample size,
 * lists installed antivirus programs, and reports a nullable enabled state.
 */
using PelvaZo.Services.Dto;

namespace PelvaZo.Services.Interfaces;

public interface IAntiVirusInformationProvider
{
    void StartAntiVirusProtectionMonitoring(TimeSpan checkInterval, int sampleSize);
    void StopAntiVirusProtectionMonitoring();
    IEnumerable<AntiVirusProgram> GetInstalledAntiVirusPrograms();
    bool? IsAntiVirusProtectionEnabled { get; }
    event Action<bool?> AntiVirusProtectionStateChanged;
}
