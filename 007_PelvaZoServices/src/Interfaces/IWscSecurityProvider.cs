/*
 * Returns the installed antivirus programs as AntiVirusProgram entries.
 */
using PelvaZo.Services.Dto;

namespace PelvaZo.Services.Interfaces;

public interface IWscSecurityProvider
{
    IEnumerable<AntiVirusProgram> GetInstalledAntiVirusPrograms();
}
