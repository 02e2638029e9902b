using System.Collections.Generic;
using System.Management;
using PelvaZo.Services.Dto;

namespace PelvaZo.Services.Services
{
    public partial class AntiVirusInformationProvider
    {
        private const uint ProductStateEnabledMask = 0x1000;
        private const uint ProductStateOutOfDateMask = 0x10;

        /// <summary>
        /// Reads the anti-virus products that Windows Security Center registers through WMI; the
        /// product state tells whether each is enabled and whether its definitions are current.
        /// </summary>
        private IEnumerable<AntiVirusProgram> GetInstalledAntiVirusProgramsFromSdk()
        {
            var programs = new List<AntiVirusProgram>();
            using var searcher = new ManagementObjectSearcher(@"root\SecurityCenter2", "SELECT displayName, productState FROM AntiVirusProduct");
            foreach (var product in searcher.Get())
            {
                var state = (uint)product["productState"];
                programs.Add(new AntiVirusProgram
                {
                    DisplayName = product["displayName"]?.ToString(),
                    Enabled = (state & ProductStateEnabledMask) != 0,
                    UpToDate = (state & ProductStateOutOfDateMask) == 0,
                });
            }

            return programs;
        }
    }
}
