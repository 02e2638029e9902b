/*
 * Keeps Rules in step with the firewall service through two events: RuleChanged triggers
 * GetRulesAsync, and the rules it loads come back through RulesLoaded, which replaces the list on
 * the UI context. Create and edit publish DisplaySecondaryModalEvent for the edit-rule modal with
 * an action of create or edit, and edit also passes the RuleData being edited. Delete only asks
 * the service and leaves the list to the events.
 */
using System.Collections.ObjectModel;
using System.Threading;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using WindowsFirewallControl;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// The firewall's rules tab: the rules Windows holds, read again whenever one changes; a rule
    /// is created or edited in the customize-rule modal and deleted through the firewall service.
    /// </summary>
    public class WindowsFirewallControlRulesViewModel : BindableBase, INavigationAware
    {
        private readonly IWindowsFirewallControlService _windowsFirewallControlService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Null when the view model is built on a thread without a context; OnRulesLoaded then
        /// updates the list directly.
        /// </summary>
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;
        private DelegateCommand _createRuleCommand;
        private DelegateCommand<RuleData> _editRuleCommand;
        private DelegateCommand<RuleData> _deleteRuleCommand;

        public WindowsFirewallControlRulesViewModel(IWindowsFirewallControlService windowsFirewallControlService, IEventAggregator eventAggregator)
        {
            _windowsFirewallControlService = windowsFirewallControlService;
            _eventAggregator = eventAggregator;
        }

        public ObservableCollection<RuleData> Rules { get; } = [];

        public DelegateCommand CreateRuleCommand => _createRuleCommand ??= new DelegateCommand(() =>
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.WindowsFirewallControlEditRule,
                new NavigationParameters { { "action", "create" } }));

        public DelegateCommand<RuleData> EditRuleCommand => _editRuleCommand ??= new DelegateCommand<RuleData>(rule =>
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.WindowsFirewallControlEditRule,
                new NavigationParameters { { "action", "edit" }, { "rule", rule } }));

        public DelegateCommand<RuleData> DeleteRuleCommand => _deleteRuleCommand ??= new DelegateCommand<RuleData>(async rule =>
            await _windowsFirewallControlService.DeleteRuleAsync(rule.Rule));

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // RulesLoaded is subscribed before the first request, so the rules that request brings
            // back are not missed.
            _windowsFirewallControlService.RulesLoaded += OnRulesLoaded;
            _windowsFirewallControlService.RuleChanged += OnRuleChanged;
            // Calling the change handler directly starts the first load.
            OnRuleChanged();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _windowsFirewallControlService.RulesLoaded -= OnRulesLoaded;
            _windowsFirewallControlService.RuleChanged -= OnRuleChanged;
        }

        /// <summary>
        /// Nothing is done with the awaited call here; the rules arrive through RulesLoaded.
        /// </summary>
        private async void OnRuleChanged() => await _windowsFirewallControlService.GetRulesAsync();

        private void OnRulesLoaded(IReadOnlyList<Rule> rules)
        {
            void Show()
            {
                Rules.Clear();
                // Each Rule is wrapped in a new RuleData for display.
                Rules.AddRange(rules.Select(rule => new RuleData(rule)));
            }

            // Send blocks until Show has run on the UI context, so when a context was captured
            // Rules changes only there.
            if (_uiContext is null)
            {
                Show();
            }
            else
            {
                _uiContext.Send(_ => Show(), null);
            }
        }
    }
}
