/*
 * Drives page changes inside the region named OmniscanContentRegion through BaseNavigationService,
 * using a one-way graph of NavigationState descriptors. Callers must call Opened before
 * NavigatePage has any effect; Closed moves back to the MainOmniscan root and clears the flag.
 * NavigatePage maps the public OmniscanPage enum onto internal NavigationState values, so callers
 * never name the states directly.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Views;
using Microsoft.Extensions.Logging;
using Prism.Regions;
using static PelvaZo.Enums.OmniscanPage;

namespace PelvaZo.Navigation;

public class OmniscanNavigator : BaseNavigationService, IOmniscanNavigator
{
	/// <summary>
	/// Set by Opened and cleared by Closed; only NavigatePage reads it, so direct TransitionToState
	/// calls ignore it.
	/// </summary>
	private bool _isOpen;

	public OmniscanNavigator(
		IRegionManager regionManager,
		ILoggerFactory loggerFactory
	) : base(regionManager, loggerFactory)
	{
		LoadOmniscanStateDescriptors();
	}

	public void Opened()
	{
		_isOpen = true;
	}

	public void Closed()
	{
		// do the transition just so we have the teardown
		TransitionToState(NavigationState.MainOmniscan, null);
		// Cleared after the transition; Closed calls TransitionToState directly, so the flag does
		// not block its own teardown step.
		_isOpen = false;
	}

	public void NavigatePage(OmniscanPage page, NavigationParameters? navigationParameters = null)
	{
		// Requests made before Opened or after Closed are dropped silently, with no transition and
		// no log.
		if (!_isOpen)
		{
			// The navigator uses the Prism navigation service, but means for visible regions only (hosting some page).
			// currently, only shows a visible page when the Omniscan main program is opened.
			return;
		}

		// Page names differ from state names in two cases: DFPScanResults maps to
		// OmniscanIdentityScanResults and Upsell to OmniscanBuyNow. Any value not listed falls
		// back to the MainOmniscan root.
		var navigationState = page switch
		{
			Start => NavigationState.OmniscanStart,
			ScanProgress => NavigationState.OmniscanScanProgress,
			ThreatScanResults => NavigationState.OmniscanThreatScanResults,
			DFPScanResults => NavigationState.OmniscanIdentityScanResults,
			AdvisorScanResults => NavigationState.OmniscanAdvisorScanResults,
			Upsell => NavigationState.OmniscanBuyNow,
			_ => NavigationState.MainOmniscan
		};

		TransitionToState(navigationState, navigationParameters);
	}

	/// <summary>
	/// The flow only moves forward: start, then progress, then threat, identity and advisor results
	/// in that order (later ones may be skipped), then BuyNow. Each page lists MainOmniscan, which
	/// is why Closed can reset from any page.
	/// </summary>
	private void LoadOmniscanStateDescriptors()
	{
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.MainOmniscan,
							ValidStateTransitions = new List<NavigationState> { NavigationState.OmniscanStart, NavigationState.OmniscanScanProgress, NavigationState.OmniscanThreatScanResults, NavigationState.OmniscanIdentityScanResults, NavigationState.OmniscanAdvisorScanResults, NavigationState.OmniscanBuyNow },
							ParentRegion = "OmniscanContentRegion",
							ViewName = string.Empty
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.OmniscanStart,
							ValidStateTransitions = new List<NavigationState> { NavigationState.OmniscanScanProgress, NavigationState.MainOmniscan },
							ParentRegion = "OmniscanContentRegion",
							ViewName = nameof(OmniscanStartView)
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.OmniscanScanProgress,
							ValidStateTransitions = new List<NavigationState> { NavigationState.OmniscanThreatScanResults, NavigationState.OmniscanIdentityScanResults, NavigationState.OmniscanAdvisorScanResults, NavigationState.MainOmniscan },
							ParentRegion = "OmniscanContentRegion",
							ViewName = nameof(OmniscanScanProgressView)
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.OmniscanThreatScanResults,
							ValidStateTransitions = new List<NavigationState> { NavigationState.OmniscanIdentityScanResults, NavigationState.OmniscanAdvisorScanResults, NavigationState.MainOmniscan },
							ParentRegion = "OmniscanContentRegion",
							ViewName = nameof(OmniscanThreatScanResultsView)
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.OmniscanIdentityScanResults,
							ValidStateTransitions = new List<NavigationState> { NavigationState.OmniscanAdvisorScanResults, NavigationState.MainOmniscan },
							ParentRegion = "OmniscanContentRegion",
							ViewName = nameof(OmniscanIdentityScanResultsView)
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.OmniscanAdvisorScanResults,
							ValidStateTransitions = new List<NavigationState> { NavigationState.OmniscanBuyNow, NavigationState.MainOmniscan },
							ParentRegion = "OmniscanContentRegion",
							ViewName = nameof(OmniscanAdvisorResultsView)
						});

		// BuyNow is the end of the flow; its only exit is the root.
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.OmniscanBuyNow,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainOmniscan },
							ParentRegion = "OmniscanContentRegion",
							ViewName = nameof(OmniscanBuyNowView)
						});
	}
}
