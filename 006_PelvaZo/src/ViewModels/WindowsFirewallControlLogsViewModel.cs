/*
 * Shows the Windows firewall log entries held by the service and lets the user reload them with
 * filters for entry count, direction and action. Loading runs in the service: Refresh calls
 * LoadLogsAsync with the current filters, the service raises LogsLoaded, and LoadLogs copies its
 * Logs into the bound collection on the synchronization context captured at construction.
 * LogsLoading is set when a load starts and cleared only by LoadLogs once the service reports the
 * logs loaded. Row commands take a RuleData item and either open the rule editor modal or show the
 * program's file location.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using WindowsFirewallControl;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class WindowsFirewallControlLogsViewModel : BindableBase, INavigationAware
    {
        private readonly IWindowsFirewallControlService _windowsFirewallControlService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IOSFacilities _osFacilities;
        private readonly IAmplitudeService _amplitudeService;
        private DelegateCommand<object> _createCustomRuleCommand;
        private DelegateCommand<object> _openFileLocationCommand;
        private DelegateCommand _refreshCommand;
        private bool _logsLoading;
        private readonly SynchronizationContext _uiContext;
        private ObservableCollection<RuleData> _logs;
        private ObservableCollection<int> _itemsCounts;
        private ObservableCollection<RuleDirection> _directions;
        private ObservableCollection<RuleAction> _actions;
        private int _itemsCount;
        private RuleDirection _direction;
        private RuleAction _action;
        

        public WindowsFirewallControlLogsViewModel(IWindowsFirewallControlService windowsFirewallControlService, IEventAggregator eventAggregator,
            IOSFacilities osFacilities, IAmplitudeService amplitudeService)
        {
            // Whatever context is current at construction is where LoadLogs later runs its
            // collection updates.
            _uiContext =  SynchronizationContext.Current;
            _windowsFirewallControlService = windowsFirewallControlService;
            _eventAggregator = eventAggregator;
            _osFacilities = osFacilities;
            _amplitudeService = amplitudeService;

            Logs = new ObservableCollection<RuleData>();
            // int.MaxValue stands for all entries, reported as "all" in the refresh analytics
            // event.
            ItemsCounts = new ObservableCollection<int> {20, 100, 500, int.MaxValue};
            Directions = new ObservableCollection<RuleDirection>
                {RuleDirection.Outbound, RuleDirection.Inbound, RuleDirection.IO};
            Actions = new ObservableCollection<RuleAction> {RuleAction.Block, RuleAction.Allow};
            // The filters start at the service's last request, so a page reached after that load
            // shows what it loaded and Refresh repeats it.
            ItemsCount = _windowsFirewallControlService.LogsCount;
            Direction = _windowsFirewallControlService.LogsDirection;
            Action = _windowsFirewallControlService.LogsAction;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Records a page view with the analytics service on every arrival.
            _amplitudeService.AddEvent("Show WFCLogs");

            _windowsFirewallControlService.LogsLoaded += LoadLogs;
            // Shows the loading state only while the service has not finished; in that case the
            // filters are re-read so they show the request still running.
            LogsLoading = !_windowsFirewallControlService.AreLogsLoaded;
            if (LogsLoading)
            {
                ItemsCount = _windowsFirewallControlService.LogsCount;
                Direction = _windowsFirewallControlService.LogsDirection;
                Action = _windowsFirewallControlService.LogsAction;
            }
            // Fills the list at once when the logs are already loaded; otherwise it does nothing
            // and the LogsLoaded handler fills it later.
            LoadLogs();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Detaches the handler added in OnNavigatedTo so a load finishing after leaving the
            // page does not update this view.
            _windowsFirewallControlService.LogsLoaded -= LoadLogs;
        }

        public bool LogsLoading
        {
            get => _logsLoading;
            set => SetProperty(ref _logsLoading, value);
        }

        public ObservableCollection<RuleData> Logs
        {
            get => _logs;
            set => SetProperty(ref _logs, value);
        }

        public ObservableCollection<int> ItemsCounts
        {
            get => _itemsCounts;
            set => SetProperty(ref _itemsCounts, value);
        }

        public ObservableCollection<RuleDirection> Directions
        {
            get => _directions;
            set => SetProperty(ref _directions, value);
        }

        public ObservableCollection<RuleAction> Actions
        {
            get => _actions;
            set => SetProperty(ref _actions, value);
        }

        public int ItemsCount
        {
            get => _itemsCount;
            set => SetProperty(ref _itemsCount, value);
        }

        public RuleDirection Direction
        {
            get => _direction;
            set => SetProperty(ref _direction, value);
        }

        public RuleAction Action
        {
            get => _action;
            set => SetProperty(ref _action, value);
        }

        public DelegateCommand<object> CreateCustomRuleCommand =>
            _createCustomRuleCommand ?? (_createCustomRuleCommand = new DelegateCommand<object>(OnCreateCustomRuleCommand));
        public DelegateCommand<object> OpenFileLocationCommand =>
            _openFileLocationCommand ?? (_openFileLocationCommand = new DelegateCommand<object>(OnOpenFileLocationCommand));
        public DelegateCommand RefreshCommand =>
            _refreshCommand ?? (_refreshCommand = new DelegateCommand(async () => await OnRefreshCommand()));

        private void LoadLogs()
        {
            // Send runs the update synchronously on the captured context, so the collection is
            // changed there whichever thread raises LogsLoaded, and the caller waits until it is
            // done.
            _uiContext.Send(_ =>
            {
                if (_windowsFirewallControlService.AreLogsLoaded)
                {
                    // The existing collection is cleared and refilled, not replaced, so bindings
                    // keep the same instance; each service rule is wrapped in a new RuleData.
                    Logs.Clear();
                    Logs.AddRange(_windowsFirewallControlService.Logs.Select(rule => new RuleData(rule)));
                    LogsLoading = false;
                }
            }, null);
        }

        private void OnCreateCustomRuleCommand(object item)
        {
            // The command parameter must be a RuleData; any other type makes the cast throw.
            var rule = (RuleData) item;
            var displayCreateCustomRuleEvent =
                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>();
            // The editor modal receives the rule and the "createcustom" action as navigation
            // parameters.
            displayCreateCustomRuleEvent.Publish(SecondaryModalType.WindowsFirewallControlEditRule, new NavigationParameters
            {
                {"action", "createcustom"},
                {"rule", rule}
            });
        }

        private void OnOpenFileLocationCommand(object item)
        {
            var rule = (RuleData) item;
            // Opens the location of the rule's Program path through the OS helper.
            _osFacilities.OpenFileLocation(rule.Program);
        }

        private async Task OnRefreshCommand()
        {
            // Cleared again by LoadLogs when the service reports the logs loaded, not by this
            // method.
            LogsLoading = true;
            var success =
                await _windowsFirewallControlService.LoadLogsAsync(ItemsCount, Direction, Action);
            // Only a successful load is reported; the filters map to labels, for example
            // ItemsCount 500, Direction IO and Action Allow give "500", "both" and "allow".
            if (success)
            {
                _amplitudeService.AddEvent("Update WFCLogs", new AmplitudeEventProperties()
                {
                    ItemsFilter = ItemsCount == int.MaxValue ? "all" : ItemsCount.ToString(),
                    DirectionFilter =
                        Direction == RuleDirection.Outbound ? "outbound" :
                        Direction == RuleDirection.Inbound ? "inbound" : "both",
                    ActionFilter = Action == RuleAction.Block ? "block" : "allow",
                });
            }
        }
    }
}
