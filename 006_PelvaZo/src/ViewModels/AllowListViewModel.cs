/*
 * Gathers the exclusions held by five protection engines (the MWAC, RTP, AE and ARW services and
 * the scanner controller) into one bindable list of AllowListItem rows and keeps that list in step
 * with them. Each navigation to the view clears and reloads the list through the same per-engine
 * Added handlers that later receive live events, then attaches all handlers until navigation away
 * detaches them. Rows are merged by Location, and each row's ControllerTypes maps every engine
 * holding the exclusion to that engine's own ID, which the update, removal and clear handlers use
 * to find rows. Row changes happen under one lock, and inserts and removals are sent through the
 * synchronization context captured at construction. Commands open dialogs or modals through the
 * event aggregator or ask engines to delete exclusions; they never edit the list themselves, since
 * rows leave it only through the removal and clear handlers.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class AllowListViewModel : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IDialogService _dialogService;
        private readonly IMWACService _mwacService;
        private readonly IRTPService _rtpService;
        private readonly IAEService _aeService;
        private readonly IARWService _arwService;
        private readonly IScannerController _scannerController;
        private readonly IAmplitudeService _amplitudeService;

        /// <summary>
        /// Captured when the view model is constructed, so construction has to happen on a thread
        /// that has a SynchronizationContext, because every insert and removal of a row is sent
        /// through this value.
        /// </summary>
        private readonly SynchronizationContext? _uiContext = SynchronizationContext.Current;

        #region Field Variable Declarations

        private DelegateCommand? _closeAllowListCommand;
        private DelegateCommand<string>? _addItemCommand;
        private DelegateCommand<string>? _deleteAllCommand;
        private DelegateCommand<AllowListItem>? _deleteItemCommand;
        private DelegateCommand<AllowListItem>? _editItemCommand;
        private DelegateCommand? _backupListCommand;
        private DelegateCommand? _restoreListCommand;

        /// <summary>
        /// Bound list of rows; the handlers below change its contents in place, and
        /// InitializeItemList empties it on each navigation.
        /// </summary>
        private ObservableCollection<AllowListItem> _allowList = [];
        private bool _hideHeader;
        /// <summary>
        /// Set by ScrollToItem to the first row inserted after a ScrollToLatestAllowListItemEvent
        /// arrives.
        /// </summary>
        private AllowListItem _itemToScrollTo;

        /// <summary>
        /// Armed by ScrollToLatestAllowListItemEvent and cleared only when ScrollToItem consumes
        /// it, so it stays set through merged adds and across navigations until a new row is
        /// actually inserted.
        /// </summary>
        private bool _shouldScrollToItem;
        /// <summary>
        /// Replaced on each OnNavigatedTo and disposed in OnNavigatedFrom, so the event
        /// subscription lives only while the view is shown.
        /// </summary>
        private IDisposable _scrollToLatestItemSubscription;

        /// <summary>
        /// Guards lookups in AllowList and changes to rows and their ControllerTypes dictionaries,
        /// so an add, update, remove or clear from one engine finishes before another handler
        /// starts its own lookup.
        /// </summary>
        private readonly object _locker = new object();
        #endregion

        public AllowListViewModel(IEventAggregator eventAggregator, IDialogService dialogService, IMWACService mwacService, IRTPService rtpService, IAEService aeService, IARWService arwService, IScannerController scannerController, IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;

            _mwacService = mwacService;
            _rtpService = rtpService;
            _aeService = aeService;
            _arwService= arwService;
            _scannerController = scannerController;
            _amplitudeService = amplitudeService;
        }

        #region INavigationAware
        /// <summary>
        /// Order matters: the list is cleared and reloaded before any handler is attached, and the
        /// scroll subscription comes last, so rows loaded here scroll into view only if the flag
        /// was left armed from an earlier visit.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _amplitudeService.AddEvent("Show AllowList", null);
            InitializeItemList();

            // True only when the parameter is present and its value is true; a missing parameter
            // gives false.
            HideHeader = navigationContext.Parameters.TryGetValue("HideHeader", out bool hideHeader) && hideHeader;

            // Subscribe to exclusion events
            _mwacService.ExclusionAdded += OnMWACExclusionAdded;
            _mwacService.ExclusionUpdated += OnMWACExclusionUpdated;
            _mwacService.ExclusionRemoved += OnMWACExclusionRemoved;
            _mwacService.ExclusionsCleared += OnMWACExclusionsCleared;
            _rtpService.ExclusionAdded += OnRTPExclusionAdded;
            _rtpService.ExclusionUpdated += OnRTPExclusionUpdated;
            _rtpService.ExclusionRemoved += OnRTPExclusionRemoved;
            _rtpService.ExclusionsCleared += OnRTPExclusionsCleared;
            // AE has no update event here, so only add, remove and clear events change AE rows.
            _aeService.ExclusionAdded += OnAEExclusionAdded;
            _aeService.ExclusionRemoved += OnAEExclusionRemoved;
            _aeService.ExclusionsCleared += OnAEExclusionsCleared;
            _arwService.ExclusionAdded += OnARWExclusionAdded;
            _arwService.ExclusionUpdated += OnARWExclusionUpdated;
            _arwService.ExclusionRemoved += OnARWExclusionRemoved;
            _arwService.ExclusionsCleared += OnARWExclusionsCleared;
            _scannerController.ScanExclusionAdded += OnScanExclusionAdded;
            _scannerController.ScanExclusionUpdated += OnScanExclusionUpdated;
            _scannerController.ScanExclusionRemoved += OnScanExclusionRemoved;
            _scannerController.ScanExclusionsCleared += OnScanExclusionsCleared;

            // If the user is navigating to the AllowList view to add an exclusion from a detection, we need to scroll to the item they just added
            _scrollToLatestItemSubscription = _eventAggregator.GetEvent<ScrollToLatestAllowListItemEvent>().Subscribe(
                () =>
                {
                    // Only arms the flag; the row to scroll to is chosen later, when
                    // AddExclusionToAllowList inserts a new row, and ThreadOption.UIThread makes
                    // this write run on the UI thread.
                    _shouldScrollToItem = true;
                },
                ThreadOption.UIThread);
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance when the region navigates to the view
        /// again, which is why OnNavigatedTo rebuilds the list from scratch and OnNavigatedFrom
        /// must detach every handler it attached.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Detaches exactly the handlers attached in OnNavigatedTo; a handler left attached would
        /// be attached a second time on the next visit, and each of its events would then be
        /// handled twice.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _amplitudeService.AddEvent("Close AllowList", null);
            _mwacService.ExclusionAdded -= OnMWACExclusionAdded;
            _mwacService.ExclusionUpdated -= OnMWACExclusionUpdated;
            _mwacService.ExclusionRemoved -= OnMWACExclusionRemoved;
            _mwacService.ExclusionsCleared -= OnMWACExclusionsCleared;
            _rtpService.ExclusionAdded -= OnRTPExclusionAdded;
            _rtpService.ExclusionUpdated -= OnRTPExclusionUpdated;
            _rtpService.ExclusionRemoved -= OnRTPExclusionRemoved;
            _rtpService.ExclusionsCleared -= OnRTPExclusionsCleared;
            _aeService.ExclusionAdded -= OnAEExclusionAdded;
            _aeService.ExclusionRemoved -= OnAEExclusionRemoved;
            _aeService.ExclusionsCleared -= OnAEExclusionsCleared;
            _arwService.ExclusionAdded -= OnARWExclusionAdded;
            _arwService.ExclusionUpdated -= OnARWExclusionUpdated;
            _arwService.ExclusionRemoved -= OnARWExclusionRemoved;
            _arwService.ExclusionsCleared -= OnARWExclusionsCleared;
            _scannerController.ScanExclusionAdded -= OnScanExclusionAdded;
            _scannerController.ScanExclusionUpdated -= OnScanExclusionUpdated;
            _scannerController.ScanExclusionRemoved -= OnScanExclusionRemoved;
            _scannerController.ScanExclusionsCleared -= OnScanExclusionsCleared;

            // Null-conditional because the field is only assigned in OnNavigatedTo.
            _scrollToLatestItemSubscription?.Dispose();
        }
        #endregion

        #region Bindable Commands
        public DelegateCommand CloseAllowListCommand
        {
            get
            {
                // The null-coalescing assignment builds each command once on first read, so every
                // binding receives the same instance.
                return _closeAllowListCommand ??= new DelegateCommand(() =>
                {
                    _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
                });
            }
        }

        public DelegateCommand<string> AddItemCommand
        {
            get
            {
                return _addItemCommand ??= new DelegateCommand<string>(ExecuteAddItemCommand);
            }
        }

        public DelegateCommand<string> DeleteAllCommand
        {
            get
            {
                return _deleteAllCommand ??= new DelegateCommand<string>(ExecuteDeleteAllCommand);
            }
        }

        public DelegateCommand<AllowListItem> DeleteItemCommand
        {
            get
            {
                return _deleteItemCommand ??= new DelegateCommand<AllowListItem>(ExecuteDeleteItemCommand);
            }
        }

        public DelegateCommand<AllowListItem> EditItemCommand
        {
            get
            {
                return _editItemCommand ??= new DelegateCommand<AllowListItem>(ExecuteEditItemCommand);
            }
        }

        public DelegateCommand BackupListCommand
        {
            get
            {
                return _backupListCommand ??= new DelegateCommand(ExecuteBackupListCommand);
            }
        }

        public DelegateCommand RestoreListCommand
        {
            get
            {
                return _restoreListCommand ??= new DelegateCommand(ExecuteRestoreListCommand);
            }
        }
        #endregion

        #region Bindable Properties

        public ObservableCollection<AllowListItem> AllowList
        {
            get { return _allowList; }
            set { SetProperty(ref _allowList, value); }
        }

        public bool HideHeader
        {
            get { return _hideHeader; }
            set { SetProperty(ref _hideHeader, value); }
        }

        public AllowListItem ItemToScrollTo
        {
            get { return _itemToScrollTo; }
            set { SetProperty(ref _itemToScrollTo, value); }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Only opens the type-selection modal; a new row enters the list solely through one of the
        /// ExclusionAdded handlers.
        /// </summary>
        private void ExecuteAddItemCommand(string automationId)
        {
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
                            .Publish(Enums.Enums.SecondaryModalType.AllowList_SelectType);
        }

        private void ExecuteDeleteAllCommand(string automationId)
        {
            DialogParameters dialogParams = new DialogParameters
                                            {
                                                { "header", TranslationService.GetValue("DeleteAllExclusionsConfirmation") },
                                                { "body", TranslationService.GetValue("DeleteAllExclusionsConfirmationBody") },
                                                { "buttonTextPrimary", TranslationService.GetValue("Yes") },
                                                { "buttonTextSecondary", TranslationService.GetValue("No") },
                                                { "buttonResultPrimary", ButtonResult.Yes },
                                                { "buttonResultSecondary", ButtonResult.No },
                                                { "title", TranslationService.GetValue("DeleteAllExclusionsConfirmation") },
                                                { "height", 210 },
                                                { "width", 460 },
                                                { "automationID", "dialogDeleteAllExclusionsConfirmation"}
                                            };

            // The callback clears all five engines only on Yes, and any other result does nothing.
            // No rows are removed here; they leave the list through the ExclusionsCleared
            // handlers.
            _dialogService.ShowDialog("SimpleDialog", dialogParams, r =>
            {
                if (r.Result == ButtonResult.Yes)
                {
                    // Delete all exclusions
                    _mwacService.ClearExclusions();
                    _rtpService.ClearExclusions();
                    _aeService.ClearExclusions();
                    _arwService.ClearExclusions();
                    _scannerController.ClearScanExclusions();
                }
            });
        }

        private void ExecuteDeleteItemCommand(AllowListItem item)
        {
            DialogParameters dialogParams = new DialogParameters
                                            {
                                                { "header", TranslationService.GetValue("DeleteExclusionConfirmation") },
                                                { "title", TranslationService.GetValue("DeleteExclusionConfirmation") },
                                                { "body", TranslationService.GetValue("DeleteExclusionConfirmationBody") },
                                                { "buttonTextPrimary", TranslationService.GetValue("Yes") },
                                                { "buttonTextSecondary", TranslationService.GetValue("No") },
                                                { "buttonResultPrimary", ButtonResult.Yes },
                                                { "buttonResultSecondary", ButtonResult.No },                  
                                                { "height", 210 },
                                                { "width", 460 },
                                                { "automationID", "dialogDeleteExclusionConfirmation"}
                                            };

            // On Yes, every engine listed in the row's ControllerTypes is asked to remove its own
            // ID, so a row merged from RTP and ARW sends two removal requests, one per engine.
            _dialogService.ShowDialog("SimpleDialog", dialogParams, r =>
            {
                if (r.Result == ButtonResult.Yes)
                {
                    // Delete an exclusion
                    foreach (KeyValuePair<ProtectionControllerType, string> kvp in item.ControllerTypes)
                    {
                        RemoveExclusionFromController(kvp.Key, kvp.Value);

                        // The analytics label is computed per engine entry: Website or
                        // TrustedWebsite gives "URL", Application or ExecNonImageMem gives "app",
                        // and every other type logs nothing. A Website row held by two engines
                        // therefore logs two "delete" events.
                        string? amplitudeItemContentType = item.Type switch
                        {
                            CommonExclusionType.Website or CommonExclusionType.TrustedWebsite => "URL",
                            CommonExclusionType.Application or CommonExclusionType.ExecNonImageMem => "app",
                            _ => null
                        };

                        if (amplitudeItemContentType != null)
                        {
                            _amplitudeService.AddEvent("Update AllowList", new AmplitudeEventProperties { Action = "delete", Content = amplitudeItemContentType });
                        }
                    }
                }
            });
        }

        private void ExecuteEditItemCommand(AllowListItem item)
        {
            // EditMode is set before the switch, so for types without a case, such as Other,
            // TrustedApplication, TrustedDomain or ExecNonImageMem, no modal opens but the row is
            // still left with EditMode true.
            item.EditMode = true;

            switch (item.Type)
            {
                // File and folder rows share the file modal with ExecStackingCode rows, which
                // include RTP program memory extension code, ARW process paths and scanner domain
                // exclusions.
                case CommonExclusionType.FileFolder:
                case CommonExclusionType.ExecStackingCode:
                    _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ExclusionListFile, new NavigationParameters(){{"exclusion", item}});
                    break;
                case CommonExclusionType.Website:
                case CommonExclusionType.TrustedWebsite:
                    _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ExclusionListWeb, new NavigationParameters() {{"exclusion", item}});
                    break;
                case CommonExclusionType.Hash:
                    _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ExclusionListHash, new NavigationParameters() {{"exclusion", item}});
                    break;
                case CommonExclusionType.Application:
                    _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ExclusionListApp, new NavigationParameters() {{"exclusion", item}});
                    break;
            }
        }

        private void ExecuteBackupListCommand()
        {
            // Backup and Restore open the same ExclusionListExport modal and differ only in the
            // tab and navigation source. ToList hands over a new list of the current rows, so
            // later inserts or removals in AllowList do not change the list the modal received.
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
                            .Publish(SecondaryModalType.ExclusionListExport, new NavigationParameters()
                             {
                                 {"tab", AllowListBackupRestoreTab.Backup },
                                 {"navigationSource", "tabAllowList.buttonBackupList"},
                                 { "allowList", AllowList.ToList() }
                             });
        }

        private void ExecuteRestoreListCommand()
        {
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
                            .Publish(SecondaryModalType.ExclusionListExport, new NavigationParameters()
                             {
                                 {"tab", AllowListBackupRestoreTab.Restore },
                                 {"navigationSource", "tabAllowList.buttonRestoreList"},
                                 { "allowList", AllowList.ToList() }
                             });
        }

        /// <summary>
        /// Engines load in a fixed order. Because rows merge by Location, the first engine to
        /// report a Location keeps that row's ID, Type and other fields, and later engines only add
        /// their entry to ControllerTypes. For example, an RTP file exclusion and an ARW exclusion
        /// with the same Location give one FileFolder row with RTP's ID and both RTP and ARW in
        /// ControllerTypes.
        /// </summary>
        private void InitializeItemList()
        {
            // Cleared on the thread that called OnNavigatedTo rather than through the captured
            // context; this drops rows left from an earlier visit before the reload.
            _allowList.Clear();
            LoadRTPExclusions();
            LoadMWACExclusions();
            LoadARWExclusions();
            LoadAEExclusions();
            LoadScanExclusions();
        }
        #endregion

        #region Controller-Specific Methods

        #region MWAC Methods
        private void LoadMWACExclusions()
        {
            // The initial load reuses the Added handler, so loaded and live exclusions are mapped
            // and merged the same way.
            foreach (var exclusion in _mwacService.GetExclusionList())
            {
                OnMWACExclusionAdded(exclusion);
            }
        }

        /// <summary>
        /// IPAddress maps to TrustedWebsite, SpecificDomain to Website, Application to Application,
        /// and anything else to Other; ControllerTypes starts with only the MWAC ID.
        /// </summary>
        private void OnMWACExclusionAdded(MWACExclusionDetails mwacExclusion)
        {
            var item = new AllowListItem
            {
                ID = mwacExclusion.ID,
                Location = mwacExclusion.Path,
                Type = mwacExclusion.ExclusionType switch
                {
                    Draberia.Protection.Interop._MwacExclusionType.MalwareWebAnticamping_IPAddress => CommonExclusionType.TrustedWebsite,
                    Draberia.Protection.Interop._MwacExclusionType.MalwareWebAnticamping_SpecificDomain => CommonExclusionType.Website,
                    Draberia.Protection.Interop._MwacExclusionType.MalwareWebAnticamping_Application => CommonExclusionType.Application,
                    _ => CommonExclusionType.Other
                },
                ControllerTypes = new Dictionary<ProtectionControllerType, string>
                {
                    { ProtectionControllerType.MWAC, mwacExclusion.ID }
                }
            };

            AddExclusionToAllowList(item);
        }

        private void OnMWACExclusionUpdated(MWACExclusionDetails mwacExclusion)
        {
            lock (_locker)
            {
                // This lookup uses the MWAC ID stored in ControllerTypes, so a row first created by
                // another engine is still found. An update that matches no row is ignored.
                var item = AllowList.FirstOrDefault(x => x.ControllerTypes.TryGetValue(ProtectionControllerType.MWAC, out var itemId) && itemId == mwacExclusion.ID);
                if (item == null) return;
                item.Location = mwacExclusion.Path;

                // Only the two web types change the row's Type, and an Application or other type
                // leaves it unchanged. Because the row was found by its MWAC ID, it may carry a
                // Type first set by another engine.
                switch (mwacExclusion.ExclusionType)
                {
                    case Draberia.Protection.Interop._MwacExclusionType.MalwareWebAnticamping_IPAddress:
                        item.Type = CommonExclusionType.TrustedWebsite;
                        break;
                    case Draberia.Protection.Interop._MwacExclusionType.MalwareWebAnticamping_SpecificDomain:
                        item.Type = CommonExclusionType.Website;
                        break;
                }
            }
        }

        private void OnMWACExclusionRemoved(MWACExclusionDetails mwacExclusion)
        {
            // Drops only the MWAC entry, so the row stays while another engine still holds the
            // same Location.
            RemoveItemByID(ProtectionControllerType.MWAC, mwacExclusion.ID);
        }

        private void OnMWACExclusionsCleared()
        {
            ClearExclusionsByControllerType(ProtectionControllerType.MWAC);
        }
        #endregion

        #region RTP Methods
        private void LoadRTPExclusions()
        {
            foreach (var exclusion in _rtpService.GetExclusionList())
            {
                OnRTPExclusionAdded(exclusion);
            }
        }

        /// <summary>
        /// File-or-directory and folder types both become FileFolder, program memory extension code
        /// becomes ExecStackingCode, and anything else becomes Other.
        /// </summary>
        private void OnRTPExclusionAdded(RTPExclusionDetails rtpExclusion)
        {
            var item = new AllowListItem
            {
                ID = rtpExclusion.ID,
                Location = rtpExclusion.Path,
                Type = rtpExclusion.ExclusionType switch
                                    {
                                        Draberia.Protection.Interop._RtpExclusionType.RealtimeProtection_File_Dir or Draberia.Protection.Interop._RtpExclusionType.RTP_EXCLUSION_FOLDER => CommonExclusionType.FileFolder,
                                        Draberia.Protection.Interop._RtpExclusionType.RealtimeProtection_ProgramMemoryExtensionCode => CommonExclusionType.ExecStackingCode,
                                        _ => CommonExclusionType.Other
                                    },
                ControllerTypes = new Dictionary<ProtectionControllerType, string>
                {
                    { ProtectionControllerType.RTP, rtpExclusion.ID }
                }
            };

            AddExclusionToAllowList(item);
        }

        private void OnRTPExclusionUpdated(RTPExclusionDetails rtpExclusion)
        {
            lock (_locker)
            {
                // The lookup uses the engine-specific ID in ControllerTypes as in the MWAC update.
                var item = AllowList.FirstOrDefault(x => x.ControllerTypes.TryGetValue(ProtectionControllerType.RTP, out var itemId) && itemId == rtpExclusion.ID);
                if (item == null) return;
                // Only Location is refreshed; Type keeps the value chosen when the row was added.
                item.Location = rtpExclusion.Path;
            }
        }

        private void OnRTPExclusionRemoved(RTPExclusionDetails rtpExclusion)
        {
            RemoveItemByID(ProtectionControllerType.RTP, rtpExclusion.ID);
        }

        private void OnRTPExclusionsCleared()
        {
            ClearExclusionsByControllerType(ProtectionControllerType.RTP);
        }
        #endregion

        #region AE Methods
        private void LoadAEExclusions()
        {
            foreach (var exclusion in _aeService.GetExclusionList())
            {
                OnAEExclusionAdded(exclusion);
            }
        }

        /// <summary>
        /// AE rows are always of Hash type, and they are the only rows here that get a Hash value.
        /// If another engine already holds a row with the same Location, the merge copies only
        /// ControllerTypes, so that row gains the AE entry but no Hash.
        /// </summary>
        private void OnAEExclusionAdded(AEExclusionDetails aeExclusion)
        {
            var item = new AllowListItem
            {
                ID = aeExclusion.ID,
                Location = aeExclusion.Path,
                Hash = aeExclusion.Hash,
                Type = CommonExclusionType.Hash,
                ControllerTypes = new Dictionary<ProtectionControllerType, string>
                {
                    { ProtectionControllerType.AE, aeExclusion.ID }
                }
            };

            AddExclusionToAllowList(item);
        }

        private void OnAEExclusionRemoved(AEExclusionDetails aeExclusion)
        {
            RemoveItemByID(ProtectionControllerType.AE, aeExclusion.ID);
        }

        private void OnAEExclusionsCleared()
        {
            ClearExclusionsByControllerType(ProtectionControllerType.AE);
        }
        #endregion

        #region ARW Methods
        private void LoadARWExclusions()
        {
            foreach (var exclusion in _arwService.GetExclusionList())
            {
                OnARWExclusionAdded(exclusion);
            }
        }

        private void OnARWExclusionAdded(ARWExclusionDetails arwExclusion)
        {
            // Location comes from Data rather than Path. File-or-directory and folder types become
            // FileFolder, ProcessPath becomes ExecStackingCode, and anything else becomes Other.
            var item = new AllowListItem
                       {
                           ID = arwExclusion.ID,
                           Location = arwExclusion.Data,
                           Type = arwExclusion.ExclusionType switch
                                  {
                                      Draberia.Protection.Interop._ArwExclusionType.AntiRansomware_File_Dir or Draberia.Protection.Interop._ArwExclusionType.ARW_EXCLUSION_FOLDER => CommonExclusionType.FileFolder,
                                      Draberia.Protection.Interop._ArwExclusionType.AntiRansomware_ProcessPath => CommonExclusionType.ExecStackingCode,
                                      _ => CommonExclusionType.Other
                                  },
                           ControllerTypes = new Dictionary<ProtectionControllerType, string>
                                             {
                                                { ProtectionControllerType.ARW, arwExclusion.ID }
                                             }
                       };

            AddExclusionToAllowList(item);
        }

        private void OnARWExclusionUpdated(ARWExclusionDetails arwExclusion)
        {
            lock (_locker)
            {
                var item = AllowList.FirstOrDefault(x => x.ControllerTypes.TryGetValue(ProtectionControllerType.ARW, out var itemId) && itemId == arwExclusion.ID);
                if (item == null) return;
                // Only Location is refreshed from Data; Type stays as it was set on add.
                item.Location = arwExclusion.Data;
            }
        }

        private void OnARWExclusionRemoved(ARWExclusionDetails arwExclusion)
        {
            RemoveItemByID(ProtectionControllerType.ARW, arwExclusion.ID);
        }

        private void OnARWExclusionsCleared()
        {
            ClearExclusionsByControllerType(ProtectionControllerType.ARW);
        }
        #endregion

        #region Scanner Methods
        private void LoadScanExclusions()
        {
            foreach (var exclusion in _scannerController.GetExclusionList())
            {
                OnScanExclusionAdded(exclusion);
            }
        }

        private void OnScanExclusionAdded(ScanExclusionDetails scanExclusion)
        {
            // Unlike the other engines, unknown scanner types fall back to FileFolder rather than
            // Other. Scanning_Domain maps to ExecStackingCode, so editing such a row opens the
            // file modal.
            var item = new AllowListItem
            {
                ID = scanExclusion.ID,
                Location = scanExclusion.Path,
                Type = scanExclusion.ExclusionType switch
                                    {
                                        Draberia.Protection.Interop._ScanExclusionType.Scanning_File_Dir => CommonExclusionType.FileFolder,
                                        Draberia.Protection.Interop._ScanExclusionType.Scanning_Domain => CommonExclusionType.ExecStackingCode,
                                        Draberia.Protection.Interop._ScanExclusionType.Scanning_TrustedApplication => CommonExclusionType.TrustedApplication,
                                        Draberia.Protection.Interop._ScanExclusionType.Scanning_TrustedDomain => CommonExclusionType.TrustedDomain,
                                        Draberia.Protection.Interop._ScanExclusionType.Scanning_Entity => CommonExclusionType.FileFolder,
                                        _ => CommonExclusionType.FileFolder
                                    },
                ControllerTypes = new Dictionary<ProtectionControllerType, string>
                {
                        { ProtectionControllerType.Scanner, scanExclusion.ID }
                }
            };
            AddExclusionToAllowList(item);
        }

        private void OnScanExclusionUpdated(ScanExclusionDetails scanExclusion)
        {
            lock (_locker)
            {
                // The lookup uses the engine-specific ID in ControllerTypes as in the other update handlers.
                var item = AllowList.FirstOrDefault(x => x.ControllerTypes.TryGetValue(ProtectionControllerType.Scanner, out var itemId) && itemId == scanExclusion.ID);
                if (item == null) return;
                // Only Location changes; Type stays as mapped on add.
                item.Location = scanExclusion.Path;
            }
        }

        private void OnScanExclusionRemoved(ScanExclusionDetails scanExclusion)
        {
            RemoveItemByID(ProtectionControllerType.Scanner, scanExclusion.ID);
        }

        private void OnScanExclusionsCleared()
        {
            ClearExclusionsByControllerType(ProtectionControllerType.Scanner);
        }
        #endregion

        #region AllowList Mutation Methods
        /// <summary>
        /// Merges by Location. If any row has an equal Location, the new row is dropped and only
        /// its ControllerTypes entries are copied in, so the existing row keeps its own ID, Type
        /// and Hash. Otherwise the row is inserted through the UI context and may become the scroll
        /// target.
        /// </summary>
        private void AddExclusionToAllowList(AllowListItem itemToAdd)
        {
            lock (_locker)
            {
                var existingItem = AllowList.FirstOrDefault(x => x.Location == itemToAdd.Location);
                if (existingItem != null)
                {
                    // If the item already exists, just add the new controller type to the existing item
                    foreach (var kvp in itemToAdd.ControllerTypes)
                    {
                        // The indexer overwrites an existing key, so a repeated add from the same
                        // engine for the same Location replaces that engine's stored ID instead of
                        // creating a second row or throwing, as Dictionary.Add would.
                        existingItem.ControllerTypes[kvp.Key] = kvp.Value;
                    }
                }
                else
                {
                    // Send blocks until the delegate has run on the captured context, so the row
                    // is already in AllowList before the lock is released and the next handler's
                    // lookup sees it.
                    _uiContext.Send(_ =>
                    {
                        // If the item does not exist, add the new item to the allowList
                        AllowList.Add(itemToAdd);
                        // Runs after the insert, so ItemToScrollTo only ever names a row that is
                        // already in the list. Merged adds never reach this line and leave the
                        // scroll flag armed.
                        ScrollToItem(itemToAdd);
                    }, null);
                }
            }
        }

        /// <summary>
        /// Routes an engine-specific ID back to the engine that owns it; a controller type without
        /// a case is ignored.
        /// </summary>
        private void RemoveExclusionFromController(ProtectionControllerType controllerType, string id)
        {
            switch (controllerType)
            {
                case ProtectionControllerType.RTP:
                    _rtpService.RemoveExclusion(id);
                    break;
                case ProtectionControllerType.MWAC:
                    _mwacService.RemoveExclusion(id);
                    break;
                case ProtectionControllerType.ARW:
                    _arwService.RemoveExclusion(id);
                    break;
                case ProtectionControllerType.AE:
                    _aeService.RemoveExclusion(id);
                    break;
                case ProtectionControllerType.Scanner:
                    _scannerController.RemoveScanExclusion(id);
                    break;
            }
        }

        /// <summary>
        /// Drops one engine's entry from every row and removes rows left with no engine. It walks
        /// from the end because removing row i shifts only rows after i, which were already
        /// visited. For example, with rows 0 to 2 where rows 2 and 0 become empty, removing row 2
        /// first leaves indexes 1 and 0 still pointing at the right rows.
        /// </summary>
        private void ClearExclusionsByControllerType(ProtectionControllerType type)
        {
            lock (_locker)
            {
                for (int i = _allowList.Count - 1; i >= 0; i--)
                {
                    var item = _allowList[i];
                    // Remove on a missing key just returns false, so rows this engine never held
                    // are checked and kept.
                    item.ControllerTypes.Remove(type);
                    if (item.ControllerTypes.Count == 0)
                    {
                        _uiContext.Send(_ =>
                        {
                            _allowList.Remove(item);
                        }, null);
                    }
                }
            }
        }

        private void RemoveItemByID(ProtectionControllerType type, string id)
        {
            lock(_locker)
            {
                // ToList takes a snapshot, so rows can be removed from _allowList inside the loop
                // without disturbing the enumeration. Every row storing this engine ID loses the
                // entry, not only the first.
                var items = _allowList.Where(x => x.ControllerTypes.TryGetValue(type, out var itemId) && itemId == id).ToList();

                foreach (var item in items)
                {
                    item.ControllerTypes.Remove(type);
                    // A shared row survives with its other engines; a row held by RTP and ARW
                    // loses only its RTP entry when RTP removes the exclusion.
                    if (item.ControllerTypes.Count == 0)
                    {
                        _uiContext.Send(_ =>
                        {
                            _allowList.Remove(item);
                        }, null);
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Helper Methods
        /// <summary>
        /// The armed flag is consumed by whichever row is inserted first, from any engine, and is
        /// then cleared, so at most one row is chosen per ScrollToLatestAllowListItemEvent.
        /// </summary>
        private void ScrollToItem(AllowListItem item)
        {
            // If the user is navigating to the AllowList view to add an exclusion from a detection, we need to scroll to the item they just added
            if (_shouldScrollToItem)
            {
                ItemToScrollTo = item;
                _shouldScrollToItem = false;
            }
        }

        #endregion
    }
}
