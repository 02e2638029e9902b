/*
 * Shows and edits the list of applications registered with the service behind `_rtpService`. The
 * service stays the source of truth: the add and delete commands only call the service, and the
 * bound `PlayModeApps` list changes when the service raises its added, removed, updated and
 * cleared events. Navigating to the view rebuilds the whole list from the service's stored IDs.
 * Adding a file first rejects files already in the list and files under the `_valreTec` install or
 * data directories, showing a message and then reopening the file picker.
 */
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.GameMode;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// View model for the play-mode view; Prism's navigation calls its `INavigationAware` methods.
    /// </summary>
    public class PlayModeViewModel : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IRTPService _rtpService;
        private DelegateCommand<string> _closeCommand;
        private readonly IOSFacilities _osFacilities;
        private readonly IDialogService _dialogService;
        private readonly IValreTec _valreTec;
        private readonly IFileDialogService _fileDialogService;
        private DelegateCommand<string> _addItemCommand;
        private ObservableCollection<PlayModeApp> _playModeApps = new ObservableCollection<PlayModeApp>();
        private DelegateCommand<PlayModeApp> _deleteItemCommand;
        private DelegateCommand<string> _deleteAllCommand;
        /// <summary>
        /// Captured on the constructing thread so that service event handlers can change the bound
        /// collection on that context through `Send`, which runs the change synchronously.
        /// </summary>
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        public PlayModeViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IRTPService rtpService, IFileDialogService fileDialogService, IOSFacilities osFacilities, IDialogService dialogService, IValreTec valreTec)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _rtpService = rtpService;
            _osFacilities = osFacilities;
            _dialogService = dialogService;
            _fileDialogService = fileDialogService;
            _valreTec = valreTec;

            // These subscriptions are never removed in this class, so the service keeps this view
            // model reachable for as long as the service lives.
            _rtpService.GameModeAppAdded += OnGameModeAppAdded;
            _rtpService.GameModeAppRemoved += OnGameModeAppRemoved;
            _rtpService.GameModeAppUpdated += OnGameModeAppUpdated;
            _rtpService.GameModeAppsCleared += OnGameModeAppsCleared;           
        }

        /// <summary>
        /// Each command is created on first read and then reused, so bindings always see the same
        /// instance.
        /// </summary>
        public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand));

        public DelegateCommand<string> AddItemCommand => _addItemCommand ?? (_addItemCommand = new DelegateCommand<string>(OnAddItemCommand));

        public DelegateCommand<string> DeleteAllCommand => _deleteAllCommand ?? (_deleteAllCommand = new DelegateCommand<string>(OnDeleteAllCommand));

        public DelegateCommand<PlayModeApp> DeleteItemCommand => _deleteItemCommand ?? (_deleteItemCommand = new DelegateCommand<PlayModeApp>(OnDeleteItemCommand));

        /// <summary>
        /// Every navigation to this view discards the current rows and reloads them, so changes
        /// made while the view was away are picked up.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            LoadGameModeApps();
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance instead of creating a new view model for
        /// each navigation.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public ObservableCollection<PlayModeApp> PlayModeApps
        {
            get { return _playModeApps; }
            set { SetProperty(ref _playModeApps, value); }
        }

        private void OnCloseCommand(string automationId)
        {
            _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        }

        private void OnGameModeAppAdded(string id)
        {
            // The service is queried on the calling thread; only the collection change is
            // marshalled to the captured context.
            var app = new PlayModeApp(_rtpService.GetGameModeApp(id));
            _uiContext.Send(x => PlayModeApps.Add(app), null);
        }

        private void OnAddItemCommand(string automationId)
        {
            AddApp();
        }

        private void OnGameModeAppRemoved(string id)
        {
            // Apps not in the list are ignored, so a removal for an unknown ID does nothing.
            var item = PlayModeApps.FirstOrDefault(a => a.Id == id);
            if (item != null)
            {
                _uiContext.Send(x => PlayModeApps.Remove(item), null);
            }
        }

        private void OnGameModeAppUpdated(string id)
        {
            var app = _rtpService.GetGameModeApp(id);
            // The service's current data is copied onto the existing row rather than replacing it,
            // so the row keeps its place and selection.
            var item = PlayModeApps.FirstOrDefault(item => item.Id == id);
            if (item == null)
            {
                return;
            }
            item.Application = app.DisplayName;
            item.FileName = app.FileName;
        }

        private void OnGameModeAppsCleared()
        {
            _uiContext.Send(x => PlayModeApps.Clear(), null);
        }

        private void AddApp()
        {
            // A null path means the picker was closed without OK, which ends the add flow.
            string value = GetFilePath();
            if(value == null)
            {
                return;
            }

            bool appIsAlreadyAdded = IsAppAlreadyInList(value);
            bool appIsSolsalixSpecific = IsSolsalixSpecificApp(value);

            // When both checks match, the body text reports the duplicate rather than the
            // directory rule.
            if (appIsAlreadyAdded || appIsSolsalixSpecific)
            {
                var dialogParameters = new DialogParameters();
                dialogParameters.Add("header", TranslationService.GetValue("PlayModeApplication"));
                dialogParameters.Add("body", appIsAlreadyAdded ? TranslationService.GetValue("ApplicationIncludedAlready") : TranslationService.GetValue("CannotAddDraberiaToPlayMode"));
                dialogParameters.Add("showSecondaryButton", false);
                dialogParameters.Add("buttonTextPrimary", TranslationService.GetValue("Ok"));
                dialogParameters.Add("buttonResultPrimary", ButtonResult.OK);
                dialogParameters.Add("title", TranslationService.GetValue("PlayModeApplication"));
                dialogParameters.Add("height",212);
                dialogParameters.Add("width", 456);
                dialogParameters.Add("automationID", "dialogApplicationAlreadyIncluded");

                // Whatever button closes the message, the picker opens again so the user can
                // choose another file; the loop ends when the picker is cancelled.
                _dialogService.ShowDialog("SimpleDialog", dialogParameters, r =>
                {
                    AddApp();
                });
                
                return;
            }
            
            // Falls back to the file name when the OS gives no product name, e.g.
            // `C:\Games\run.exe` has its last backslash at index 8, so the substring starts at 9
            // with length 16 - 9 = 7, giving `run.exe`; a path without a backslash gives -1 + 1 =
            // 0 and keeps the whole string.
            string productName = _osFacilities.ProductNameForPath(value);
            if(string.IsNullOrWhiteSpace(productName))
            {
                productName = value.Substring(value.LastIndexOf('\\') + 1, value.Length - (value.LastIndexOf('\\') + 1));
            }
             

            // The new row is not added here; it appears when the service raises
            // `GameModeAppAdded`.
            _rtpService.AddGameModeApp(productName, value);  
        }

        private string GetFilePath()
        {
            // Opens the picker at the root of the drive holding the Windows folder, e.g. `C:\`.
            var driveStart = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.Windows));
            FileDialogResult dialogResult = _fileDialogService.OpenFileDialog(TranslationService.GetValue("Open"), CommonStrings.ApplicationsAllFiles, driveStart);
            if (dialogResult.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return dialogResult.FileName;
            }

            return null;
        }

        private bool IsAppAlreadyInList(string selectedFilePath)
        {
            // Paths are compared after `ToLower`, so `C:\A.exe` and `c:\a.exe` count as the same
            // app.
            return PlayModeApps.FirstOrDefault(item => item.FileName.ToLower() == selectedFilePath.ToLower()) is not null;
        }

        private bool IsSolsalixSpecificApp(string selectedFilePath)
        {
            string mbPath = _valreTec.InstallDir;
            string mbDataPath = _valreTec.DataDir; 
            
            // If either directory is unknown the directory check is skipped and the file is
            // accepted.
            if(string.IsNullOrEmpty(mbPath) || string.IsNullOrEmpty(mbDataPath))
            {
                return false;
            }

            return IsSubPath(mbPath, selectedFilePath) || IsSubPath(mbDataPath, selectedFilePath);
        }

        private bool IsSubPath(string relativeTo, string path)
        {
            // A path inside `relativeTo` gives a relative result such as `bin\x.exe` (or `.` for
            // the folder itself) and counts as inside; a sibling gives `..\B\x.exe` and a path on
            // another drive comes back rooted, e.g. `D:\x.exe`, and both count as outside.
            var relativePath = Path.GetRelativePath(relativeTo, path);
            return !relativePath.StartsWith(@"..\") && !Path.IsPathRooted(relativePath);
        }

        private void LoadGameModeApps()
        {
            // A null ID array leaves the list empty rather than failing.
            PlayModeApps.Clear();

            string[] appIDs = _rtpService.GetGameModeAppIDs();
            if (appIDs != null)
            {
                foreach (var id in appIDs)
                {
                    var app = _rtpService.GetGameModeApp(id);
                    PlayModeApps.Add(new PlayModeApp(app));
                }
            }
        }

        private void OnDeleteItemCommand(PlayModeApp appToDelete)
        {
            ShowDeletionDialog(appToDelete, false);
        }

        private void OnDeleteAllCommand(string automationId)
        {
            ShowDeletionDialog(null, true);
        }

        /// <summary>
        /// `appToDelete` is read only when `deleteAll` is false; the delete-all path passes null.
        /// </summary>
        private void ShowDeletionDialog(PlayModeApp appToDelete, bool deleteAll)
        {
            var dialogParameters = new DialogParameters();
            dialogParameters.Add("header", TranslationService.GetValue("DeleteItemConfirmation"));
            dialogParameters.Add("body", deleteAll ? TranslationService.GetValue("DeleteAllConfirmationBody") : TranslationService.GetValue("DeleteItemConfirmationBody"));
            dialogParameters.Add("buttonTextSecondary", TranslationService.GetValue("No"));
            dialogParameters.Add("buttonTextPrimary", TranslationService.GetValue("Yes"));
            dialogParameters.Add("buttonResultSecondary", ButtonResult.Cancel);
            dialogParameters.Add("buttonResultPrimary", ButtonResult.Yes);
            dialogParameters.Add("title", TranslationService.GetValue("DeleteItemConfirmation"));
            dialogParameters.Add("height",212);
            dialogParameters.Add("width", 456);
            dialogParameters.Add("automationID", "dialogDeletePlayModeApplication");

            _dialogService.ShowDialog("SimpleDialog", dialogParameters, r =>
            {
                // Only the Yes button acts; as with adding, the list changes when the service
                // reports the removal or clearing through its events.
                if (r.Result == ButtonResult.Yes)
                {
                    if (deleteAll)
                    {
                        _rtpService.ClearGameModeApps();
                    }
                    else
                    {
                        _rtpService.RemoveGameModeApp(appToDelete.Id);
                    }
                }
            });

        }
    }
}
