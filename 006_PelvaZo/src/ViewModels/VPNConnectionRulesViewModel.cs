/*
 * Shows VPN connection rules on two tabs, one for rules that require the VPN and one for rules
 * that bypass it, and lets the user add or delete rules. The constructor splits the service's
 * rules into RequireRules and BypassRules once. Each navigation then sets the selected tab and
 * whether bypass is offered. Adding publishes an event that opens the add-rule modal with both
 * collections. Deleting asks for confirmation, then removes the rule from the service and from the
 * selected tab's collection.
 */
using System.Collections.ObjectModel;
using System.Linq;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Draberia.Protection.Interop;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

public class VPNConnectionRulesViewModel : BindableBase, INavigationAware
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IVPNService _vpnService;
    private readonly IDialogService _dialogService;
    private readonly ICustomizationService _customizationService;
    private DelegateCommand _closeConnectionRulesCommand;
    private DelegateCommand<ConnectionRule> _deleteCommand;
    private DelegateCommand _addRuleCommand;
    private int _selectedTabIndex;
    private bool _isBypassAvailable;
    private bool _enableBypassTab;

    public VPNConnectionRulesViewModel(IEventAggregator eventAggregator, IVPNService vpnService, IDialogService dialogService,
        ICustomizationService customizationService)
    {
        _eventAggregator = eventAggregator;
        _vpnService = vpnService;
        _dialogService = dialogService;
        _customizationService = customizationService;

        // The lists are filled only when the view model is created, not on each navigation. A rule
        // whose action is neither require nor bypass goes into neither list.
        RequireRules = new ObservableCollection<ConnectionRule>(_vpnService.ConnectionRules.Where(x => x.RuleAction == _VPNConnectionRuleAction.VPNCoRuleActionRequireVPN).ToList());
        BypassRules = new ObservableCollection<ConnectionRule>(_vpnService.ConnectionRules.Where(x => x.RuleAction == _VPNConnectionRuleAction.VPNCoRuleActionBypassVPN).ToList());
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // Bypass counts as available only with the kernel driver type. The bypass tab is enabled
        // unless the VPN customizations include HideVpnBypass.
        IsBypassAvailable = _vpnService.VPNDriverType == _VPNDriverType.VPNCoDriverTypeKernel;
        EnableBypassTab = !_customizationService.GetCustomizations(CustomizableModule.Vpn).Contains(CustomizationType.HideVpnBypass);

        // The caller picks the opening tab through this navigation parameter.
        // ExecuteAddRuleCommand and ExecuteDeleteRuleCommand treat 0 as the require tab and 1 as
        // the bypass tab.
        SelectedTabIndex = navigationContext.Parameters.GetValue<int>("SelectedTabIndex");
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    #region Commands

    /// <summary>
    /// Like the other commands, this one is created on first access and cached in its field.
    /// </summary>
    public DelegateCommand CloseConnectionRulesCommand => _closeConnectionRulesCommand ?? (_closeConnectionRulesCommand = new DelegateCommand(() =>
    {
        _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
    }));

    public DelegateCommand<ConnectionRule> DeleteCommand => _deleteCommand ?? (_deleteCommand = new DelegateCommand<ConnectionRule>(ExecuteDeleteRuleCommand));

    public DelegateCommand AddRuleCommand => _addRuleCommand ?? (_addRuleCommand = new DelegateCommand(ExecuteAddRuleCommand));

    #endregion

    #region Properties

    public int SelectedTabIndex
    {
        get => _selectedTabIndex;
        set => SetProperty(ref _selectedTabIndex, value);
    }

    public bool IsBypassAvailable
    {
        get => _isBypassAvailable;
        set => SetProperty(ref _isBypassAvailable, value);
    }

    public bool EnableBypassTab
    {
        get => _enableBypassTab;
        set => SetProperty(ref _enableBypassTab, value);
    }

    public ObservableCollection<ConnectionRule> RequireRules { get; set; }

    public ObservableCollection<ConnectionRule> BypassRules { get; set; }

    #endregion

    #region Command------Methods

    private void ExecuteAddRuleCommand()
    {
        var navigationParameters = new NavigationParameters
        {
            { "ruleAction", SelectedTabIndex == 0 ? _VPNConnectionRuleAction.VPNCoRuleActionRequireVPN : _VPNConnectionRuleAction.VPNCoRuleActionBypassVPN },
            {"requireRules", RequireRules},
            {"bypassRules", BypassRules}
        };

        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.AddVPNConnectionRule, navigationParameters);
    }

    private void ExecuteDeleteRuleCommand(ConnectionRule connectionRule)
    {
        var dialogParameters = new DialogParameters
        {
            { "header", TranslationService.GetValue("DeleteItemConfirmation") },
            { "body", TranslationService.GetValue("DeleteItemConfirmationBody") },
            { "buttonTextPrimary", TranslationService.GetValue("Delete") },
            { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
            { "buttonResultPrimary", ButtonResult.OK },
            { "buttonResultSecondary", ButtonResult.Cancel },
            { "title", TranslationService.GetValue("DeleteItemConfirmation") },
            { "height", 210},
            { "width", 460 },
            { "automationID", "dialogDeleteRule" },
        };

        // Only the primary OK result deletes the rule, and any other result leaves it in place.
        _dialogService.ShowDialog("SimpleDialog", dialogParameters, r =>
        {
            if (r.Result == ButtonResult.OK)
            {
                // The service is updated before the list. The list is chosen by the selected tab,
                // so the rule must belong to that tab's collection, and an index other than 0 or 1
                // leaves both lists unchanged.
                _vpnService.RemoveConnectionRule(connectionRule);
                switch (SelectedTabIndex)
                {
                    case 0:
                        RequireRules.Remove(connectionRule);
                        break;
                    case 1:
                        BypassRules.Remove(connectionRule);
                        break;
                }
            }
        });
    }

    #endregion
}
