/*
 * Shows the scheduled scans, rebuilt from the controller's ids on each visit and kept current by
 * its added, updated and removed events. Each event is applied on the captured UI context together
 * with an empty-state refresh, and logs a scheduler-update analytics event naming the action. The
 * upgrade banner follows the licence service's premium flag and its change event. Add, Edit and
 * Delete never touch the list. Add and Edit open wizard modals through the event aggregator, and
 * Delete asks the controller to remove the scan after confirmation. The list therefore changes
 * only when the controller reports back. Handlers attach on arrival and detach on leaving.
 */
using System.Collections.ObjectModel;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

/// <summary>
/// The scanner's Scan Scheduler tab: the scheduled scans as the scanner controller holds them, kept in step with its
/// events on the UI thread; Add opens the wizard's first step, Edit the wizard's step for the scan's type with the
/// scan to edit, and Delete removes the scan once confirmed.
/// </summary>
public class ScanSchedulerViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IScannerController _scannerController;
    private readonly ILicenseService _licenseService;
    private readonly IDialogService _dialogService;
    private readonly IAmplitudeService _amplitudeService;
    /// <summary>
    /// Captured at construction; every handler changes the collection through Send, which blocks
    /// the raising thread until the change is done.
    /// </summary>
    private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;
    private DelegateCommand _addCommand;
    private DelegateCommand<ScheduledScan> _editCommand;
    private DelegateCommand<ScheduledScan> _deleteCommand;

    public ScanSchedulerViewModel(IEventAggregator eventAggregator, IScannerController scannerController, ILicenseService licenseService,
        IDialogService dialogService, IAmplitudeService amplitudeService)
    {
        _eventAggregator = eventAggregator;
        _scannerController = scannerController;
        _licenseService = licenseService;
        _dialogService = dialogService;
        _amplitudeService = amplitudeService;
    }

    public bool KeepAlive => false;

    public ObservableCollection<ScheduledScan> ScheduledScans { get; } = [];

    /// <summary>
    /// Computed rather than stored, so it raises no change on its own; OnNavigatedTo and OnUiThread
    /// raise it after each change to the collection.
    /// </summary>
    public bool HasNoScheduledScans => ScheduledScans.Count == 0;

    /// <summary>Scheduled scans run only with premium (each schedule asks the service to check the licence).</summary>
    public bool ShowUpgradeBanner => !_licenseService.HasPremiumFeatures;

    /// <summary>
    /// Null parameters mean the wizard starts a new scan with nothing to edit.
    /// </summary>
    public DelegateCommand AddCommand => _addCommand ??= new DelegateCommand(() =>
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScheduleScan, null));

    public DelegateCommand<ScheduledScan> EditCommand => _editCommand ??= new DelegateCommand<ScheduledScan>(OnEdit);

    public DelegateCommand<ScheduledScan> DeleteCommand => _deleteCommand ??= new DelegateCommand<ScheduledScan>(OnDelete);

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent(AmplitudeEventNames.ShowScanScheduler);
        _scannerController.ScheduledScanAdded += OnScheduledScanAdded;
        _scannerController.ScheduledScanUpdated += OnScheduledScanUpdated;
        _scannerController.ScheduledScanRemoved += OnScheduledScanRemoved;
        _licenseService.HasPremiumFeaturesChanged += OnHasPremiumFeaturesChanged;
        ScheduledScans.Clear();
        // Each id becomes a row built from its schedule and its parameters, in the order the
        // controller returns them.
        ScheduledScans.AddRange(_scannerController.GetScheduledScanIDs().Select(Row));

        // Both computed properties are raised explicitly, since the list was rebuilt and the
        // licence may have changed while the page was away.
        RaisePropertyChanged(nameof(HasNoScheduledScans));
        RaisePropertyChanged(nameof(ShowUpgradeBanner));
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent(AmplitudeEventNames.CloseScanScheduler);
        _scannerController.ScheduledScanAdded -= OnScheduledScanAdded;
        _scannerController.ScheduledScanUpdated -= OnScheduledScanUpdated;
        _scannerController.ScheduledScanRemoved -= OnScheduledScanRemoved;
        _licenseService.HasPremiumFeaturesChanged -= OnHasPremiumFeaturesChanged;
    }

    /// <summary>
    /// The wizard's edit path: a custom scan reopens its options and folders, a threat or quick scan its name and time;
    /// both are given fresh parameters to fill and the stored ones to start from.
    /// </summary>
    private void OnEdit(ScheduledScan scan)
    {
        var navigationParameters = new NavigationParameters
        {
            { "scanType", scan.ScanType },
            { "scanToEdit", scan },
            { "scanParameters", _scannerController.CreateScanParameters(scan.ScanType) },
            { "origScanParameters", _scannerController.GetScheduledScanParams(scan.Id) }
        };
        // A custom scan opens the configure step, and every other type opens the time and date
        // step; a quick scan, for example, goes straight to picking the time.
        var step = scan.ScanType == _ScanType.CustomScan ? SecondaryModalType.ScheduleScanConfigure : SecondaryModalType.ScheduleScanTimeDate;
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(step, navigationParameters);
    }

    private void OnDelete(ScheduledScan scan)
    {
        var parameters = new DialogParameters
        {
            { "header", TranslationService.GetValue("DeleteScan") },
            { "body", TranslationService.GetValue("AreYouSureYouWantToDeleteThisScan") },
            { "title", TranslationService.GetValue("DeleteScan") },
            { "buttonTextPrimary", TranslationService.GetValue("Delete") },
            { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
            { "buttonResultPrimary", ButtonResult.Yes },
            { "buttonResultSecondary", ButtonResult.No },
            { "height", 216 },
            { "width", 456 },
            { "automationID", "dialogDeleteScheduledScan" }
        };
        // The primary Delete button returns Yes; Cancel returns No, and any result other than Yes
        // leaves the scan in place.
        _dialogService.ShowDialog("SimpleDialog", parameters, result =>
        {
            // The row leaves the list when the controller reports the removal.
            if (result.Result == ButtonResult.Yes)
            {
                _scannerController.RemoveScheduledScan(scan.Id);
            }
        });
    }

    /// <summary>
    /// Reads the schedule and its parameters from the controller at call time, so a row reflects
    /// the controller's state when it was built.
    /// </summary>
    private ScheduledScan Row(string id) => new(id, _scannerController.GetScheduledScan(id), _scannerController.GetScheduledScanParams(id));

    private void OnScheduledScanAdded(string id)
    {
        // The row is read from the controller on the event's thread; only the collection change
        // runs on the UI context.
        var scan = Row(id);
        OnUiThread(() =>
        {
            // Handlers attach before the initial load, so a scan can be both loaded and reported
            // as added; an id already listed is skipped.
            if (ScheduledScans.All(row => row.Id != id))
            {
                ScheduledScans.Add(scan);
            }
        }, AmplitudeEventPropertyStrings.ActionAdd);
    }

    private void OnScheduledScanUpdated(string id)
    {
        // Both values are read on the raising thread; an id that is not listed is ignored by the
        // null-conditional call.
        var schedule = _scannerController.GetScheduledScan(id);
        var scanParameters = _scannerController.GetScheduledScanParams(id);
        OnUiThread(() => ScheduledScans.FirstOrDefault(row => row.Id == id)?.UpdateScheduledScan(schedule, scanParameters), AmplitudeEventPropertyStrings.ActionEdit);
    }

    private void OnScheduledScanRemoved(string id) =>
        OnUiThread(() => ScheduledScans.Remove(ScheduledScans.FirstOrDefault(row => row.Id == id)), AmplitudeEventPropertyStrings.ActionDelete);

    private void OnHasPremiumFeaturesChanged(bool hasPremiumFeatures) =>
        _uiContext.Send(_ => RaisePropertyChanged(nameof(ShowUpgradeBanner)), null);

    private void OnUiThread(Action change, string action)
    {
        // The change and the empty-state refresh run together on the UI context, and Send returns
        // only after both have run, so the analytics event is logged after the list changed.
        _uiContext.Send(_ =>
        {
            change();
            RaisePropertyChanged(nameof(HasNoScheduledScans));
        }, null);
        // Logged for every controller event, including an add skipped as a duplicate or a removal
        // of an unlisted id.
        _amplitudeService.AddEvent(AmplitudeEventNames.UpdateScanScheduler, new AmplitudeEventProperties { Action = action });
    }
}
