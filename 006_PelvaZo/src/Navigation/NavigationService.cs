/*
 * Registers the navigation graph for six Prism content regions by filling the Descriptors
 * collection inherited from BaseNavigationService. Each NavigationStateDescriptor pairs a
 * NavigationState with the view name to place in its ParentRegion and the list of states given as
 * valid next steps from it. Each group opens with a root state whose ViewName is empty and whose
 * list reaches every page of that group; the other entries are the pages themselves. Transitions
 * are listed per source state, so a new page needs its own entry plus a mention in the list of
 * each state that should reach it.
 */
using PelvaZo.Core.Enums;
using Microsoft.Extensions.Logging;
using PelvaZo.Views;
using PelvaZo.Views.DetectionHistory;
using Prism.Regions;

namespace PelvaZo.Navigation;

/// <summary>
/// Holds only descriptor data; the transition logic and the Descriptors collection belong to
/// BaseNavigationService.
/// </summary>
public class NavigationService : BaseNavigationService, INavigationService
{
	/// <summary>
	/// The base constructor runs first, so the inherited collection exists before these loaders add
	/// to it, and the whole graph is in place before any caller can ask for a transition. The
	/// loaders write to separate regions, so their relative order changes only the order of entries
	/// in the collection.
	/// </summary>
	public NavigationService(IRegionManager regionManger, ILoggerFactory loggerFactory) : base(regionManger, loggerFactory)
	{
		LoadScannerStateDescriptors();
		LoadDetectionHistoryStateDescriptors();
		LoadSecurityAdvisorStateDescriptors();
		LoadNotificationCenterStateDescriptors();
		LoadWindowsFirewallControlStateDescriptors();
		LoadWindowsFirewallControlCustomizeRuleStateDescriptors();
	}

	/// <summary>
	/// The scanner graph is not a full mesh. ScanSelect cannot go straight to ScanResults or
	/// ScanThreats, ScanProgress cannot go back to ScanSelect, ScanResults cannot reach
	/// ScanThreats, and ScanThreats cannot reach ScanSelect or ScanProgress. MainScanner,
	/// ScanScheduler and ScanReports can reach every other scanner state.
	/// </summary>
	private void LoadScannerStateDescriptors()
	{
		// Here we define the graph of scanner view navigation.
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.MainScanner,
							ValidStateTransitions = new List<NavigationState> { NavigationState.ScanSelect, NavigationState.ScanProgress, NavigationState.ScanResults, NavigationState.ScanThreats, NavigationState.ScanScheduler, NavigationState.ScanReports },
							ParentRegion = "ScannerContentRegion",
							ViewName = string.Empty
						});

		// From selection the flow goes forward to ScanProgress; results and threats are reached
		// only after progress.
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.ScanSelect,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainScanner, NavigationState.ScanProgress, NavigationState.ScanScheduler, NavigationState.ScanReports },
							ParentRegion = "ScannerContentRegion",
							ViewName = nameof(ScanSelectView)
						});

		// Progress cannot return to ScanSelect; reaching selection again goes through MainScanner,
		// ScanResults, ScanScheduler or ScanReports.
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.ScanProgress,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainScanner, NavigationState.ScanResults, NavigationState.ScanThreats, NavigationState.ScanScheduler, NavigationState.ScanReports },
							ParentRegion = "ScannerContentRegion",
							ViewName = nameof(ScanProgressView)
						});

		// ScanResults may return to ScanSelect to start over but has no direct step to
		// ScanThreats.
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.ScanResults,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainScanner, NavigationState.ScanProgress, NavigationState.ScanSelect, NavigationState.ScanScheduler, NavigationState.ScanReports },
							ParentRegion = "ScannerContentRegion",
							ViewName = nameof(ScanResultsView)
						});

		// ScanThreats can step back to ScanResults but not to selection or progress.
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.ScanThreats,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainScanner, NavigationState.ScanResults, NavigationState.ScanScheduler, NavigationState.ScanReports },
							ParentRegion = "ScannerContentRegion",
							ViewName = nameof(ScanThreatsView)
						});

		// Scheduler and reports act as side pages that can jump to any scanner state.
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.ScanScheduler,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainScanner, NavigationState.ScanSelect, NavigationState.ScanProgress, NavigationState.ScanResults, NavigationState.ScanThreats, NavigationState.ScanReports },
							ParentRegion = "ScannerContentRegion",
							ViewName = nameof(ScanSchedulerView)
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.ScanReports,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainScanner, NavigationState.ScanSelect, NavigationState.ScanProgress, NavigationState.ScanResults, NavigationState.ScanThreats, NavigationState.ScanScheduler },
							ParentRegion = "ScannerContentRegion",
							ViewName = nameof(ScanReportsView)
						});
	}

	/// <summary>
	/// Detection history is a full mesh: each of the five states lists the other four, so any tab
	/// can switch to any other, including back to the empty root.
	/// </summary>
	private void LoadDetectionHistoryStateDescriptors()
	{
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.MainDetectionHistory,
							ValidStateTransitions = new List<NavigationState> { NavigationState.QuarantineItemsList, NavigationState.AllowListItems, NavigationState.DetectionHistory, NavigationState.DetectionHistoryOverview },
							ParentRegion = "DetectionHistoryContentRegion",
							ViewName = string.Empty
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.QuarantineItemsList,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainDetectionHistory, NavigationState.AllowListItems, NavigationState.DetectionHistory, NavigationState.DetectionHistoryOverview },
							ParentRegion = "DetectionHistoryContentRegion",
							ViewName = nameof(QuarantinedItemsView)
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.AllowListItems,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainDetectionHistory, NavigationState.QuarantineItemsList, NavigationState.DetectionHistory, NavigationState.DetectionHistoryOverview },
							ParentRegion = "DetectionHistoryContentRegion",
							ViewName = nameof(AllowListView)
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.DetectionHistory,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainDetectionHistory, NavigationState.QuarantineItemsList, NavigationState.AllowListItems, NavigationState.DetectionHistoryOverview },
							ParentRegion = "DetectionHistoryContentRegion",
							ViewName = nameof(DetectionHistoryView)
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.DetectionHistoryOverview,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainDetectionHistory, NavigationState.QuarantineItemsList, NavigationState.AllowListItems, NavigationState.DetectionHistory },
							ParentRegion = "DetectionHistoryContentRegion",
							ViewName = nameof(DetectionOverviewView)
						});
	}

	/// <summary>
	/// Only one real page exists here, so the root and TrustedAdvisorThisPc simply point at each
	/// other.
	/// </summary>
	private void LoadSecurityAdvisorStateDescriptors()
	{
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.TrustedAdvisor,
							ValidStateTransitions = new List<NavigationState> { NavigationState.TrustedAdvisorThisPc },
							ParentRegion = "SecurityAdvisorTabContentRegion",
							ViewName = string.Empty
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.TrustedAdvisorThisPc,
							ValidStateTransitions = new List<NavigationState> { NavigationState.TrustedAdvisor },
							ParentRegion = "SecurityAdvisorTabContentRegion",
							ViewName = nameof(TrustedAdvisorThisPcView)
						});
	}

	/// <summary>
	/// The three notification states form a full mesh, letting the notification list and the
	/// what's-new history swap freely.
	/// </summary>
	private void LoadNotificationCenterStateDescriptors()
	{
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.MainNotificationCenter, // this is initial view. doesn't actually show
							ValidStateTransitions = new List<NavigationState> { NavigationState.NotificationCenter, NavigationState.WhatsNewHistory },
							ParentRegion = "NotificationCenterRegion",
							ViewName = string.Empty
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.NotificationCenter,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainNotificationCenter, NavigationState.WhatsNewHistory },
							ParentRegion = "NotificationCenterRegion",
							ViewName = nameof(NotificationsView)
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.WhatsNewHistory,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainNotificationCenter, NavigationState.NotificationCenter },
							ParentRegion = "NotificationCenterRegion",
							ViewName = nameof(WhatsNewHistoryView)
						});
	}

	/// <summary>
	/// The four firewall states form a full mesh. Unlike most groups, the view names are string
	/// literals rather than nameof expressions, so the compiler does not tie them to a view type
	/// and renaming a view will not update them.
	/// </summary>
	private void LoadWindowsFirewallControlStateDescriptors()
	{
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.MainWindowsFirewallControl,
							ValidStateTransitions = new List<NavigationState> { NavigationState.WindowsFirewallControlOverview, NavigationState.WindowsFirewallControlLogs, NavigationState.WindowsFirewallControlRules },
							ParentRegion = "WindowsFirewallControlContentRegion",
							ViewName = string.Empty
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.WindowsFirewallControlOverview,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainWindowsFirewallControl, NavigationState.WindowsFirewallControlLogs, NavigationState.WindowsFirewallControlRules },
							ParentRegion = "WindowsFirewallControlContentRegion",
							ViewName = "WindowsFirewallControlOverviewView"
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.WindowsFirewallControlLogs,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainWindowsFirewallControl, NavigationState.WindowsFirewallControlOverview, NavigationState.WindowsFirewallControlRules },
							ParentRegion = "WindowsFirewallControlContentRegion",
							ViewName = "WindowsFirewallControlLogsView"
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.WindowsFirewallControlRules,
							ValidStateTransitions = new List<NavigationState> { NavigationState.MainWindowsFirewallControl, NavigationState.WindowsFirewallControlOverview, NavigationState.WindowsFirewallControlLogs },
							ParentRegion = "WindowsFirewallControlContentRegion",
							ViewName = "WindowsFirewallControlRulesView"
						});
	}

	/// <summary>
	/// Differs from the other groups in that each rule page lists itself among its valid
	/// transitions, so a navigation from the standard rule page to the standard rule page again, or
	/// advanced to advanced, appears in the list.
	/// </summary>
	private void LoadWindowsFirewallControlCustomizeRuleStateDescriptors()
	{
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.CustomizeRule,
							ValidStateTransitions = new List<NavigationState> { NavigationState.WindowsFirewallControlCustomizeStandardRule, NavigationState.WindowsFirewallControlCustomizeAdvancedRule },
							ParentRegion = "WindowsFirewallControlCustomizeRuleRegion",
							ViewName = string.Empty
						});

		// Can switch directly to the advanced rule page and back, besides the self-entry.
		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.WindowsFirewallControlCustomizeStandardRule,
							ValidStateTransitions = new List<NavigationState> { NavigationState.CustomizeRule, NavigationState.WindowsFirewallControlCustomizeStandardRule, NavigationState.WindowsFirewallControlCustomizeAdvancedRule },
							ParentRegion = "WindowsFirewallControlCustomizeRuleRegion",
							ViewName = nameof(CustomizeStandardRuleView)
						});

		Descriptors.Add(new NavigationStateDescriptor
						{
							NavigationState = NavigationState.WindowsFirewallControlCustomizeAdvancedRule,
							ValidStateTransitions = new List<NavigationState> { NavigationState.CustomizeRule, NavigationState.WindowsFirewallControlCustomizeStandardRule, NavigationState.WindowsFirewallControlCustomizeAdvancedRule },
							ParentRegion = "WindowsFirewallControlCustomizeRuleRegion",
							ViewName = nameof(CustomizeAdvancedRuleView)
						});
	}
}
