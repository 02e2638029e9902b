/*
 * Builds one connection rule from the chosen rule type and the trimmed target, and registers it
 * with the VPN service. It then appends the rule to whichever of the two rule collections from
 * navigation matches the action this screen was opened for, and closes the secondary modal. The
 * action and both collections arrive only in OnNavigatedTo, so navigation has to happen before Add
 * runs. Add stays disabled until the target holds at least one non-whitespace character.
 */
using System.Collections.ObjectModel;
using Draberia.Protection.Interop;
using PelvaZo.Events;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// Adds one VPN connection rule for the tab the rules screen opened it from: the rule goes to the
/// VPN service and to that tab's list.
/// </summary>
public class AddVPNConnectionRuleViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IVPNService _vpnService;
    private DelegateCommand _addCommand;
    private DelegateCommand _closeCommand;
    private _VPNConnectionRuleAction _ruleAction;
    private ObservableCollection<ConnectionRule> _requireRules;
    private ObservableCollection<ConnectionRule> _bypassRules;
    private string _target = string.Empty;
    /// <summary>
    /// File path is the starting selection and also the first entry of RuleTypes.
    /// </summary>
    private _VPNConnectionRuleType _ruleType = _VPNConnectionRuleType.VPNConnectionRuleTypeFilePath;

    public AddVPNConnectionRuleViewModel(IEventAggregator eventAggregator, IVPNService vpnService)
    {
        _eventAggregator = eventAggregator;
        _vpnService = vpnService;
    }

    public _VPNConnectionRuleType[] RuleTypes { get; } =
    [
        _VPNConnectionRuleType.VPNConnectionRuleTypeFilePath,
        _VPNConnectionRuleType.VPNConnectionRuleIpAddress,
        _VPNConnectionRuleType.VPNConnectionRuleTypePortNumber
    ];

    public _VPNConnectionRuleType RuleType
    {
        get => _ruleType;
        set => SetProperty(ref _ruleType, value);
    }

    public string Target
    {
        get => _target;
        set
        {
            SetProperty(ref _target, value ?? string.Empty);
            AddCommand.RaiseCanExecuteChanged();
        }
    }

    public DelegateCommand AddCommand => _addCommand ??= new DelegateCommand(ExecuteAddCommand, () => Target.Trim().Length > 0);

    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(() => _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish());

    public bool KeepAlive => false;

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _ruleAction = navigationContext.Parameters.GetValue<_VPNConnectionRuleAction>("ruleAction");
        _requireRules = navigationContext.Parameters.GetValue<ObservableCollection<ConnectionRule>>("requireRules");
        _bypassRules = navigationContext.Parameters.GetValue<ObservableCollection<ConnectionRule>>("bypassRules");
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    private void ExecuteAddCommand()
    {
        var rule = new ConnectionRule { RuleAction = _ruleAction, RuleType = RuleType, Target = Target.Trim() };
        // The service is told first. The rule then goes to the require list only when its action
        // is RequireVPN, and to the bypass list for any other action; the ?. skips the list add
        // when that collection was not passed.
        _vpnService.AddConnectionRule(rule);
        (rule.RuleAction == _VPNConnectionRuleAction.VPNCoRuleActionRequireVPN ? _requireRules : _bypassRules)?.Add(rule);
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }
}
