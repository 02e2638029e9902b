/*
 * Drives a two-tab dialog that either writes the allow list to a JSON file in a chosen folder or
 * restores it from a chosen JSON file. Navigation parameters pick the starting tab, the telemetry
 * source and the list to back up, and each tab then steps through its own state enum. Every state
 * change, tab switch or acknowledgement toggle runs an UpdateButtonsStates overload, which
 * rewrites the shared Cancel/Confirm/Done buttons and locks the other tab once an operation has
 * started. Confirm runs the backup or the awaited restore depending on the selected tab, and the
 * outcome is shown through translated texts and sent as telemetry events.
 */
using PelvaZo.Core;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Microsoft.EntityFrameworkCore;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// KeepAlive is false, so the region drops this instance when navigated away from, and every
    /// opening of the dialog starts from the field defaults below.
    /// </summary>
    public class AllowListBackupRestoreViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        readonly IEventAggregator _eventAggregator;        
        readonly IAmplitudeService _amplitudeService;
        readonly IFileDialogService _fileDialogService;
        readonly IAllowListService _allowListService;

        private DelegateCommand? _cancelCommand;
        private DelegateCommand? _browseBackupCommand;
        private DelegateCommand? _browseRestoreCommand;
        private DelegateCommand? _confirmCommand;
        private DelegateCommand? _doneCommand;

        /// <summary>
        /// Filled only from the "allowList" navigation parameter; ExecuteBackup passes it to the
        /// service and reads its Count for the success text.
        /// </summary>
        private List<AllowListItem>? _allowList;
        private int _selectedTabIndex;
        private bool _cancelVisible = true;
        private bool _confirmVisible = true;
        private bool _doneVisible;
        private bool _confirmEnabled;
        private bool _doneEnabled;

        private bool _backupTabEnabled = true;
        private bool _restoreTabEnabled = true;

        /// <summary>
        /// Appended to whatever folder the user picks, so a backup always writes a file with this
        /// name inside the chosen directory.
        /// </summary>
        private readonly string _backupFilename = "Allowlist.json";

        private AllowListBackupState _backupState;
        private string _backupInformation;
        private string _pathToBackup;

        private AllowListRestoreState _restoreState;
        private bool _acknowledgeRestore;
        private string _restoreInformation;
        private string _importPath;

        /// <summary>
        /// Joined with a tab name for the "Show InAppDialog" event, giving for example
        /// "dialogBackupRestoreAllowList.tabRestore".
        /// </summary>
        private readonly string _rootTelemetry = "dialogBackupRestoreAllowList";
        private readonly string _tabBackup = "tabBackup";
        private readonly string _tabRestore = "tabRestore";
        private string _navigationSource = string.Empty;

        public AllowListBackupRestoreViewModel(IEventAggregator eventAggregator, IAmplitudeService amplitudeService, IFileDialogService fileDialogService, IAllowListService allowListService)
        {
            _eventAggregator = eventAggregator;            
            _amplitudeService = amplitudeService;
            _fileDialogService = fileDialogService;
            _allowListService = allowListService;
        }

        public bool KeepAlive => false;

        /// <summary>
        /// Each command is created on first read and cached after that. None has a can-execute
        /// predicate, so within this class the only gating is the visibility and enabled flags set
        /// by UpdateButtonsStates.
        /// </summary>
        public DelegateCommand CancelCommand => _cancelCommand ??= new DelegateCommand(ExecuteCancelCommand);
        public DelegateCommand BrowseBackupCommand => _browseBackupCommand ??= new DelegateCommand(ExecuteBrowseBackupCommand);
        public DelegateCommand BrowseRestoreCommand => _browseRestoreCommand ??= new DelegateCommand(ExecuteBrowseRestoreCommand);
        public DelegateCommand ConfirmCommand => _confirmCommand ??= new DelegateCommand(ExecuteConfirmCommand);
        public DelegateCommand DoneCommand => _doneCommand ??= new DelegateCommand(ExecuteDoneCommand);

        /// <summary>
        /// Index 0 is the backup tab and any other value is the restore tab.
        /// </summary>
        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set
            {
                SetProperty(ref _selectedTabIndex, value);
                // The return of SetProperty is ignored, so the layout of the newly selected tab's
                // current state is reapplied even when the index did not change.
                if (_selectedTabIndex == 0) UpdateButtonsStates(BackupState); else UpdateButtonsStates(RestoreState);
            }
        }
        public bool BackupTabEnabled { get => _backupTabEnabled; set => SetProperty(ref _backupTabEnabled, value); }
        public bool RestoreTabEnabled { get => _restoreTabEnabled; set => SetProperty(ref _restoreTabEnabled, value); }

        public AllowListBackupState BackupState
        {
            get => _backupState;
            set
            {
                SetProperty(ref _backupState, value);
                // Setting the state also rewrites the shared buttons and whether the restore tab
                // can be selected. The last state assigned, or the tab last selected, decides what
                // the buttons show.
                UpdateButtonsStates(value);
            }
        }
        public string BackupInformation { get => _backupInformation; set => SetProperty(ref _backupInformation, value); }
        public string PathToBackup { get => _pathToBackup; set => SetProperty(ref _pathToBackup, value); }

        public AllowListRestoreState RestoreState
        {
            get => _restoreState;
            set
            {
                SetProperty(ref _restoreState, value);
                UpdateButtonsStates(value);
            }
        }
        /// <summary>
        /// Matters only in SourceSelected, where Confirm is enabled only while this is true. It
        /// reapplies the restore layout whichever tab is selected.
        /// </summary>
        public bool AcknowledgeRestore
        {
            get => _acknowledgeRestore;
            set
            {
                SetProperty(ref _acknowledgeRestore, value);
                UpdateButtonsStates(RestoreState);
            }
        }
        public string RestoreInformation { get => _restoreInformation; set => SetProperty(ref _restoreInformation, value); }
        public string ImportPath { get => _importPath; set => SetProperty(ref _importPath, value); }

        public bool CancelVisible { get => _cancelVisible; set => SetProperty(ref _cancelVisible, value); }
        public bool ConfirmVisible { get => _confirmVisible; set => SetProperty(ref _confirmVisible, value); }
        public bool DoneVisible { get => _doneVisible; set => SetProperty(ref _doneVisible, value); }
        public bool ConfirmEnabled { get => _confirmEnabled; set => SetProperty(ref _confirmEnabled, value); }
        public bool DoneEnabled { get => _doneEnabled; set => SetProperty(ref _doneEnabled, value); }

        /// <summary>
        /// The tab is applied first so that the telemetry Content names the requested tab. Both
        /// states are then reset, and because the two initial layouts set the same button flags and
        /// enable both tabs, finishing with the restore reset leaves the right buttons whichever
        /// tab is shown.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // When "tab" is absent the index stays at 0, the backup tab. The enum's numeric value
            // is used directly as the tab index.
            if (navigationContext.Parameters.TryGetValue("tab", out AllowListBackupRestoreTab tab))
            {
                SelectedTabIndex = (int)tab;
            }

            if (navigationContext.Parameters.TryGetValue("navigationSource", out string navigationSource))
            {
                _navigationSource = navigationSource;
            }

            if (navigationContext.Parameters.TryGetValue("allowList", out List<AllowListItem> allowList))
            {
                _allowList = allowList;
            }

            // Source is the "navigationSource" parameter, or an empty string when none was passed.
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties()
            {
                Content = SelectedTabIndex == 0 ? _rootTelemetry + "." + _tabBackup : _rootTelemetry + "." + _tabRestore,
                Source = _navigationSource
            });

            BackupInformation = TranslationService.GetValue("BackupDescription");
            BackupState = AllowListBackupState.SelectDestination;

            RestoreInformation = TranslationService.GetValue("RestoreDescription");
            RestoreState = AllowListRestoreState.SelectSource;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Backup layout table: the backup tab is always enabled, and the restore tab is disabled
        /// from BackupInProgress onward, so the user cannot switch tabs mid-operation or
        /// afterwards. A value not listed here leaves every flag as it was.
        /// </summary>
        private void UpdateButtonsStates(AllowListBackupState backupState)
        {
            BackupTabEnabled = true;
            switch (backupState)
            {
                case AllowListBackupState.SelectDestination:
                    CancelVisible = true;
                    ConfirmVisible = true;
                    DoneVisible = false;
                    ConfirmEnabled = false;
                    DoneEnabled = false;
                    RestoreTabEnabled = true;
                    break;
                case AllowListBackupState.DestinationSelected:
                    CancelVisible = true;
                    ConfirmVisible = true;
                    DoneVisible = false;
                    ConfirmEnabled = true;
                    DoneEnabled = false;
                    RestoreTabEnabled = true;
                    break;
                case AllowListBackupState.BackupInProgress:
                    CancelVisible = false;
                    ConfirmVisible = false;
                    DoneVisible = true;
                    ConfirmEnabled = false;
                    DoneEnabled = false;
                    RestoreTabEnabled = false;
                    break;
                case AllowListBackupState.BackupCompleted:
                    CancelVisible = false;
                    ConfirmVisible = false;
                    DoneVisible = true;
                    ConfirmEnabled = false;
                    DoneEnabled = true;
                    RestoreTabEnabled = false;
                    break;
                // After a failure Done is shown but disabled, so Cancel is the only way to close.
                case AllowListBackupState.BackupFailed:
                    CancelVisible = true;
                    ConfirmVisible = false;
                    DoneVisible = true;
                    ConfirmEnabled = false;
                    DoneEnabled = false;
                    RestoreTabEnabled = false;
                    break;
            }
        }

        /// <summary>
        /// Mirrors the backup table with the tabs swapped. Once a restore starts the backup tab is
        /// disabled.
        /// </summary>
        private void UpdateButtonsStates(AllowListRestoreState restoreState)
        {
            RestoreTabEnabled = true;
            switch (restoreState)
            {
                case AllowListRestoreState.SelectSource:
                    CancelVisible = true;
                    ConfirmVisible = true;
                    DoneVisible = false;
                    ConfirmEnabled = false;
                    DoneEnabled = false;
                    BackupTabEnabled = true;
                    break;
                case AllowListRestoreState.SourceSelected:
                    CancelVisible = true;
                    ConfirmVisible = true;
                    DoneVisible = false;
                    // Example: after a file is picked Confirm stays disabled until
                    // AcknowledgeRestore is set to true, whose setter reruns this method.
                    ConfirmEnabled = AcknowledgeRestore == true;
                    DoneEnabled = false;
                    BackupTabEnabled = true;
                    break;
                case AllowListRestoreState.RestoreInProgress:
                    CancelVisible = false;
                    ConfirmVisible = false;
                    DoneVisible = true;
                    ConfirmEnabled = false;
                    DoneEnabled = false;
                    BackupTabEnabled = false;
                    break;
                case AllowListRestoreState.RestoreCompleted:
                    CancelVisible = false;
                    ConfirmVisible = false;
                    DoneVisible = true;
                    ConfirmEnabled = false;
                    DoneEnabled = true;
                    BackupTabEnabled = false;
                    break;
                case AllowListRestoreState.RestoreFailed:
                    CancelVisible = true;
                    ConfirmVisible = false;
                    DoneVisible = true;
                    ConfirmEnabled = false;
                    DoneEnabled = false;
                    BackupTabEnabled = false;
                    break;
            }

        }

        /// <summary>
        /// Cancel and Done publish the same close event, so they differ only in when
        /// UpdateButtonsStates shows them.
        /// </summary>
        private void ExecuteCancelCommand()
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        /// <summary>
        /// Opens a folder picker at the user's Documents folder. On OK, a folder such as C:\Data
        /// becomes C:\Data\Allowlist.json and Confirm is enabled. Any other result leaves the path
        /// and state unchanged.
        /// </summary>
        private void ExecuteBrowseBackupCommand()
        {
            var fileDialogResult = _fileDialogService.OpenDirectoryDialog(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
            if (fileDialogResult.DialogResult == DialogResult.OK)
            {
                PathToBackup = Path.Combine(fileDialogResult.SelectedPath, _backupFilename);
                BackupState = AllowListBackupState.DestinationSelected;
            }
        }

        /// <summary>
        /// The picker uses the JSON filter and starts in Documents. Only OK with a non-empty file
        /// name moves the state to SourceSelected; Confirm also needs the acknowledgement.
        /// </summary>
        private void ExecuteBrowseRestoreCommand()
        {
            var fileDialogResult = _fileDialogService.OpenFileDialog(TranslationService.GetValue("Open"), CommonStrings.JsonFiles, Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
            if (fileDialogResult.DialogResult == DialogResult.OK && !string.IsNullOrEmpty(fileDialogResult.FileName))
            {
                ImportPath = fileDialogResult.FileName;
                RestoreState = AllowListRestoreState.SourceSelected;
            }
        }

        /// <summary>
        /// The selected tab, not the states, decides which operation Confirm runs.
        /// </summary>
        private void ExecuteConfirmCommand()
        {
            if (SelectedTabIndex == 0)
            {
                ExecuteBackup();
            }
            else
            {
                ExecuteRestore();
            }
        }

        /// <summary>
        /// The backup call is synchronous. The in-progress state locks the restore tab and hides
        /// Cancel and Confirm before the service is called.
        /// </summary>
        private void ExecuteBackup()
        {
            BackupState = AllowListBackupState.BackupInProgress;
            var backupResult = _allowListService.BackupAllowList(PathToBackup, _allowList);
            if (backupResult.Success)
            {
                BackupState = AllowListBackupState.BackupCompleted;
                // The count shown comes from the list passed in, not from the service result.
                BackupInformation = string.Format(TranslationService.GetValue("BackupSuccessDescription"), _allowList.Count);

                _amplitudeService.AddEvent("Update AllowList", new AmplitudeEventProperties()
                {
                    Action = "backup",
                    Content = "json",
                    FileSize = backupResult.FileSize
                });
            }
            else
            {
                BackupState = AllowListBackupState.BackupFailed;
                BackupInformation = TranslationService.GetValue("BackupErrorDescription");
                _amplitudeService.AddEvent("Fail AllowList", new AmplitudeEventProperties()
                {
                    Action = "backup",
                    Reason = backupResult.ErrorMessage
                });
            }
        }

        /// <summary>
        /// The in-progress state and text are set before the await, so the locked layout, with Done
        /// shown but disabled, stays in place until the service returns.
        /// </summary>
        private async void ExecuteRestore()
        {
            RestoreState = AllowListRestoreState.RestoreInProgress;
            RestoreInformation = TranslationService.GetValue("RestoreInProgressDescription");
            var restoreResult = await _allowListService.RestoreAllowListAsync(ImportPath);
            if (restoreResult.Success)
            {
                RestoreState = AllowListRestoreState.RestoreCompleted;
                // The count shown here is the one reported by the service, unlike the backup path.
                RestoreInformation = string.Format(TranslationService.GetValue("RestoreSuccessDescription"), restoreResult.ItemsCount);

                _amplitudeService.AddEvent("Update AllowList", new AmplitudeEventProperties()
                {
                    Action = "restore",
                    Content = "json",
                    FileSize = restoreResult.FileSize
                });
            }
            else
            {
                RestoreState = AllowListRestoreState.RestoreFailed;
                RestoreInformation = TranslationService.GetValue("RestoreErrorDescription");
                _amplitudeService.AddEvent("Fail AllowList", new AmplitudeEventProperties()
                {
                    Action = "restore",
                    Reason = restoreResult.ErrorMessage
                });
            }
        }

        /// <summary>
        /// Enabled only in the Completed states, and closes the modal the same way Cancel does.
        /// </summary>
        private void ExecuteDoneCommand()
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
