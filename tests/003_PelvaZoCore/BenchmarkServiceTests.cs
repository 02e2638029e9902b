/*
 * Checks that BenchmarkService groups timed actions under a session name, reports an ended session
 * as one line, and forgets a removed session. Each benchmark is timed by its disposal, so every
 * using block ends one action.
 */
using System.Text.RegularExpressions;
using PelvaZo.Core.Benchmarking;
using Xunit;

namespace PelvaZo.Tests.Core
{
    public class BenchmarkServiceTests
    {
        [Fact]
        public void Session_report_lists_each_action_with_its_duration_in_order()
        {
            IBenchmarkService service = new BenchmarkService();
            using (service.CreateBenchmark("Connect", "Startup"))
            {
            }
            using (service.CreateBenchmark("Load", "Startup"))
            {
            }
            service.EndSession("Startup");

            var report = service.GetFormattedReport("Startup");

            // Actions appear in creation order, Connect before Load. The session and each action
            // show seconds with exactly four decimals.
            Assert.Matches(new Regex(@"^Startup benchmark \(\d+\.\d{4}s\): \[Connect: \d+\.\d{4}s\] \[Load: \d+\.\d{4}s\]$"), report);
            Assert.True(service.GetSessionDuration("Startup") > 0);
        }

        [Fact]
        public void Removed_or_unknown_session_reports_nothing()
        {
            var service = new BenchmarkService();
            service.CreateBenchmark("Connect", "Startup").Dispose();
            service.RemoveSession("Startup");

            // A removed session reports the same as an unknown one: an empty string and zero
            // duration, with no exception.
            Assert.Equal(string.Empty, service.GetFormattedReport("Startup"));
            Assert.Equal(0, service.GetSessionDuration("Startup"));
        }
    }
}
