/*
 * Lists quarantined items, filled from the clean service on each visit. The list is kept current
 * by the service's added, removed and restore-complete events, which are marshalled through the
 * synchronization context captured at construction. Restore and delete both act on the selected
 * rows, do nothing when none is selected, ask for confirmation and then call the service. Neither
 * edits the list itself; rows change only as the service reports removals. Failures surface either
 * from the call's own result or, for restore, later through the completion event.
 */
using System.Collections.ObjectModel;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Defines;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;

namespace PelvaZo.ViewModels;

/// <summary>
/// The detection history's quarantine tab: the items the clean service holds in quarantine, which
/// follow its added and removed events; the selected ones are restored to where they were found or
/// deleted for good, each once confirmed.
/// </summary>
public class QuarantinedItemsViewModel : BindableBase, INavigationAware
{
    /// <summary>
    /// Client name sent with every restore and delete request.
    /// </summary>
    private const string ClientId = "PelvaZo";
    private readonly ICleanService _cleanService;
    private readonly IDialogService _dialogService;
    private readonly IAmplitudeService _amplitudeService;
    /// <summary>
    /// Captured when the view model is constructed; the event handlers change the list through
    /// Send, which blocks the raising thread until the change has run.
    /// </summary>
    private readonly SynchronizationContext? _uiContext = SynchronizationContext.Current;
    private DelegateCommand? _restoreCommand;
    private DelegateCommand? _deleteCommand;

    public QuarantinedItemsViewModel(ICleanService cleanService, IDialogService dialogService, IAmplitudeService amplitudeService)
    {
        _cleanService = cleanService;
        _dialogService = dialogService;
        _amplitudeService = amplitudeService;
    }

    public string? Title => TranslationService.GetValue("QuarantinedItemsTitle");

    public string? Description => TranslationService.GetValue("QuarantinedItemsDesc");

    public ObservableCollection<QuarantinedItemModel> QuarantinedItems { get; } = [];

    public DelegateCommand RestoreCommand => _restoreCommand ??= new DelegateCommand(OnRestore);

    public DelegateCommand DeleteCommand => _deleteCommand ??= new DelegateCommand(OnDelete);

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent(AmplitudeEventNames.ShowQuarantinedItems);
        // Attached on each visit and detached on leaving, so a visit handles each event once.
        _cleanService.QuarantineItemAdded += OnQuarantineItemAdded;
        _cleanService.QuarantineItemRemoved += OnQuarantineItemRemoved;
        _cleanService.RestoreQuarantineItemsComplete += OnRestoreComplete;

        // Rebuilt from scratch on each visit, so rows from an earlier visit or items removed while
        // away do not linger.
        QuarantinedItems.Clear();
        foreach (var id in _cleanService.GetQuarantineItems())
        {
            // An item whose data the service could not read is left out.
            var data = _cleanService.GetQuarantineData(id, out var ok);
            if (ok)
            {
                QuarantinedItems.Add(new QuarantinedItemModel(data.QuarantineItemID, data.ThreatName, data.CleanTime, data.ObjectType, data.ObjectPath));
            }
        }
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent(AmplitudeEventNames.CloseQuarantinedItems);
        _cleanService.QuarantineItemAdded -= OnQuarantineItemAdded;
        _cleanService.QuarantineItemRemoved -= OnQuarantineItemRemoved;
        _cleanService.RestoreQuarantineItemsComplete -= OnRestoreComplete;
    }

    /// <summary>
    /// Materialised into an array, so the ids captured before a confirmation dialog do not change
    /// if the selection or the list changes while it is open.
    /// </summary>
    private string[] SelectedIds() => QuarantinedItems.Where(item => item.IsSelected).Select(item => item.Id).ToArray();

    private void OnRestore()
    {
        var ids = SelectedIds();
        // With nothing selected no dialog is shown and the service is not called.
        if (ids.Length == 0)
        {
            return;
        }

        // Items can't be put back while a reboot that completes an earlier clean is pending.
        if (_cleanService.IsDORRequired())
        {
            ShowError(TranslationService.GetValue("RestoreQuarantinedItemsError"), TranslationService.GetValue("RestoreCannotBePerformedUntilReboot"));
            return;
        }

        // The ids were taken at click time, so the request covers exactly the rows selected then.
        Confirm(TranslationService.GetValue("RestoreConfirmationTitle"), TranslationService.GetValue("RestoreConfirmationDesc"), TranslationService.GetValue("Restore"), "dialogRestoreQuarantinedItems", () =>
        {
            // The items leave the list as the service reports each one removed.
            if (!_cleanService.StartRestoreQuarantineItems(_ClientType.ceWMAdaptive_UI, ClientId, ids))
            {
                // A false return means the restore was not started; errors after a successful
                // start arrive through OnRestoreComplete instead.
                ShowError(TranslationService.GetValue("RestoreQuarantinedItemsError"), TranslationService.GetValue("UnableToRestoreQuarantinedItems"));
            }
        });
    }

    private void OnDelete()
    {
        var ids = SelectedIds();
        if (ids.Length == 0)
        {
            return;
        }

        // One id picks the singular wording and two or more pick the plural; zero never reaches
        // this line.
        var body = TranslationService.GetValue(ids.Length == 1 ? "DeleteConfirmationDescSingle" : "DeleteConfirmationDescMultiple");
        Confirm(TranslationService.GetValue("DeleteConfirmationTitle"), body, TranslationService.GetValue("Delete"), "dialogDeleteQuarantinedItems", () =>
        {
            // Only the error code is checked and the second out value is discarded; deleted rows
            // leave the list through the removed event, not here.
            _cleanService.DeleteQuarantineItems(_ClientType.ceWMAdaptive_UI, ClientId, ids, out var errorCode, out _);
            if (errorCode != _CCErrorCode.CC_SUCCESSFUL)
            {
                ShowError(TranslationService.GetValue("DeleteConfirmationTitle"), TranslationService.GetValue("UnableToRestoreCheckLogs"));
            }
        });
    }

    private void OnQuarantineItemAdded(QuarantineItemAddedDetails details) => _uiContext.Send(_ =>
    {
        // Handlers are attached before the initial load, so an item quarantined in between can
        // come both from the load and from this event; the id check keeps a single row.
        if (QuarantinedItems.All(item => item.Id != details.QuarantineItemId))
        {
            QuarantinedItems.Add(new QuarantinedItemModel(details.QuarantineItemId, details.ThreatName, details.CleanTime, details.ObjectType, details.ObjectPath));
        }
    }, null);

    private void OnQuarantineItemRemoved(QuarantineItemRemovedDetails details) => _uiContext.Send(_ =>
    {
        // Matches are copied with ToList first because removing from the collection while
        // enumerating the live query would throw; every row with that id is removed.
        foreach (var item in QuarantinedItems.Where(item => item.Id == details.QuarantineItemId).ToList())
        {
            QuarantinedItems.Remove(item);
        }
    }, null);

    private void OnRestoreComplete(RestoreQuarantineItemsCompleteDetails details)
    {
        // Success needs no work here, since the removed events already take restored items off the
        // list.
        if (details.ErrorCode != _CCErrorCode.CC_SUCCESSFUL)
        {
            // If the translation is missing, the format falls back to "{0}" and the dialog shows
            // only the error code.
            _uiContext.Send(_ => ShowError(TranslationService.GetValue("RestoreQuarantinedItemsError"),
                string.Format(TranslationService.GetValue("UnableToRestoreQuarantinedItemsArg") ?? "{0}", details.ErrorCode)), null);
        }
    }

    /// <summary>
    /// Shared confirmation dialog: the primary button carries the action text and returns Yes, and
    /// the secondary Cancel button returns No; onConfirmed runs only on Yes, from the dialog's
    /// callback.
    /// </summary>
    private void Confirm(string? title, string? body, string? action, string automationId, Action onConfirmed)
    {
        var parameters = new DialogParameters
        {
            { "header", title },
            { "title", title },
            { "body", body },
            { "buttonTextPrimary", action },
            { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
            { "buttonResultPrimary", ButtonResult.Yes },
            { "buttonResultSecondary", ButtonResult.No },
            { "height", 216 },
            { "width", 456 },
            { "automationID", automationId }
        };

        _dialogService.ShowDialog(DialogNames.SimpleDialog, parameters, result =>
        {
            if (result.Result == ButtonResult.Yes)
            {
                onConfirmed();
            }
        });
    }

    /// <summary>
    /// Single-button dialog: showSecondaryButton false hides the second button, and the callback is
    /// null because no result is acted on.
    /// </summary>
    private void ShowError(string? title, string? body)
    {
        var parameters = new DialogParameters
        {
            { "header", title },
            { "title", title },
            { "body", body },
            { "buttonTextPrimary", TranslationService.GetValue("Ok") },
            { "buttonResultPrimary", ButtonResult.OK },
            { "showSecondaryButton", false },
            { "height", 216 },
            { "width", 456 },
            { "automationID", "dialogQuarantinedItemsError" }
        };

        _dialogService.ShowDialog(DialogNames.SimpleDialog, parameters, null);
    }
}
