using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core.Enums;
using PelvaZo.Navigation;
using Prism.Events;
using Prism.Regions;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>The welcome flow's pages in its content region.</summary>
public class WelcomeNavigatorTests
{
    /// <summary>Stands in the region under the name of the page's view, so navigation finds it there.</summary>
    private sealed class KeepProtectedView : INavigationAware
    {
        public NavigationParameters Parameters { get; private set; }
        /// <summary>
        /// Keeps the parameters of the latest navigation, so the test can see which request reached
        /// the page.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext) => Parameters = navigationContext.Parameters;
        /// <summary>
        /// Returning true lets the region reuse this one instance for every navigation to its name,
        /// so it needs no new view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;
        public void OnNavigatedFrom(NavigationContext navigationContext) { }
    }

    [Fact]
    public void A_page_asked_for_before_the_flow_opens_is_shown_when_it_opens_and_a_page_with_no_view_is_not()
    {
        var regions = new RegionManager();
        // A SingleActiveRegion keeps at most one active view, so the Assert.Single below also
        // shows that the EmailCollection request replaced nothing.
        var region = new SingleActiveRegion { Name = "WelcomeFlowContentRegion" };
        region.Add(new KeepProtectedView());
        regions.Regions.Add(region);
        var previousContext = SynchronizationContext.Current;
        // The navigator runs under a plain synchronization context, and finally puts the previous
        // one back so later tests on this thread are unaffected.
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        try
        {
            var navigator = new WelcomeNavigator(regions, new EventAggregator(), NullLoggerFactory.Instance);

            // Before WelcomeFlowOpened this request leaves the region empty, as the next assertion
            // checks.
            navigator.NavigateWelcomePage(WelcomePage.KeepProtected, new NavigationParameters { { "navigationSource", "test" } });
            Assert.Empty(regions.Regions["WelcomeFlowContentRegion"].ActiveViews);

            navigator.WelcomeFlowOpened();
            navigator.NavigateWelcomePage(WelcomePage.EmailCollection);

            var page = (KeepProtectedView)Assert.Single(regions.Regions["WelcomeFlowContentRegion"].ActiveViews);
            // The parameters seen are those of the first request, so it was held together with its
            // parameters rather than dropped.
            Assert.Equal("test", page.Parameters["navigationSource"]);
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previousContext);
        }
    }
}
