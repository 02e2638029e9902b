/*
 * Builds a check-box tree of protected areas from the current policy value and applies the
 * resulting bit mask through the tamper protection service. Each node is a TamperProtectionModel
 * holding a mask. Next either applies the mask at once when access is restricted or opens the
 * password modal, whose TamperProtectionPasswordSetEvent then triggers the same apply step. The
 * tree is rebuilt and that event subscribed each time the view is navigated to, and the
 * subscription is dropped on navigation away.
 */
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services.Interfaces;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System.Collections.ObjectModel;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

public class TamperProtectionViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IPoliciesService _policiesService;
    private readonly ITamperProtectionService _tamperProtectionService;
    private DelegateCommand _closeCommand;
    private DelegateCommand _nextCommand;
    private TamperProtectionModel _tamperConfigTree;

    public TamperProtectionViewModel(IEventAggregator eventAggregator, IPoliciesService policiesService, ITamperProtectionService tamperProtectionService)
    {
        _eventAggregator = eventAggregator;
        _policiesService = policiesService;
        _tamperProtectionService = tamperProtectionService;
    }

    /// <summary>
    /// Reads the root node's check state and returns false before the tree exists. The view is
    /// refreshed through the RootChanged handler set in CreateTreeModel.
    /// </summary>
    public bool? BlockAll
    {
        get => _tamperConfigTree == null ? false : _tamperConfigTree.IsChecked;
        set => _tamperConfigTree.IsChecked = value;
    }

    public bool IsRestrictedAccess => _policiesService.RestrictAccess;

    public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(ExecuteCloseCommand));

    public DelegateCommand NextCommand => _nextCommand ?? (_nextCommand = new DelegateCommand(ExecuteNextCommand));
    
    public ObservableCollection<TamperProtectionModel> TreeModel { get; set; }

    /// <summary>
    /// False makes the region drop this view when it is navigated away from, so each visit gets a
    /// fresh instance and a fresh tree.
    /// </summary>
    public bool KeepAlive => false;

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        CreateTreeModel();

        // Pairing this with the unsubscribe in OnNavigatedFrom stops a view model that has left
        // the region from applying protection when the password is set.
        _eventAggregator.GetEvent<TamperProtectionPasswordSetEvent>().Subscribe(ActivateTamperProtection);
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _eventAggregator.GetEvent<TamperProtectionPasswordSetEvent>().Unsubscribe(ActivateTamperProtection);
    }

    private void CreateTreeModel()
    {
        var protectedAreasValue = _policiesService.ProtectedAreas;

        // Each group mask is the OR of its children's masks: 0x1 | 0x2 = 0x3 here, 0x2000 | 0x8000
        // | 0x4000 = 0xE000 below, and 0x4 | 0x8 | 0x10 | 0x20 | 0x40 = 0x7C after that.
        var windowsMenu = new TamperProtectionModel(
            0x3u,
            protectedAreasValue,
            new ObservableCollection<TamperProtectionModel>
            {
                new TamperProtectionModel(0x1u, protectedAreasValue, null),
                new TamperProtectionModel(0x2u, protectedAreasValue, null)
            });

        var windowsSystemTray = new TamperProtectionModel(
            0xE000u,
            protectedAreasValue,
            new ObservableCollection<TamperProtectionModel>
            {
                new TamperProtectionModel(0x2000u, protectedAreasValue, null),
                new TamperProtectionModel(0x8000u, protectedAreasValue, null),
                new TamperProtectionModel(0x4000u, protectedAreasValue, null)
            });

        var removeAccessTypes = new TamperProtectionModel(
            0x7Cu,
            protectedAreasValue,
            new ObservableCollection<TamperProtectionModel>
            {
                new TamperProtectionModel(0x4u, protectedAreasValue, null),
                new TamperProtectionModel(0x8u, protectedAreasValue, null),
                new TamperProtectionModel(0x10u, protectedAreasValue, null),
                new TamperProtectionModel(0x20u, protectedAreasValue, null),
                new TamperProtectionModel(0x40u, protectedAreasValue, null)
            });

        // The root mask is its children's masks, 0x80 | 0x3 | 0xE000 | 0x7C | 0x10000 | 0x200000 =
        // 0x21E0FF, and the 0x100 bit (Uninstall Draberia), which has no node: 0x21E1FF. So 0x100 is
        // set only when every child is checked. Each node receives the current policy value.
        _tamperConfigTree = new TamperProtectionModel(
            0x21E1FFu,
            protectedAreasValue,
            new ObservableCollection<TamperProtectionModel>
            {
                new TamperProtectionModel(0x80u, protectedAreasValue, null),
                windowsMenu,
                windowsSystemTray,
                removeAccessTypes,
                new TamperProtectionModel(0x10000u, protectedAreasValue, null),
                new TamperProtectionModel(0x200000u, protectedAreasValue, null),
            });

        // The tree shows the root's children as its top-level rows, and the root itself is reached
        // only through BlockAll.
        TreeModel = _tamperConfigTree.Children;

        // TreeModel is an auto-property with no notification, so the change is raised by hand.
        // BlockAll is raised too because a new root has just replaced the old one.
        RaisePropertyChanged(nameof(TreeModel));
        RaisePropertyChanged(nameof(BlockAll));

        _tamperConfigTree.RootChanged += () =>
        {
            RaisePropertyChanged(nameof(BlockAll));
        };
    }

    private void ExecuteCloseCommand()
    {
        _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
    }

    private void ExecuteNextCommand()
    {
        if (IsRestrictedAccess)
        {
            // Skipping password settings
            ActivateTamperProtection();
            return;
        }
        // Otherwise the password modal is shown, and ActivateTamperProtection runs later from the
        // TamperProtectionPasswordSetEvent subscription.
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.TamperProtectionSetPassword, null);
    }

    /// <summary>
    /// A checked node adds its whole mask and an unchecked node adds nothing. A node whose
    /// IsChecked is null is walked into, and its children's results are ORed together. For example,
    /// if the group holding 0x1 and 0x2 has null state, with 0x1 checked and 0x2 unchecked, it
    /// yields 0x1.
    /// </summary>
    private uint CalculateProtectedAreas(TamperProtectionModel model)
    {
        uint protectedAreas = 0;

        if (!model.IsChecked.HasValue)
        {
            foreach (var childModel in model.Children)
            {
                protectedAreas |= CalculateProtectedAreas(childModel);
            }
        }
        else if (model.IsChecked.Value)
        {
            protectedAreas |= model.Mask;
        }

        return protectedAreas;
    }

    private void ActivateTamperProtection()
    {
        // The mask is computed from the tree as it stands when this runs, then applied, and
        // finally the primary modal is closed.
        var protectedAreasValue = CalculateProtectedAreas(_tamperConfigTree);
        _tamperProtectionService.SetProtection(protectedAreasValue);
        _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
    }
}
