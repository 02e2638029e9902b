using System.Linq;
using System.Text.RegularExpressions;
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

        [Fact]
        public void Undoing_the_lock_screen_ads_tweak_sets_back_every_value_applying_it_turned_off()
        {
            var service = new WindowsScriptService(NullLoggerFactory.Instance);
            var lockScreenAds = service.GetScriptsForCategory(WindowsScriptCategory.Tracking).Single(script => script.Key == "DisableLockScreenAds");

            static string[] ValuesWritten(string[] payload, string data) => payload
                .Select(line => Regex.Match(line, "/v \"([^\"]+)\" /t REG_DWORD /d " + data + " "))
                .Where(match => match.Success).Select(match => match.Groups[1].Value).ToArray();

            Assert.NotEmpty(ValuesWritten(lockScreenAds.PayloadEnable, "0"));
            Assert.Equal(ValuesWritten(lockScreenAds.PayloadEnable, "0"), ValuesWritten(lockScreenAds.PayloadDisable, "1"));
        }
    }
}
