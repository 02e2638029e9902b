using System.Linq;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Services;
using Xunit;

namespace PelvaZo.Tests.Services
{
    public class WindowsScriptServiceTests
    {
        [Fact]
        public void Scripts_list_by_category_and_a_selection_without_payload_runs_nothing()
        {
            var service = new WindowsScriptService(NullLoggerFactory.Instance);

            Assert.Contains(WindowsScriptCategory.Maintenance, service.GetScriptCategories());
            var maintenance = service.GetScriptsForCategory(WindowsScriptCategory.Maintenance);
            Assert.Contains(maintenance, script => script.Key == "VerifySystemIntegrity");
            Assert.All(maintenance, script => Assert.Equal(WindowsScriptCategory.Maintenance, script.Category));

            var uac = service.GetScriptsForCategory(WindowsScriptCategory.Utility).Single(script => script.Key == "UAC");
            Assert.False(service.RunScript(uac, 9));
        }
    }
}
