/*
 * Keeps a list of applications whose notifications are suppressed. It loads the list from the
 * notification suppression service on every navigation to the view and keeps the bound Apps
 * collection in step with the service as entries are added or removed. Adding opens a file picker
 * and rejects a path that is already listed, ignoring case, with a dialog that reopens the picker.
 * Otherwise it works out a display name and passes the app to the service. Removing one entry or
 * all entries first asks for confirmation, and Apps changes only when the service reports success.
 */
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Models.NotificationModels;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DialogResult = System.Windows.Forms.DialogResult;

namespace PelvaZo.ViewModels;

public class SuppressNotificationsByAppViewModel : BindableBase, IAsyncNavigationAware
{
    private readonly IEventAggregator _eventAggregator;
    private readonly INotificationSuppressionService _notificationSuppressionService;
    private readonly IOSFacilities _osFacilities;
    private readonly IDialogService _dialogService;
    private readonly IFileDialogService _fileDialogService;
    private readonly IAmplitudeService _amplitudeService;

    private DelegateCommand _closeCommand;
    private DelegateCommand _addAppCommand;
    private DelegateCommand _removeAllCommand;
    private DelegateCommand<NotificationSuppressionAppModel> _removeAppCommand;

    /// <summary>
    /// Starts empty so that bindings and the duplicate check have a collection before the first
    /// load finishes. Loading later replaces the whole instance through the Apps setter.
    /// </summary>
    private ObservableCollection<NotificationSuppressionAppModel> _apps = new();
    private bool _isLoading;

    public SuppressNotificationsByAppViewModel(
        IEventAggregator eventAggregator,
        INotificationSuppressionService notificationSuppressionService,
        IFileDialogService fileDialogService, IOSFacilities osFacilities,
        IDialogService dialogService, IAmplitudeService amplitudeService)
    {
        _eventAggregator = eventAggregator;
        _notificationSuppressionService = notificationSuppressionService;
        _osFacilities = osFacilities;
        _dialogService = dialogService;
        _fileDialogService = fileDialogService;
        _amplitudeService = amplitudeService;
    }

    #region Commands

    /// <summary>
    /// Each command is built on first access and cached in its field, so the view always binds to
    /// the same instance.
    /// </summary>
    public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(OnCloseCommand));
    public DelegateCommand AddAppCommand => _addAppCommand ?? (_addAppCommand = new DelegateCommand(OnAddAppCommand));
    public DelegateCommand RemoveAllCommand => _removeAllCommand ?? (_removeAllCommand = new DelegateCommand(OnRemoveAllCommand));
    public DelegateCommand<NotificationSuppressionAppModel> RemoveAppCommand => _removeAppCommand ?? (_removeAppCommand = new DelegateCommand<NotificationSuppressionAppModel>(OnRemoveAppCommand));

    #endregion

    #region Overrides

    /// <summary>
    /// Reloads the list on every navigation, so the view shows what the service holds at that
    /// moment.
    /// </summary>
    public async Task OnNavigatedToAsync(NavigationContext navigationContext)
    {
        await LoadAppsAsync();
    }

    /// <summary>
    /// Returning true lets the region reuse this instance instead of creating a new one for each
    /// navigation.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public Task OnNavigatedFromAsync(NavigationContext navigationContext) => Task.CompletedTask;

    #endregion

    #region Properties

    public ObservableCollection<NotificationSuppressionAppModel> Apps
    {
        get => _apps;
        // SetProperty raises the change notification the view needs, because
        // PopulateDataTableAsync assigns a new collection rather than refilling the old one.
        set => SetProperty(ref _apps, value);
    }

    public bool IsLoading
    {
        get => _isLoading;
        set => SetProperty(ref _isLoading, value);
    }

    #endregion

    #region Command------Methods

    /// <summary>
    /// Handle the closing of the Suppress notifications by list view.
    /// </summary>
    private void OnCloseCommand()
    {
        _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
    }

    private void OnAddAppCommand()
    {
        AddApp();
    }

    #endregion

    #region General-Methods

    /// <summary>
    /// Adds Application to be included on suppressing notifications
    /// by the selected application, if selected file is already on the list will
    /// not be added but a modal for already included file will be show.
    /// </summary>
    private void AddApp()
    {
        // Null means the picker was cancelled, so nothing is added.
        var filePath = GetFilePath();
        if (filePath == null)
        {
            return;
        }

        var isAppAlreadyIncluded = IsAppAlreadyInList(filePath);
        if (isAppAlreadyIncluded)
        {
            var dialogAlreadyIncludedParameters = new DialogParameters
            {
                { "header", TranslationService.GetValue("NotificationsSuppressionTitle") },
                { "body", TranslationService.GetValue("AppAlreadyIncluded") },
                { "showSecondaryButton", false },
                { "buttonTextPrimary", TranslationService.GetValue("Ok") },
                { "buttonResultPrimary", ButtonResult.OK },
                { "title", TranslationService.GetValue("NotificationsSuppressionTitle") },
                { "height", 212},
                { "width", 520 },
                { "automationID", "dialogAppAlreadyIncluded" },
            };

            // Closing this dialog calls AddApp again whatever its result, which reopens the picker
            // so the user can choose a different file.
            _dialogService.ShowDialog("SimpleDialog", dialogAlreadyIncludedParameters, _ => AddApp());
        }
        else
        {
            var productName = _osFacilities.ProductNameForPath(filePath);
            // With no product name, the file name part of the path is used. For C:\Tools\app.exe,
            // LastIndexOf gives 8, so Substring(9, 16 - 9) yields app.exe. A path with no
            // backslash gives -1, and the whole path is kept.
            if (string.IsNullOrWhiteSpace(productName))
            {
                var lastIndex = filePath.LastIndexOf('\\');
                productName = filePath.Substring(lastIndex + 1, filePath.Length - (lastIndex + 1));
            }

            var newApp = new NotificationSuppressionApp
            {
                Application = productName,
                Location = filePath,
                NotificationType = NotificationType.SuppressAppAlerts
            };

            // The row is added and the analytics event sent only when the service accepts the app,
            // so the view never lists an entry the service rejected.
            if (_notificationSuppressionService.AddApp(newApp))
            {
                Apps.Add(new NotificationSuppressionAppModel(newApp));

                // Only the file name, not the full path, is sent as the event content.
                _amplitudeService.AddEvent("Update ProtectionNotifications", new AmplitudeEventProperties { Content = Path.GetFileName(newApp.Location), Action = "add" });
            }
        }
    }

    /// <summary>
    /// Open a file dialog to let user select the application to be added.
    /// </summary>
    private string GetFilePath()
    {
        // The picker opens at the root of the drive that holds the Windows folder, for example C:\
        // for C:\Windows.
        var systemDrivePath = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.Windows));
        var openFileDialogResult = _fileDialogService.OpenFileDialog(TranslationService.GetValue("Open"), CommonStrings.ApplicationsAllFiles, systemDrivePath);
        return openFileDialogResult.DialogResult == DialogResult.OK ? openFileDialogResult.FileName : null;
    }

    /// <summary>
    /// Both paths are lowercased before comparing, so C:\App.exe and c:\app.exe count as the same
    /// entry.
    /// </summary>
    private bool IsAppAlreadyInList(string selectedFilePath) =>
        Apps.FirstOrDefault(item => item.Location.ToLower() == selectedFilePath.ToLower()) != null;

    /// <summary>
    /// Loads Applications from <see cref="INotificationSuppressionService.Apps"/> 
    /// and populate data table with their informations.
    /// </summary>
    private async Task LoadAppsAsync()
    {
        try
        {
            // The finally block resets IsLoading even when loading throws, so an indicator bound
            // to it cannot stay on.
            IsLoading = true;
            await PopulateDataTableAsync();
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    ///  Populates the Notifications Suppression data table (<see cref="Apps"/>) 
    /// </summary>
    /// <remarks>
    /// The service is read on a background thread ('await Task.Run') so the UI is not blocked while loading the table.
    /// </remarks>
    private async Task PopulateDataTableAsync()
    {
        // Clearing the current collection first empties the bound view while the service is being
        // read.
        Apps.Clear();

        var appsFromService = await Task.Run(() => _notificationSuppressionService.Apps);
        var applicationsModels = appsFromService.Select(app => new NotificationSuppressionAppModel(app)).ToList();
        // Assigning a new collection raises one property change for the whole list instead of one
        // change per added item.
        Apps = new ObservableCollection<NotificationSuppressionAppModel>(applicationsModels);
    }

    #endregion

    #region Overload------Methods---UI-Worker------Threads

    private void OnRemoveAppCommand(NotificationSuppressionAppModel appToRemove)
    {
        ShowDeletionDialog(appToRemove, false);
    }

    private void OnRemoveAllCommand()
    {
        // A null app together with removeAll set to true tells ShowDeletionDialog to clear
        // everything.
        ShowDeletionDialog(null, true);
    }

    /// <summary>
    /// Shows one Yes/No confirmation for both cases. removeAll picks the body text and which
    /// removal runs, and only a Yes result acts, so any other result leaves the list untouched.
    /// </summary>
    private void ShowDeletionDialog(NotificationSuppressionAppModel appToRemove, bool removeAll)
    {
        var dialogParameters = new DialogParameters
        {
            { "header", TranslationService.GetValue("DeleteItemConfirmation") },
            { "body", removeAll ? TranslationService.GetValue("DeleteAllConfirmationBody") : TranslationService.GetValue("DeleteItemConfirmationBody") },
            { "buttonTextSecondary", TranslationService.GetValue("No") },
            { "buttonTextPrimary", TranslationService.GetValue("Yes") },
            { "buttonResultSecondary", ButtonResult.No },
            { "buttonResultPrimary", ButtonResult.Yes },
            { "title", TranslationService.GetValue("DeleteItemConfirmation") },
            { "height", 212},
            { "width", 456 },
            { "automationID", "dialogDeletePlayModeApplication" },
        };

        _dialogService.ShowDialog("SimpleDialog", dialogParameters, res =>
        {
            if (res.Result == ButtonResult.Yes)
            {
                if (removeAll)
                {
                    RemoveAll();
                }
                else
                {
                    Remove(appToRemove);
                }
            }
        });
    }

    private void RemoveAll()
    {
        IsLoading = true;

        try
        {
            // Apps is cleared only when the service reports success, so a failed removal leaves
            // the list as it was.
            if (_notificationSuppressionService.RemoveAll())
            {
                Apps.Clear();
            }
        }
        finally
        {
            IsLoading = false;
        }
    }

    private void Remove(NotificationSuppressionAppModel app)
    {
        // A null model returns before IsLoading is touched.
        if (app == null)
        {
            return;
        }

        IsLoading = true;

        try
        {
            // The service removes by the model's Id, but Apps removes by reference, so the same
            // model instance that the list shows must be passed in.
            if (_notificationSuppressionService.RemoveApp(app.Id))
            {
                Apps.Remove(app);
            }
        }
        finally
        {
            IsLoading = false;
        }
    }
    #endregion
}
