/*
 * Drives region navigation as a table-driven state machine. Subclasses fill Descriptors with one
 * entry per state, and TransitionToState looks up the target entry, checks it against the region's
 * current entry and, if allowed, asks the Prism region manager to show its view. _activeRegions is
 * the only record of where each region stands. Moving to Closed skips the check and clears every
 * region whose current state is not Closed, so the next request for that region starts again from
 * its Closed entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Prism.Common;
using PelvaZo.Core.Enums;
using Microsoft.Extensions.Logging;
using Prism.Regions;

namespace PelvaZo.Navigation;

public class BaseNavigationService(IRegionManager regionManger, ILoggerFactory loggerFactory) : IBaseNavigationService
{
    private readonly IRegionManager _regionManager = regionManger;
    private readonly ILogger _logger = loggerFactory.CreateLogger<BaseNavigationService>();
    /// <summary>
    /// Filled by subclass constructors; lookups take the first entry with a given state, so each
    /// state should appear once per instance.
    /// </summary>
    public List<NavigationStateDescriptor> Descriptors = new();

    /// <summary>
    /// Captured on the thread that builds the service; Send in TransitionToState blocks the caller
    /// until the work has run on this context.
    /// </summary>
    private readonly SynchronizationContext? _uiContext = SynchronizationContext.Current;
    /// <summary>
    /// Maps a region name to its current descriptor; a missing key means the region is treated as
    /// being in its Closed state.
    /// </summary>
    private readonly Dictionary<string, NavigationStateDescriptor?> _activeRegions = new();

    public class NavigationStateDescriptor
    {
        public NavigationState NavigationState { get; set; }
        public List<NavigationState> ValidStateTransitions { get; set; }
        public string ParentRegion { get; set; }
        public string ViewName { get; set; }
    }

    public void TransitionToState(NavigationState newState, NavigationParameters? navigationParameters = null)
    {
        _uiContext.Send(x =>
        {
            if (newState == NavigationState.Closed)
            {
                // SPECIAL CASE:
                // Leaving a window does not require user consent, so close it immediately.
                EnteringClosedState();
                return;
            }

            var newDescriptor = Descriptors.FirstOrDefault(x => x.NavigationState == newState);
            if (newDescriptor == null)
            {
                _logger.Warning($"NavigationStateDescriptor entry not found for :{newState}: state.");
                return;
            }

            // Example: the first request for FreeWizardBegin finds no entry for FreeWizardRegion,
            // so the region's Closed descriptor is used and stored; its list contains
            // FreeWizardBegin, so navigation goes ahead.
            var currentDescriptor = GetCurrentStateDescriptor(newDescriptor);
            if (currentDescriptor.ValidStateTransitions.Contains(newState))
            {
                OnExit(currentDescriptor);
                currentDescriptor = newDescriptor;
                // OnEntry stores newDescriptor as the region's current state, so the next request
                // is checked against this state's transitions.
                OnEntry(currentDescriptor, navigationParameters);
                _logger.Info($"Navigated :{newDescriptor.ParentRegion}: to :{newState}: state.");
            }
            else
            {
                _logger.Info($"Invalid navigation from :{currentDescriptor.NavigationState}: to :{newState}: for :{newDescriptor.ParentRegion}:.");
            }
        }, null);
    }

    /// <summary>
    /// Returns the region's stored descriptor or, when none is stored, the region's Closed
    /// descriptor, which is then stored as the current state.
    /// </summary>
    private NavigationStateDescriptor GetCurrentStateDescriptor(NavigationStateDescriptor newDescriptor)
    {
        var resolvedDescriptor = Descriptors.FirstOrDefault(x => x.NavigationState == NavigationState.Closed && x.ParentRegion == newDescriptor.ParentRegion);
        // ReSharper disable once AssignNullToNotNullAttribute
        if (_activeRegions.TryGetValue(newDescriptor.ParentRegion, out var resolvedDescriptorIsActive))
        {
            resolvedDescriptor = resolvedDescriptorIsActive;
        }
        else
        {
            // ReSharper disable once PossibleNullReferenceException
            _activeRegions[resolvedDescriptor.ParentRegion] = resolvedDescriptor;
        }

        return resolvedDescriptor;
    }

    private void OnEntry(NavigationStateDescriptor descriptor, NavigationParameters navigationParameters)
    {
        PerformNavigation(descriptor, navigationParameters);
    }

    private void OnExit(NavigationStateDescriptor descriptor)
    {
    }

    private void PerformNavigation(NavigationStateDescriptor descriptor, NavigationParameters navigationParameters)
    {
        _regionManager.RequestNavigate(descriptor.ParentRegion, descriptor.ViewName, navigationParameters);
        _activeRegions[descriptor.ParentRegion] = descriptor;
    }

    private void EnteringClosedState()
    {
        // Only regions that have a Closed descriptor are visited; a region still at its stored
        // Closed entry is left alone.
        foreach (var closedDescriptor in Descriptors.Where(x => x.NavigationState == NavigationState.Closed))
        {
            if (_activeRegions.ContainsKey(closedDescriptor.ParentRegion))
            {
                // Child regions perform a SendClosing() action on exit.
                // We want to close them immediately.
                // E.g inside scan wizards close to "viewing results" state.
                if (_activeRegions[closedDescriptor.ParentRegion].NavigationState != NavigationState.Closed)
                {
                    ClearChildRegion(closedDescriptor.ParentRegion);
                }
            }
        }
    }

    private void ClearChildRegion(string regionName)
    {
        // Removing the key, rather than storing the Closed descriptor, makes
        // GetCurrentStateDescriptor start from Closed again on the next request.
        if (_activeRegions.Remove(regionName))
        {
            _logger.Info($"Removed active region :{regionName}:");
        }

        if (_regionManager.Regions.ContainsRegionWithName(regionName))
        {
            var child = _regionManager.Regions[regionName];
            // ToList takes a snapshot because Remove changes ActiveViews during the loop.
            foreach (var activeView in child.ActiveViews.ToList())
            {
                // Explicitly close any views.
                // This is currently used for closing web browser instances to prevent SharedBrowser usage on the next view.
                // Calling OnNavigatedFrom lets the view model release resources before the
                // view is removed, because a plain Remove does not notify it.
                MvvmHelpers.ViewAndViewModelAction<INavigationAware>(activeView, viewModel => viewModel.OnNavigatedFrom(null));
                child.Remove(activeView);
            }
        }
    }

}
