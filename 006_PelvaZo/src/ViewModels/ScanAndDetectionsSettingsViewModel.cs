/*
 * Backs the scan and detections settings page. Most bindable properties read and write straight
 * through to the scanner controller, the RTP service or the policies service. The constructor
 * subscribes to those services' change events so that each one raises the matching property
 * change. Shuriken, PUP handling and PUM handling are held in two places, so their setters write
 * both the scanner controller and the RTP service. The allow list status text counts distinct
 * exclusion locations across five services and is recomputed on navigation and on every exclusion
 * add, remove or clear. Restoring defaults asks for confirmation in a dialog, then writes fixed
 * values and clears every exclusion store.
 */
using Draberia.Protection.Interop;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Regions;
using Prism.Services.Dialogs;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace PelvaZo.ViewModels;

public class ScanAndDetectionsSettingsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime, IDestructible
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IScannerController _scanController;
    private readonly IPoliciesService _policiesService;
    private readonly IARWService _arwService;
    private readonly IMWACService _mwacService;
    private readonly IAEService _aeService;
    private readonly IRTPService _rtpService;
    private readonly ILicenseService _licenseService;
    private readonly ITamperProtectionService _tamperProtectionService;
    private DelegateCommand _configureAllowListCommand;
    private DelegateCommand<string> _restoreDefaultSettingsCommand;
    private readonly IDialogService _dialogService;
    /// <summary>
    /// Taken from the thread that constructs the view model. UpdateAllowListStatus marshals through
    /// it so that exclusion events raised on other threads still set AllowListStatus on this
    /// thread.
    /// </summary>
    private readonly SynchronizationContext? _uiContext = SynchronizationContext.Current;

    private string _allowListStatus = string.Empty;

    public ScanAndDetectionsSettingsViewModel(IEventAggregator eventAggregator,
                                              IScannerController scannerController,
                                              IPoliciesService policiesService,
                                              IRTPService rtpService,
                                              IAEService aeService,
                                              IARWService arwService,
                                              IMWACService mwacService,
                                              IDialogService dialogService,
                                              ILicenseService licenseService,
                                              ITamperProtectionService tamperProtectionService)
    {
        _eventAggregator = eventAggregator;
        _scanController = scannerController;
        _policiesService = policiesService;
        _rtpService = rtpService;
        _arwService = arwService;
        _mwacService = mwacService;
        _aeService = aeService;
        _dialogService = dialogService;
        _licenseService = licenseService;
        _tamperProtectionService = tamperProtectionService;

        // These handlers are removed in Destroy, when the page leaves its region (KeepAlive is
        // false, so each visit makes a new view model).
        _scanController.ScanArchivesChanged += OnScanArchivesChanged;
        // Shuriken combines two sources, so a change in either one raises the combined property.
        _scanController.EnableShurikenOptionChanged += OnShurikenChanged;
        _rtpService.EnableShurikenChanged += OnShurikenChanged;
        _scanController.ScanPriorityChanged += OnScanPriorityChanged;
        _scanController.PUMHandlingChanged += OnPumHandlingChanged;
        _scanController.PUPHandlingChanged += OnPupHandlingChanged;
        _policiesService.EnableContextMenuChanged += OnEnableContextMenuChanged;

        // Add and remove events of all five services share one generic handler, because any of
        // them can change the distinct count.
        _rtpService.ExclusionAdded += OnExclusionChanged;
        _aeService.ExclusionAdded += OnExclusionChanged;
        _arwService.ExclusionAdded += OnExclusionChanged;
        _mwacService.ExclusionAdded += OnExclusionChanged;
        _scanController.ScanExclusionAdded += OnExclusionChanged;
        _rtpService.ExclusionRemoved += OnExclusionChanged;
        _aeService.ExclusionRemoved += OnExclusionChanged;
        _arwService.ExclusionRemoved += OnExclusionChanged;
        _mwacService.ExclusionRemoved += OnExclusionChanged;
        _scanController.ScanExclusionRemoved += OnExclusionChanged;

        // Clear events pass no argument, so they can call UpdateAllowListStatus directly.
        _rtpService.ExclusionsCleared += UpdateAllowListStatus;
        _aeService.ExclusionsCleared += UpdateAllowListStatus;
        _arwService.ExclusionsCleared += UpdateAllowListStatus;
        _mwacService.ExclusionsCleared += UpdateAllowListStatus;
        _scanController.ScanExclusionsCleared += UpdateAllowListStatus;
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // Computes the status once on arrival. After that, only the exclusion events refresh it.
        UpdateAllowListStatus();
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    /// <summary>
    /// Must mirror every subscription in the constructor. A handler left attached would keep this
    /// instance reachable through the service's event and keep raising changes for a discarded
    /// page.
    /// </summary>
    public void Destroy()
    {
        _scanController.ScanArchivesChanged -= OnScanArchivesChanged;
        _scanController.EnableShurikenOptionChanged -= OnShurikenChanged;
        _rtpService.EnableShurikenChanged -= OnShurikenChanged;
        _scanController.ScanPriorityChanged -= OnScanPriorityChanged;
        _scanController.PUMHandlingChanged -= OnPumHandlingChanged;
        _scanController.PUPHandlingChanged -= OnPupHandlingChanged;
        _policiesService.EnableContextMenuChanged -= OnEnableContextMenuChanged;
        _rtpService.ExclusionAdded -= OnExclusionChanged;
        _aeService.ExclusionAdded -= OnExclusionChanged;
        _arwService.ExclusionAdded -= OnExclusionChanged;
        _mwacService.ExclusionAdded -= OnExclusionChanged;
        _scanController.ScanExclusionAdded -= OnExclusionChanged;
        _rtpService.ExclusionRemoved -= OnExclusionChanged;
        _aeService.ExclusionRemoved -= OnExclusionChanged;
        _arwService.ExclusionRemoved -= OnExclusionChanged;
        _mwacService.ExclusionRemoved -= OnExclusionChanged;
        _scanController.ScanExclusionRemoved -= OnExclusionChanged;
        _rtpService.ExclusionsCleared -= UpdateAllowListStatus;
        _aeService.ExclusionsCleared -= UpdateAllowListStatus;
        _arwService.ExclusionsCleared -= UpdateAllowListStatus;
        _mwacService.ExclusionsCleared -= UpdateAllowListStatus;
        _scanController.ScanExclusionsCleared -= UpdateAllowListStatus;
    }

    public bool KeepAlive => false;

    /**
     * Commands
     */

    public DelegateCommand ConfigureAllowListCommand =>
        _configureAllowListCommand ??= new DelegateCommand(ExecuteConfigureAllowListCommand);

    /// <summary>
    /// The can-execute check asks tamper protection whether this section is locked, passing true.
    /// While it reports locked, the command cannot run.
    /// </summary>
    public DelegateCommand<string> RestoreDefaultSettingsCommand =>
        _restoreDefaultSettingsCommand ??= new DelegateCommand<string>(ExecuteRestoreDefaultSettingsCommand, (_) => !_tamperProtectionService.IsScanAndDetectionsLocked(true));

    public string AllowListStatus
    {
        get => _allowListStatus;
        set => SetProperty(ref _allowListStatus, value);
    }

    public bool ScanArchives
    {
        get => _scanController.ScanArchives;
        set => _scanController.ScanArchives = value;
    }

    public bool Shuriken
    {
        // True only when both the scanner controller and the RTP service have Shuriken on: for
        // example, scanner true with RTP false reads as false. The setter writes both sources.
        get => _scanController.EnableShuriken && _rtpService.EnableShuriken;
        set => SetShuriken(value);
    }

    public int ScanPriority
    {
        // The view binds an integer that is cast to and from _ScanPriority, so the view's index
        // order must match the enum's numeric values.
        get => (int)_scanController.ScanPriority;
        set => _scanController.ScanPriority = (_ScanPriority)value;
    }

    public int PupHandlingIndex
    {
        get => (int)_scanController.PupHandling;
        set => SetPupHandlingIndex(value);
    }

    public int PumHandlingIndex
    {
        get => (int)_scanController.PumHandling;
        // The same integer is cast to both enum types, so index N must mean the same choice in
        // _PupPumHandling and _RtpPupPumHandling. These are the same two writes as
        // SetPumHandlingIndex.
        set { _scanController.PumHandling = (_PupPumHandling)value; _rtpService.PUMHandling = (_RtpPupPumHandling)value; }
    }

    public bool EnableContextMenu
    {
        get => _policiesService.EnableContextMenu;
        set => _policiesService.EnableContextMenu = value;
    }

    /**
     * Command methods
     */

    private void ExecuteConfigureAllowListCommand()
    {
        // The lock check may ask for the password. The modal is published only when the check
        // returns false.
        if (!_tamperProtectionService.IsAllowListLocked(promptForPasswordIfLocked: true))
        {
            // The modal is raised through the event aggregator rather than the dialog service;
            // whichever view subscribes to DisplayPrimaryModalEvent shows it.
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(Enums.Enums.PrimaryModalType.AllowList);
        }
    }

    private void ExecuteRestoreDefaultSettingsCommand(string automationId)
    {
        string automationIdValue = "dialogRestoreDefaultSettingsConfirmation";
        // Texts come from TranslationService, so they follow the current language. The primary
        // button returns OK and the secondary returns Cancel, which the callback below tests.
        DialogParameters dialogParameters = new()
        {
            { "header", TranslationService.GetValue("ResetSettingsConfirmationTitle") },
            { "body", TranslationService.GetValue("ResetScanAndDetectionsSettingsConfirmationContent") },
            { "buttonTextPrimary", TranslationService.GetValue("Confirm") },
            { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
            { "buttonResultPrimary", ButtonResult.OK },
            { "buttonResultSecondary", ButtonResult.Cancel },
            { "title", TranslationService.GetValue("ResetSettingsConfirmationTitle") },
            { "height", 230 },
            { "width", 460 },
            { "automationID", automationIdValue }
        };

        // The callback runs when the dialog closes. Any result other than OK leaves every setting
        // untouched.
        _dialogService.ShowDialog("SimpleDialog", dialogParameters, (r) =>
        {
            if (r.Result == ButtonResult.OK)
            {
                if (_licenseService.HasPremiumFeatures)
                {
                    RestoreDefaultsForLicensed();
                }
                else
                {
                    RestoreDefaultsForFree();
                }
            }
        });
    }

    private string GetAllowListStatus()
    {
        int itemCount = GetAllowListCount();

        // Picks singular or plural text: 0 gives NotConfigured, 1 formats ItemAdded with 1, and 5
        // formats ItemsAdded with 5. A missing format string becomes empty text.
        return itemCount switch {
            0 => TranslationService.GetValue("NotConfigured")!,
            1 => string.Format(TranslationService.GetValue("ItemAdded") ?? "", itemCount),
            _ => string.Format(TranslationService.GetValue("ItemsAdded") ?? "", itemCount)
        };
    }

    private int GetAllowListCount()
    {
        // We count distinct items due to scan exclusions containing all the legacy exclusions

        List<AllowListItem> distinctExclusions  = new List<AllowListItem>();

        // Each entry is mapped to an AllowListItem with only Location set, so entries compare by
        // location alone. ARW entries take their location from Data rather than Path.
        var scanExclusions = _scanController.GetExclusionList()?.Select(x => new AllowListItem { Location = x.Path});
        var legacyAeExclusions = _aeService.GetExclusionList()?.Select(x => new AllowListItem { Location = x.Path});
        var legacyArwExclusions = _arwService.GetExclusionList()?.Select(x => new AllowListItem { Location = x.Data});
        var legacyRtpExclusions = _rtpService.GetExclusionList()?.Select(x => new AllowListItem { Location = x.Path});
        var legacyMwacExclusions = _mwacService.GetExclusionList()?.Select(x => new AllowListItem { Location = x.Path});

        // UnionBy keeps one item per Location using default string equality, so a path held by
        // several services counts once, while paths differing only in letter case count twice. For
        // example, scan {A, B}, AE {A}, ARW {C} and empty RTP and MWAC give {A, B, C}, a count of
        // 3.
        return distinctExclusions
            .UnionBy(scanExclusions, x => x.Location)
            .UnionBy(legacyAeExclusions, x => x.Location)
            .UnionBy(legacyArwExclusions, x => x.Location)
            .UnionBy(legacyRtpExclusions, x => x.Location)
            .UnionBy(legacyMwacExclusions, x => x.Location).Count();
    }

    /// <summary>
    /// Each handler ignores the new value and tells the binding to re-read the property, which
    /// reads through to the service.
    /// </summary>
    private void OnScanArchivesChanged(bool _) => RaisePropertyChanged(nameof(ScanArchives));

    private void OnShurikenChanged(bool _) => RaisePropertyChanged(nameof(Shuriken));

    private void OnScanPriorityChanged(_ScanPriority _) => RaisePropertyChanged(nameof(ScanPriority));

    private void OnPumHandlingChanged(_PupPumHandling _) => RaisePropertyChanged(nameof(PumHandlingIndex));

    private void OnPupHandlingChanged(_PupPumHandling _) => RaisePropertyChanged(nameof(PupHandlingIndex));

    private void OnEnableContextMenuChanged(bool _) => RaisePropertyChanged(nameof(EnableContextMenu));

    /// <summary>
    /// Generic so that one method fits exclusion events whatever their argument type.
    /// </summary>
    private void OnExclusionChanged<T>(T _) => UpdateAllowListStatus();

    private void UpdateAllowListStatus()
    {
        // Send runs the lambda on the captured context and waits for it, so the count is computed
        // and the property set before the event handler returns.
        _uiContext.Send(x => AllowListStatus = GetAllowListStatus(), null);
    }

    /// <summary>
    /// No property change is raised directly here; the page reflects these writes only through the
    /// change and clear events subscribed in the constructor.
    /// </summary>
    private void RestoreDefaultsForLicensed()
    {
        _scanController.ScanArchives = true;

        // Called with its default argument, so Shuriken is switched on in both the scanner
        // controller and the RTP service.
        SetShuriken();

        _scanController.ScanPriority = _ScanPriority.ScanPriorityMedium;
        _policiesService.EnableContextMenu = true;

        // Goes through the helpers so that the RTP service gets the same Block value as the
        // scanner controller.
        SetPupHandlingIndex((int)_PupPumHandling.Block);
        SetPumHandlingIndex((int)_PupPumHandling.Block);

        // Clears every store that GetAllowListCount reads.
        _rtpService.ClearExclusions();
        _aeService.ClearExclusions();
        _arwService.ClearExclusions();
        _mwacService.ClearExclusions();
        _scanController.ClearScanExclusions();
    }

    private void RestoreDefaultsForFree()
    {
        _scanController.ScanArchives = true;

        SetShuriken();

        _scanController.ScanPriority = _ScanPriority.ScanPriorityMedium;
        _policiesService.EnableContextMenu = true;

        SetPupHandlingIndex((int)_PupPumHandling.Block);
        SetPumHandlingIndex((int)_PupPumHandling.Block);

        _rtpService.ClearExclusions();
        _aeService.ClearExclusions();
        _arwService.ClearExclusions();
        _mwacService.ClearExclusions();
        _scanController.ClearScanExclusions();
    }

    /// <summary>
    /// The default of true lets the restore methods switch Shuriken on without an argument.
    /// </summary>
    private void SetShuriken(bool enabled = true)
    {
        _scanController.EnableShuriken = enabled;
        _rtpService.EnableShuriken = enabled;
    }

    /// <summary>
    /// Shared by the PupHandlingIndex setter and both restore methods, so the two stores are always
    /// written together.
    /// </summary>
    private void SetPupHandlingIndex(int index)
    {
        _scanController.PupHandling = (_PupPumHandling)index;
        _rtpService.PUPHandling = (_RtpPupPumHandling)index;
    }

    private void SetPumHandlingIndex(int index)
    {
        _scanController.PumHandling = (_PupPumHandling)index;
        _rtpService.PUMHandling = (_RtpPupPumHandling)index;
    }
}
