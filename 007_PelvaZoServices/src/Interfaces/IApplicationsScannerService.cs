/*
 * Returns a read-only collection of installed applications of one application type.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Core.Models;

namespace PelvaZo.Services.Interfaces;

public interface IApplicationsScannerService
{
    IReadOnlyCollection<InstalledApplication> GetInstalledApplications(ApplicationType applicationType);
}
