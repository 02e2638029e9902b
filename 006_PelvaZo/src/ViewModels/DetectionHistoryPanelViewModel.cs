/*
 * Backs the detection history panel, keeping a selected tab index in step with a tamper-protection
 * service so that a locked quarantine, allow list or history tab is not shown. Navigation
 * parameters, the bound SelectedTabIndex property and the tab-check command all lead into
 * HandleTabNavigation, which asks the navigation service to move to the state for the chosen tab.
 * Lock checks run in the property getter, the setter and CheckTamperProtection, and a locked tab
 * falls back to the detection overview tab.
 */
namespace PelvaZo.ViewModels;

using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Navigation;
using PelvaZo.Services.Interfaces;
using PelvaZo.Extensions;
using static PelvaZo.Enums.Enums;

public class DetectionHistoryPanelViewModel : BindableBase, INavigationAware
{
    private readonly IEventAggregator _eventAggregator;
    private readonly INavigationService _navigationService;
    private readonly ITamperProtectionService _tamperProtectionService;
    private DelegateCommand<int?>? _checkTamperProtectionCommand;
    private DelegateCommand<string>? _closeCommand;
    /// <summary>
    /// Tab index to lock predicate, scanned by CheckTamperProtection to find a replacement tab; the
    /// overview entry always reports unlocked. These predicates pass false to the service, while
    /// the other lock checks pass true.
    /// </summary>
    private readonly Dictionary<int, Func<bool>> _tamperProtectionTabChecks;

    private int _selectedTabIndex = (int)DetectionHistoryTab.DetectionOverview;

    public DetectionHistoryPanelViewModel(
        IEventAggregator eventAggregator,
        INavigationService navigationService,
        ITamperProtectionService tamperProtectionService)
    {
        _eventAggregator = eventAggregator;
        _navigationService = navigationService;

        _tamperProtectionService = tamperProtectionService;

        _tamperProtectionTabChecks = new()
        {
            { (int)DetectionHistoryTab.QuarantinedItems, () => _tamperProtectionService.IsQuarantineLocked(false) },
            { (int)DetectionHistoryTab.AllowList, () => _tamperProtectionService.IsAllowListLocked(false) },
            { (int)DetectionHistoryTab.History, () => _tamperProtectionService.IsHistoryLocked(false) },
            { (int)DetectionHistoryTab.DetectionOverview, () => false },
        };
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // The field is written directly rather than through the setter, so the lock check and
        // navigation run once, in HandleTabNavigation below, with the incoming parameters.
        if (navigationContext.Parameters.TryGetValue<DetectionHistoryTab>("tab", out var tab))
        {
            _selectedTabIndex = (int)tab;
            RaisePropertyChanged(nameof(SelectedTabIndex));
        }

        // An allow-website item passed as "exclusion" opens the add-exception secondary modal with
        // that same item, whichever tab ends up selected.
        if (navigationContext.Parameters.TryGetValue<AllowWebsiteItem>("exclusion", out var allowWebsite))
        {
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.AddException, new NavigationParameters() { { "exclusion", allowWebsite } });
        }
        HandleTabNavigation(navigationContext.Parameters);
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        // Always accept as target so selecting Detection History from side menu shows latest detections
        return true;
    }


    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        // Triggered when DetectionHistoryPanel View is not displayed anymore (i.e. navigated away from the view)
        _navigationService.TransitionToState(NavigationState.WarningPanel);
    }

    public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);
    /// <summary>
    /// Commands are created on first access and then reused. A null tab index is checked as index
    /// 0.
    /// </summary>
    public DelegateCommand<int?> CheckTamperProtectionCommand => _checkTamperProtectionCommand ??= new DelegateCommand<int?>((int? tabIndex) => CheckTamperProtection(tabIndex ?? 0));

    public int SelectedTabIndex
    {
        get
        {
            // The getter has a side effect: if the stored tab is now locked, the field is reset to
            // the overview tab without raising a change notification.
            var currentTabSelection = (DetectionHistoryTab)_selectedTabIndex;
            if ((currentTabSelection == DetectionHistoryTab.QuarantinedItems && _tamperProtectionService.IsQuarantineLocked(true)) ||
                (currentTabSelection == DetectionHistoryTab.AllowList && _tamperProtectionService.IsAllowListLocked(true)) ||
                (currentTabSelection == DetectionHistoryTab.History && _tamperProtectionService.IsHistoryLocked(true)))
            {
                _selectedTabIndex = (int)DetectionHistoryTab.DetectionOverview;
            }
            return _selectedTabIndex;
        }

        set
        {
            var currentTabSelection = (DetectionHistoryTab)value;

            // A locked target is redirected rather than rejected; for example, setting
            // QuarantinedItems while the quarantine is locked stores the overview index.
            if ((currentTabSelection == DetectionHistoryTab.QuarantinedItems && _tamperProtectionService.IsQuarantineLocked(true)) ||
                (currentTabSelection == DetectionHistoryTab.AllowList && _tamperProtectionService.IsAllowListLocked(true)) ||
                (currentTabSelection == DetectionHistoryTab.History && _tamperProtectionService.IsHistoryLocked(true)))
            {
                currentTabSelection = DetectionHistoryTab.DetectionOverview;
            }

            // Any value outside the four tabs, such as an unmapped integer cast to the enum,
            // throws below instead of being stored.
            var isValidTab =
                (currentTabSelection == DetectionHistoryTab.DetectionOverview) ||
                (currentTabSelection == DetectionHistoryTab.QuarantinedItems) ||
                (currentTabSelection == DetectionHistoryTab.AllowList) ||
                (currentTabSelection == DetectionHistoryTab.History);

            if (isValidTab)
            {
                // HandleTabNavigation runs even when SetProperty finds the value unchanged, so
                // selecting the current tab again re-issues the transition.
                SetProperty(ref _selectedTabIndex, (int)currentTabSelection);
                HandleTabNavigation();
            }
            else
            {
                throw new ArgumentException("Invalid index", nameof(value));
            }
        }
    }

    private void HandleTabNavigation(NavigationParameters? navigationParameters = null)
    {
        // Check if the tab is locked and block navigation if needed
        if (!CheckTamperProtection(SelectedTabIndex))
        {
            // CheckTamperProtection may already have assigned a fallback through SelectedTabIndex;
            // this write then sets the overview before the switch.
            _selectedTabIndex = (int)DetectionHistoryTab.DetectionOverview;
        }

        switch ((DetectionHistoryTab)SelectedTabIndex)
        {
            case DetectionHistoryTab.QuarantinedItems:
                _navigationService.TransitionToState(NavigationState.DetectionHistoryQuarantineList, navigationParameters);
                break;
            case DetectionHistoryTab.AllowList:
                // The allow list receives only a HideHeader flag; any parameters passed in are not
                // forwarded to it.
                _navigationService.TransitionToState(NavigationState.AllowlistPanel, new NavigationParameters() { { "HideHeader", true } });
                break;
            case DetectionHistoryTab.History:
                _navigationService.TransitionToState(NavigationState.DetectionHistoryEventList, navigationParameters);
                break;
            default:
                _navigationService.TransitionToState(NavigationState.DetectionHistoryDetectionPanel, navigationParameters);
                break;
        }
    }

    private void OnCloseCommand(string automationId)
    {
        // The automation id argument is not used; closing only publishes the close event for the
        // primary modal.
        _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
    }

    /// <summary>
    /// Checks if the tab at the specified index is allowed.
    /// - If the tab is accessible, the method returns true.
    /// - If the tab is locked, the first unlocked tab is selected, or the modal is closed when every tab is locked.
    /// </summary>
    /// <param name="tabIndex">Index of the tab to check.</param>
    /// <returns>True if the tab is accessible; otherwise false.</returns>
    private bool CheckTamperProtection(int tabIndex)
    {
        // Locks are read with argument true, as in the SelectedTabIndex checks; any index without
        // a lock, including the overview, counts as open.
        var isTabLocked = tabIndex switch
        {
            (int)DetectionHistoryTab.QuarantinedItems => _tamperProtectionService.IsQuarantineLocked(true),
            (int)DetectionHistoryTab.AllowList => _tamperProtectionService.IsAllowListLocked(true),
            (int)DetectionHistoryTab.History => _tamperProtectionService.IsHistoryLocked(true),
            _ => false,
        };

        if (!isTabLocked)
        {
            return true;
        }

        // Takes the first entry in _tamperProtectionTabChecks whose predicate reports unlocked;
        // the loop stops after one match.
        tabIndex = -1;
        foreach (var tabCheck in _tamperProtectionTabChecks.Where(i => !i.Value()))
        {
            tabIndex = tabCheck.Key;
            break;
        }

        if (tabIndex == -1)
        {
            _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        }
        else
        {
            // Assigning through the property runs the setter, which checks the lock again and
            // calls HandleTabNavigation, so the fallback tab is navigated to before this method
            // returns false.
            SelectedTabIndex = tabIndex;
        }
        return false;
    }
}
