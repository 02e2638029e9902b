using PelvaZo.Core;
using Xunit;

namespace PelvaZo.Tests.Core
{
    /// <summary>
    /// Runs with the database tests, which point local app data at a temporary folder.
    /// </summary>
    [Collection("Database")]
    public class OSFacilitiesTests
    {
        [Fact]
        public void Without_a_stored_install_time_the_days_since_install_count_from_the_data_folder()
        {
            var osFacilities = new OSFacilities();
            Directory.CreateDirectory(OSFacilities.AppDataPath);

            Assert.Equal(0, osFacilities.GetDaysSinceInstall());
        }
    }
}
