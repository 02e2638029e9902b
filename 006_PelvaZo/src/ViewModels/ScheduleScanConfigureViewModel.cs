/*
 * Drives the custom-options step of the schedule-scan flow. It restores scan choices and checked
 * folders from the navigation parameters and builds a folder tree with one root per drive. On Next
 * it writes the choices and the checked folders into the shared ScanParameters object, then
 * publishes a DisplaySecondaryModalEvent that opens the time-and-date step with that object.
 * OnNavigatedTo must run before Next, because _scanParameters is only assigned from the incoming
 * parameters. Choosing rootkit scanning without the system drive root checked shows an error
 * dialog and keeps the flow on this step. In editing mode, the scan being edited and its original
 * parameters are passed forward alongside the shared object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using static PelvaZo.Enums.Enums;
using _PupPumHandling = Draberia.Protection.Interop._PupPumHandling;
using _ScanType = Draberia.Protection.Interop._ScanType;

namespace PelvaZo.ViewModels
{
    public class ScheduleScanConfigureViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IOSFacilities _osFacilities;
        private readonly IDialogService _dialogService;
        private readonly ICustomizationService _customizationService;

        private ScanParameters _scanParameters;
        private DelegateCommand _backCommand;
        private DelegateCommand _nextCommand;
        private DelegateCommand _checkedCommand;
        private DelegateCommand<string> _closeCommand;
        private bool _scanForRootkits;
        /// <summary>
        /// With three options on and rootkit scanning off by default, Next starts out enabled even
        /// before any folder is checked.
        /// </summary>
        private bool _scanMemoryObjects = true;
        private bool _scanRegistryStartupItems = true;
        private bool _scanWithinArchives = true;
        private bool _showHiddenFiles;
        private bool _showBackButton = true;
        private bool _hideScanForRootkits;
        private bool _editingMode;
        /// <summary>
        /// Both handling values default to quarantine, and HandlingOptions lists the three choices
        /// offered, with quarantine first.
        /// </summary>
        private _PupPumHandling _pumHandling = _PupPumHandling.PUM_Quarantine;
        private _PupPumHandling _pupHandling = _PupPumHandling.PUM_Quarantine;
        private _PupPumHandling[] _handlingOptions = new[] { _PupPumHandling.PUM_Quarantine, _PupPumHandling.PUM_Ignore, _PupPumHandling.PUM_Remove };
        private ScanParameters _originalScanParameters;
        private ScheduledScan _scanToEdit;
        /// <summary>
        /// Holds one root node per drive, filled by LoadDirectories; GetSelectedFoldersList reads
        /// the checked folders back from these roots.
        /// </summary>
        public ObservableCollection<DirectoryModel> TreeModel { get; set; } = new ObservableCollection<DirectoryModel>();

        public ScheduleScanConfigureViewModel(IEventAggregator eventAggregator, IOSFacilities osFacilities, IDialogService dialogService, ICustomizationService customizationService)
        {
            _eventAggregator = eventAggregator;
            _osFacilities = osFacilities;
            _dialogService = dialogService;
            _customizationService = customizationService;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The customization only controls whether the rootkit option is visible;
            // ScanForRootkits keeps whatever value InitializeValues gives it.
            HideScanForRootkits = _customizationService.GetCustomizations(CustomizableModule.ScanScheduler).Contains(CustomizationType.ScanScheduleDisableHyrdraScan);
            InitializeValues(navigationContext.Parameters);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance while it is still in the region, which
            // is why InitializeValues clears TreeModel before filling it.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public DelegateCommand BackCommand => _backCommand ?? (_backCommand = new DelegateCommand(OnBackCommand));

        /// <summary>
        /// AreAnyOptionsSelected raises no change notification of its own, so each option setter
        /// and CheckedCommand call RaiseCanExecuteChanged explicitly.
        /// </summary>
        public DelegateCommand NextCommand => _nextCommand ?? (_nextCommand = new DelegateCommand(OnNextCommand).ObservesCanExecute(() => AreAnyOptionsSelected));

        /// <summary>
        /// Gives the view a way to re-check Next when folder checks change, since NextCommand does
        /// not observe changes inside TreeModel.
        /// </summary>
        public DelegateCommand CheckedCommand => _checkedCommand ?? (_checkedCommand = new DelegateCommand(() => NextCommand.RaiseCanExecuteChanged()));

        public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand));

        public bool KeepAlive => false;

        public bool ScanMemoryObjects
        {
            get => _scanMemoryObjects;
            set
            {
                SetProperty(ref _scanMemoryObjects, value);
                NextCommand.RaiseCanExecuteChanged();
            }
        }

        public bool ScanRegistryStartupItems
        {
            get => _scanRegistryStartupItems;
            set
            {
                SetProperty(ref _scanRegistryStartupItems, value);
                NextCommand.RaiseCanExecuteChanged();
            }
        }

        public bool ScanWithinArchives
        {
            get => _scanWithinArchives;
            set
            {
                SetProperty(ref _scanWithinArchives, value);
                NextCommand.RaiseCanExecuteChanged();
            }
        }

        public bool ScanForRootkits
        {
            get => _scanForRootkits;
            set
            {
                SetProperty(ref _scanForRootkits, value);
                NextCommand.RaiseCanExecuteChanged();
            }
        }

        public _PupPumHandling PumHandling
        {
            get => _pumHandling;
            set => SetProperty(ref _pumHandling, value);
        }

        public _PupPumHandling PupHandling
        {
            get => _pupHandling;
            set => SetProperty(ref _pupHandling, value);
        }

        public _PupPumHandling[] HandlingOptions
        {
            get => _handlingOptions;
            set => SetProperty(ref _handlingOptions, value);
        }
        public bool ShowBackButton
        {
            get => _showBackButton;
            set => SetProperty(ref _showBackButton, value);
        }

        public bool HideScanForRootkits
        {
            get => _hideScanForRootkits;
            set => SetProperty(ref _hideScanForRootkits, value);
        }

        private void OnBackCommand()
        {
            // Returns to the scan-type step with no parameters, so choices made here are not
            // carried back.
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScheduleScan, null);
        }

        private void OnNextCommand()
        {
            // SetScanParameters may show the rootkit error dialog; the same root and rootkit test
            // is repeated below to decide whether to move on.
            SetScanParameters();

            var folderList = GetSelectedFoldersList();

            // Moves on when the system drive root is checked or rootkit scanning is off; otherwise
            // the flow stays here behind the error dialog.
            if (RootSelected(folderList) || !ScanForRootkits)
            {
                var navigationParameters = new NavigationParameters
                {
                    { "scanType", _scanParameters.ScanType },
                    { "scanParameters", _scanParameters }
                };

                // In editing mode, the edited scan and its original parameters travel with the
                // request so the next step can update that scan rather than add a new one.
                if (_editingMode)
                {
                    navigationParameters.Add("scanToEdit", _scanToEdit);
                    navigationParameters.Add("origScanParameters", _originalScanParameters);
                }

                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScheduleScanTimeDate, navigationParameters);
            }
        }

        private void OnCloseCommand(string automationId)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        /// <summary>
        /// Needs the exact root string in the list. For a system directory of C:\Windows\system32
        /// the root is C:\, which matches a checked drive node (its path comes from
        /// DirectoryInfo.FullName) but not a checked C:\Users on its own.
        /// </summary>
        private bool RootSelected(List<string> folderList)
        {
            var systemRoot = Path.GetPathRoot(Environment.SystemDirectory);
            return folderList.Contains(systemRoot);
        }

        private void SetScanParameters()
        {
            // A single option covers both startup items and the registry, so both fields get the
            // same value.
            _scanParameters.ScanStartup = ScanRegistryStartupItems;
            _scanParameters.ScanRegistry = ScanRegistryStartupItems;
            _scanParameters.ScanArchives = ScanWithinArchives;
            _scanParameters.ScanMemory = ScanMemoryObjects;
            _scanParameters.PumHandling = PumHandling;
            _scanParameters.PupHandling = PupHandling;

            var folderList = GetSelectedFoldersList();

            // Rootkit scanning needs the system drive root checked. When it is not, ScanRootkit is
            // left as it was and a simple dialog reports the problem; its result is ignored.
            if (!RootSelected(folderList) && ScanForRootkits)
            {
                var dialogParameters = new DialogParameters
                    {
                    { "title", TranslationService.GetValue("CustomScanOptionsError") },
                    { "header", TranslationService.GetValue("CustomScanOptionsErrorNotificationHeader") },
                    { "body", TranslationService.GetValue("CustomScanOptionsErrorNotificationBody") },
                    { "buttonTextPrimary", TranslationService.GetValue("Ok") },
                    { "buttonResultPrimary", ButtonResult.OK },
                    { "showSecondaryButton", false },
                    { "height", 240 },
                    { "width", 456 },
                    { "automationID", "dialogCustomScanOptionsError" }
                };

                _dialogService.ShowDialog("SimpleDialog", dialogParameters, (r) => { });
            }
            else
            {
                _scanParameters.ScanRootkit = ScanForRootkits;
            }

            // The same ScanParameters object travels between both steps, so its paths are set
            // anew from the tree on each Next.
            _scanParameters.ClearCustomScanPaths();
            foreach (var folder in folderList)
            {
                _scanParameters.AddCustomScanPath(folder);
            }
        }

        private void LoadDirectories(List<string> folders)
        {
            // An Explorer Advanced Hidden value of 1 is taken to mean hidden folders are shown; a
            // missing value or any other value keeps them hidden in the tree.
            object keyValue = _osFacilities.ReadRegistryValueData(CommonStrings.RegistryWindowsExplorerAdvanced, "Hidden");
            _showHiddenFiles = false;
            if (keyValue != null && (int)keyValue == 1)
            {
                _showHiddenFiles = true;
            }
            // Each drive becomes one root node named and keyed by its root path, such as C:\.
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                var directory = new DirectoryInfo(drive.Name);
                var rootDirectory = new DirectoryModel(true, _showHiddenFiles)
                {
                    Name = directory.Name,
                    DirectoryPath = directory.FullName
                };
                // Hands each root only the checked paths that begin with its own path, so D:\Data
                // goes to the D:\ node; the match is a plain, case-sensitive prefix test.
                rootDirectory.AddCheckedFolders(folders.Where(x => x.StartsWith(rootDirectory.DirectoryPath)).ToList());
                // A drive's folders are read at once, so a drive that has some shows it can be expanded.
                rootDirectory.LoadChildren();
                TreeModel.Add(rootDirectory);
            }
        }

        private void InitializeValues(NavigationParameters navigationParameters)
        {
            // Clearing first keeps a reused instance from listing every drive twice.
            TreeModel.Clear();
            var checkedFolders = new List<string>();

            // When no scanParameters entry comes in, any object already held by a reused instance
            // stays in place.
            if (navigationParameters.ContainsKey("scanParameters"))
            {
                _scanParameters = navigationParameters.GetValue<ScanParameters>("scanParameters");
            }
            
            // The time-and-date step's Back sends loadScanParameters for a new scan, so this
            // step's earlier choices are restored from the shared object.
            if (navigationParameters.TryGetValue<bool>("loadScanParameters", out var loadScanParameters) && loadScanParameters)
            {
                checkedFolders = _scanParameters.GetCustomScanPaths();
                ScanForRootkits = _scanParameters.ScanRootkit;
                ScanWithinArchives = _scanParameters.ScanArchives;
                ScanMemoryObjects = _scanParameters.ScanMemory;
                ScanRegistryStartupItems = _scanParameters.ScanRegistry;
                PupHandling = _scanParameters.PupHandling;
                PumHandling = _scanParameters.PumHandling;
            }

            // This block runs after the load block, so in editing mode the choices and checked
            // folders come from the original parameters, overriding anything just loaded, and the
            // Back button is hidden.
            if (navigationParameters.ContainsKey("scanToEdit"))
            {
                _scanToEdit = navigationParameters.GetValue<ScheduledScan>("scanToEdit");
                _originalScanParameters = navigationParameters.GetValue<ScanParameters>("origScanParameters");
                _editingMode = true;
                ShowBackButton = false;

                checkedFolders = _originalScanParameters.GetCustomScanPaths();
                ScanForRootkits = _originalScanParameters.ScanRootkit;
                ScanWithinArchives = _originalScanParameters.ScanArchives;
                ScanMemoryObjects = _originalScanParameters.ScanMemory;
                ScanRegistryStartupItems = _originalScanParameters.ScanRegistry;
                PupHandling = _originalScanParameters.PupHandling;
                PumHandling = _originalScanParameters.PumHandling;
            }

            // The tree is built only once checkedFolders is settled; Next is then re-checked
            // because the restored options may have changed its state.
            LoadDirectories(checkedFolders);
            NextCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// True if any scan option is on or any folder is checked; with all four options off and no
        /// folder checked, Next is disabled.
        /// </summary>
        private bool AreAnyOptionsSelected => ScanMemoryObjects || ScanRegistryStartupItems || ScanWithinArchives || ScanForRootkits || GetSelectedFoldersList().Count > 0;

        /// <summary>
        /// Collects checked paths from every drive root in tree order; an empty tree gives an empty
        /// list.
        /// </summary>
        private List<string> GetSelectedFoldersList()
        {
            var selectedFolders = new List<string>();

            foreach (var directory in TreeModel)
            {
                selectedFolders.AddRange(directory.GetSelectedFolders());
            }

            return selectedFolders;
        }
    }
}
