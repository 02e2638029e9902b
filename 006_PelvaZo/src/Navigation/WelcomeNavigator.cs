/*
 * Maps welcome pages to navigation states and drives the base service's state machine for the
 * welcome content region. NavigateWelcomePage always records the requested page and parameters,
 * but moves to that page only while _isOpen is true. WelcomeFlowOpened replays the recorded
 * request, and WelcomeFlowClosed moves to Closed and resets the record to Start. The state
 * descriptors are registered in the constructor, before any navigation can ask for a transition.
 */
using System.Collections.Generic;
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using static PelvaZo.Enums.Enums;
using PelvaZo.Events;
using PelvaZo.Views.WelcomeFlow;
using Microsoft.Extensions.Logging;
using Prism.Events;
using Prism.Regions;

namespace PelvaZo.Navigation;

/// <summary>
/// The welcome flow's pages in its content region. A page asked for while the flow is closed is
/// remembered and shown when the flow opens; closing the flow hands the window back to the
/// dashboard.
/// </summary>
public class WelcomeNavigator : BaseNavigationService, IWelcomeNavigator
{
    private const string WelcomeFlowContentRegion = "WelcomeFlowContentRegion";

    /// <summary>
    /// A page missing from this map is refused with a warning and never recorded.
    /// </summary>
    private static readonly Dictionary<WelcomePage, NavigationState> s_pageStates = new()
    {
        [WelcomePage.Start] = NavigationState.WelcomeStart,
        [WelcomePage.KeepProtected] = NavigationState.WelcomeKeepProtected,
        [WelcomePage.WelcomeToDraberia] = NavigationState.WelcomeToDraberia,
        [WelcomePage.TrialActivationResults] = NavigationState.WelcomeTrialActivationResults,
    };

    private readonly IEventAggregator _eventAggregator;
    private readonly ILogger _logger;
    private bool _isOpen;
    private WelcomePage _lastNavigatedPage;
    /// <summary>
    /// These parameters are kept with the recorded page so that opening the flow later passes them
    /// along unchanged.
    /// </summary>
    private NavigationParameters _lastNavigationParameters;

    public WelcomeNavigator(IRegionManager regionManager, IEventAggregator eventAggregator, ILoggerFactory loggerFactory) : base(regionManager, loggerFactory)
    {
        _eventAggregator = eventAggregator;
        _logger = loggerFactory.CreateLogger<WelcomeNavigator>();
        LoadWelcomeStateDescriptors();
    }

    /// <summary>Pages with no view of their own (email collection, sign-in, subscribe) are not shown.</summary>
    public void NavigateWelcomePage(WelcomePage welcomePage, NavigationParameters navigationParameters = null)
    {
        // An unknown page returns before recording, so the page remembered earlier stays in place.
        if (!s_pageStates.TryGetValue(welcomePage, out var navigationState))
        {
            _logger.LogWarning("No welcome page stands for {WelcomePage}.", welcomePage);
            return;
        }

        (_lastNavigatedPage, _lastNavigationParameters) = (welcomePage, navigationParameters);
        if (_isOpen)
        {
            // While the flow is closed the request is only remembered. For example, KeepProtected
            // asked for while closed is shown, with its parameters, when the flow opens.
            TransitionToState(navigationState, navigationParameters);
        }
    }

    public void WelcomeFlowOpened()
    {
        _isOpen = true;
        // The replay goes through NavigateWelcomePage. The recorded page is looked up again, and
        // _isOpen is now true, so the transition happens.
        NavigateWelcomePage(_lastNavigatedPage, _lastNavigationParameters);
    }

    public void WelcomeFlowClosed()
    {
        // This moves to Closed whether or not the flow was open. It then resets the record, so a
        // later open starts at Start unless another page is asked for first.
        TransitionToState(NavigationState.Closed);
        _isOpen = false;
        (_lastNavigatedPage, _lastNavigationParameters) = (WelcomePage.Start, null);
    }

    public void CloseWelcomeFlow()
    {
        // The flow is closed first, then Dashboard is published so that listeners can hand the
        // window back to the dashboard.
        WelcomeFlowClosed();
        _eventAggregator.GetEvent<CloseWelcomeRegionEvent>().Publish(CloseWelcomeNavigationType.Dashboard);
    }

    /// <summary>From Closed any page can open; every page can move to every other one.</summary>
    private void LoadWelcomeStateDescriptors()
    {
        // View names come from nameof, so renaming a view class keeps these names in step with it.
        var pages = new Dictionary<NavigationState, string>
        {
            [NavigationState.WelcomeStart] = nameof(WelcomeStartView),
            [NavigationState.WelcomeKeepProtected] = nameof(KeepProtectedView),
            [NavigationState.WelcomeToDraberia] = nameof(WelcomeToDraberiaView),
            [NavigationState.WelcomeTrialActivationResults] = nameof(WelcomeTrialActivationResultsView),
        };

        // Closed has an empty view name and may move to any page.
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.Closed,
            ValidStateTransitions = new List<NavigationState>(pages.Keys),
            ParentRegion = WelcomeFlowContentRegion,
            ViewName = string.Empty
        });
        foreach (var (state, viewName) in pages)
        {
            Descriptors.Add(new NavigationStateDescriptor
            {
                NavigationState = state,
                ValidStateTransitions = new List<NavigationState>([NavigationState.Closed, .. pages.Keys]),
                ParentRegion = WelcomeFlowContentRegion,
                ViewName = viewName
            });
        }
    }
}
