/*
 * Saves one file or folder path as an exclusion with three protection components: real-time,
 * ransomware and the scanner. Without an "exclusion" parameter the path is new, and it is added to
 * all three with the file or folder type chosen by whether a directory exists at that path. With
 * one, each component that already holds the entry replaces it under its existing type. The path
 * comes from typing or from the file or folder dialog, and every change re-evaluates Save. Back
 * returns to the type picker in the same region; Cancel and a finished Save close the modal.
 */
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Draberia.Protection.Interop;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System.IO;
using System.Linq;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// View model for adding a file or folder to the allow list (real-time protection, ransomware
    /// protection and scans), or editing one when navigation passes an "exclusion" item (the
    /// ExclusionListFile modal). Written as AllowList_AddApplicationViewModel.
    /// </summary>
    public class AllowList_AddFileOrFolderViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        readonly IEventAggregator _eventAggregator;
        readonly IRegionManager _regionManager;
        readonly IRTPService _rtpService;
        readonly IARWService _arwService;
        readonly IScannerController _scannerController;
        readonly IFileDialogService _fileDialogService;
        private DelegateCommand<string>? _cancelCommand;
        private DelegateCommand<string>? _backCommand;
        private DelegateCommand<string>? _browseCommand;
        private DelegateCommand<string>? _browseFolderCommand;
        private DelegateCommand<string>? _deleteCommand;
        private DelegateCommand<string>? _saveCommand;

        private bool _isEditing;
        /// <summary>
        /// Set only in OnNavigatedTo when editing, and read in ExecuteSaveCommand only while
        /// IsEditing is true, so the add path never touches it.
        /// </summary>
        private AllowListItem _editingItem;

        private string _resource = "";

        public AllowList_AddFileOrFolderViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IRTPService rtpService, IARWService arwService, IScannerController scannerController, IFileDialogService fileDialogService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _rtpService = rtpService;
            _arwService = arwService;
            _scannerController = scannerController;
            _fileDialogService = fileDialogService;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Without the key the view stays in add mode with an empty Resource, and Save stays
            // disabled.
            if (navigationContext.Parameters.ContainsKey("exclusion"))
            {
                _editingItem = navigationContext.Parameters.GetValue<AllowListItem>("exclusion");
                // Assigning through the setter refreshes Save's can-execute for the stored
                // location.
                Resource = _editingItem.Location;
                IsEditing = true;
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public bool KeepAlive => false;

        public DelegateCommand<string> CancelCommand => _cancelCommand ??= new DelegateCommand<string>(ExecuteCancelCommand);
        public DelegateCommand<string> BackCommand => _backCommand ??= new DelegateCommand<string>(ExecuteBackCommand);
        public DelegateCommand<string> BrowseCommand => _browseCommand ??= new DelegateCommand<string>(ExecuteBrowseCommand);
        public DelegateCommand<string> BrowseFolderCommand => _browseFolderCommand ??= new DelegateCommand<string>(ExecuteBrowseFolderCommand);
        public DelegateCommand<string> DeleteCommand => _deleteCommand ??= new DelegateCommand<string>(ExecuteDeleteCommand);

        /// <summary>
        /// Save is enabled only while Resource is non-empty.
        /// </summary>
        public DelegateCommand<string> SaveCommand => _saveCommand ?? (_saveCommand =
            new DelegateCommand<string>(ExecuteSaveCommand)).ObservesCanExecute(() => CanExecuteSave);

        public bool IsEditing
        {
            get => _isEditing;
            set => SetProperty(ref _isEditing, value);
        }

        public string Resource
        {
            get => _resource;
            set {
                SetProperty(ref _resource, value);
                // CanExecuteSave is computed and raises no change notification of its own, so the
                // command is told directly. Before SaveCommand is first read there is no command
                // to notify.
                _saveCommand?.RaiseCanExecuteChanged();
            }
        }

        public bool CanExecuteSave => !string.IsNullOrEmpty(Resource);

        private void ExecuteCancelCommand(string automationId)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void ExecuteBackCommand(string automationId)
        {
            // Navigates inside the same modal region instead of closing, so the modal stays open
            // on the type picker.
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "AllowList_SelectTypeView");
        }

        private void ExecuteBrowseCommand(string automationId)
        {
            var fileDialogResult = _fileDialogService.OpenFileDialog(TranslationService.GetValue("Addafile"), CommonStrings.AllFiles, "");
            // A cancelled dialog or an empty file name leaves the current path unchanged; the
            // folder dialog below follows the same rule.
            if (fileDialogResult.DialogResult == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(fileDialogResult.FileName))
            {
                Resource = fileDialogResult.FileName;
            }
        }

        private void ExecuteBrowseFolderCommand(string automationId)
        {
            var fileDialogResult = _fileDialogService.OpenDirectoryDialog();
            if (fileDialogResult.DialogResult == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(fileDialogResult.SelectedPath))
            {
                Resource = fileDialogResult.SelectedPath;
            }
        }

        /// <summary>
        /// This only clears the path field; the stored exclusion is untouched until Save.
        /// </summary>
        private void ExecuteDeleteCommand(string automationId)
        {
            // Clearing the path also disables Save through the setter.
            Resource = "";
        }

        private void ExecuteSaveCommand(string automationId)
        {
            if (IsEditing)
            {
                // These components have no update: each one holding the entry drops it and takes
                // the new path under the type it had. The list's events change the row meanwhile.
                foreach (var (controllerType, id) in _editingItem.ControllerTypes.ToList())
                {
                    switch (controllerType)
                    {
                        case ProtectionControllerType.RTP:
                            // The old type is read first, while the entry still exists, and the
                            // old path is discarded because Resource replaces it. For example, a
                            // folder exclusion stays a folder exclusion even if Resource now names
                            // a file.
                            _rtpService.GetExclusion(id, out var rtpType, out _);
                            _rtpService.RemoveExclusion(id);
                            _rtpService.AddExclusion(rtpType, Resource);
                            break;
                        case ProtectionControllerType.ARW:
                            _arwService.GetExclusion(id, out var arwType, out _);
                            _arwService.RemoveExclusion(id);
                            _arwService.AddExclusion(arwType, Resource);
                            break;
                        case ProtectionControllerType.Scanner:
                            _scannerController.GetScanExclusion(id, out var scanType, out _);
                            _scannerController.RemoveScanExclusion(id);
                            _scannerController.AddScanExclusion(scanType, Resource);
                            break;
                    }
                }
            }
            else
            {
                // As the allow list's restore adds a file or a folder to each component; the
                // allow list's telemetry names only websites and applications.
                _eventAggregator.GetEvent<ScrollToLatestAllowListItemEvent>().Publish();
                // Directory.Exists is false for a file, for a missing path and for one that cannot
                // be accessed, so anything that is not an existing directory is added as a file.
                // For example, C:\Tools gets the three FOLDER types only if that directory exists.
                bool isFolder = Directory.Exists(Resource);
                _rtpService.AddExclusion(isFolder ? _RtpExclusionType.RTP_EXCLUSION_FOLDER : _RtpExclusionType.RTP_EXCLUSION_FILE, Resource);
                _arwService.AddExclusion(isFolder ? _ArwExclusionType.ARW_EXCLUSION_FOLDER : _ArwExclusionType.ARW_EXCLUSION_FILE, Resource);
                _scannerController.AddScanExclusion(isFolder ? _ScanExclusionType.SCAN_EXCLUSION_FOLDER : _ScanExclusionType.SCAN_EXCLUSION_FILE, Resource);
            }

            // Both branches close the modal, and no result is passed back.
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
