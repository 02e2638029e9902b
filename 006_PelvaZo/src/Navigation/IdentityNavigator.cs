/*
 * Drives the identity pages in IdentityRegion through the base state machine and remembers the
 * last page asked for, even while the window is closed. HandleIdentityNavigation uses that memory
 * to choose between the remembered page and a caller's preferred page. From Closed any page state
 * can be entered, so a reopened window can resume on the remembered page; the page states
 * themselves allow only a few moves each.
 */
using System.Collections.Generic;
using PelvaZo.Core.Enums;
using Microsoft.Extensions.Logging;
using Prism.Regions;

namespace PelvaZo.Navigation;

public class IdentityNavigator : BaseNavigationService, IIdentityNavigator
{
    private bool _isOpen;
    /// <summary>
    /// Holds the page as passed in, before mapping, so an unmapped value such as None is stored as
    /// is.
    /// </summary>
    private IdentityPage _lastNavigatedPage;

    public IdentityNavigator(IRegionManager regionManager, ILoggerFactory loggerFactory) : base(regionManager, loggerFactory)
    {
        LoadIdentityStateDescriptors();
    }

    public void IdentityOpened()
    {
        _isOpen = true;
    }

    public void IdentityClosed()
    {
        // Runs the Closed transition while the flag is still set; after it, page requests only
        // update _lastNavigatedPage.
        TransitionToState(NavigationState.Closed);
        _isOpen = false;
    }

    public void HandleIdentityNavigation(IdentityPage preferredPage = IdentityPage.Home)
    {
        // Home means no other page is remembered, so the caller's preferred page wins; otherwise,
        // or with None (no preferred page), the remembered page is restored and preferredPage is ignored.
        if (preferredPage != IdentityPage.None && ShouldNavigateToPreferredPage())
        {
            NavigateIdentityPage(preferredPage);
            return;
        }

        NavigateIdentityPage(_lastNavigatedPage);
    }

    private bool ShouldNavigateToPreferredPage()
    {
        return _lastNavigatedPage == IdentityPage.Home;
    }

    public void NavigateIdentityPage(IdentityPage identityPage, NavigationParameters navigationParameters = null)
    {
        // Set before the open check, so a request made while closed is replayed by a later
        // HandleIdentityNavigation.
        _lastNavigatedPage = identityPage;
        if (!_isOpen)
        {
            return;
        }

        // Home and any page not listed map to IdentityDetails.
        var navigationState = identityPage switch
        {
            IdentityPage.Home => NavigationState.IdentityDetails,
            IdentityPage.EmailEntry => NavigationState.IdentityEmailEntry,
            IdentityPage.ScanInProgress => NavigationState.IdentityScanInProgress,
            IdentityPage.ScanError => NavigationState.IdentityScanError,
            IdentityPage.ScanResults => NavigationState.IdentityScanResults,
            _ => NavigationState.IdentityDetails
        };

        TransitionToState(navigationState, navigationParameters);
    }

    private void LoadIdentityStateDescriptors()
    {
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.Closed,
            ValidStateTransitions = new List<NavigationState> { NavigationState.IdentityDetails, NavigationState.IdentityEmailEntry, NavigationState.IdentityScanInProgress, NavigationState.IdentityScanError, NavigationState.IdentityScanResults },
            ParentRegion = "IdentityRegion",
            ViewName = string.Empty
        });
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.IdentityDetails,
            ValidStateTransitions = new List<NavigationState> { NavigationState.Closed, NavigationState.IdentityDetails, NavigationState.IdentityScanInProgress },
            ParentRegion = "IdentityRegion",
            ViewName = nameof(Views.IdentityDetailsView)
        });
        // EmailEntry can be entered only from Closed, ScanError or ScanResults; IdentityDetails
        // cannot move to it.
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.IdentityEmailEntry,
            ValidStateTransitions = new List<NavigationState> { NavigationState.Closed, NavigationState.IdentityDetails, NavigationState.IdentityScanInProgress },
            ParentRegion = "IdentityRegion",
            ViewName = nameof(Views.IdentityEmailEntryView)
        });
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.IdentityScanInProgress,
            ValidStateTransitions = new List<NavigationState> { NavigationState.Closed, NavigationState.IdentityScanError, NavigationState.IdentityScanResults },
            ParentRegion = "IdentityRegion",
            ViewName = nameof(Views.IdentityScanInProgressView)
        });
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.IdentityScanError,
            ValidStateTransitions = new List<NavigationState> { NavigationState.Closed, NavigationState.IdentityEmailEntry, NavigationState.IdentityDetails },
            ParentRegion = "IdentityRegion",
            ViewName = nameof(Views.IdentityScanErrorView)
        });
        Descriptors.Add(new NavigationStateDescriptor
        {
            NavigationState = NavigationState.IdentityScanResults,
            ValidStateTransitions = new List<NavigationState> { NavigationState.Closed, NavigationState.IdentityEmailEntry, NavigationState.IdentityDetails },
            ParentRegion = "IdentityRegion",
            ViewName = nameof(Views.IdentityScanResultsView)
        });
    }
}
