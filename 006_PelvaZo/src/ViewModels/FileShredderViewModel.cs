/*
 * Backs the file shredder page by mirroring the shredder service's items, status and progress into
 * bindable properties and commands. OnNavigatedTo copies the service's current status and items
 * and then subscribes to its item, status and detail events. OnNavigatedFrom unsubscribes them, so
 * the two calls must come in pairs. Service events update the Items collection and the status
 * texts, and UpdateStatus re-raises visibility and can-execute after each change. A single
 * ShreddingAction command does different work depending on ShredderStatus: it can publish the
 * FilesShred modal, pause, resume, or finish the run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Linq;
using PelvaZo.Events;
using PelvaZo.Navigation;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums.FileShredder;
using PelvaZo.Extensions;
using System.Threading;
using PelvaZo.Services.Interfaces;
using PelvaZo.Defines;

using PelvaZo.Enums;
using PelvaZo.Helpers;
using PelvaZo.Models.FileShredder;
using PelvaZo.Services;
using PelvaZo.ViewModels;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Prism.Services.Dialogs;
using static PelvaZo.Enums.Enums;


namespace PelvaZo.ViewModels
{
    public class FileShredderViewModel : Prism.Mvvm.BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IDialogService _dialogService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly IFileShredderService _fileShredderService;
        private readonly ILogger _logger;

        private DelegateCommand<string>? _addFileCommand;
        private DelegateCommand<string>? _addFolderCommand;
        private DelegateCommand<object>? _removeItemCommand;
        private DelegateCommand? _clearListCommand;
        private DelegateCommand? _cancelCommand;
        private DelegateCommand? _shreddingActionCommand;

        private ShredderStatus _shredderStatus;
        private double _shredProgressValue;

        private readonly string _rootTelemetry = "pageFileShredder";
        private readonly string _buttonResumeShredding = "buttonResumeShredding";
        private string _itemsStatus = string.Empty;
        private string _itemsShredStatus = string.Empty;
        private ObservableCollection<ShredderItemViewModel> _items = new ObservableCollection<ShredderItemViewModel>();

        /// <summary>
        /// Captured when the view model is constructed, so it is the context of the thread that
        /// built it. The item change and removal handlers run their updates through it with Send,
        /// which blocks the calling thread until that work finishes.
        /// </summary>
        private readonly System.Threading.SynchronizationContext? _uiContext = System.Threading.SynchronizationContext.Current;

        public FileShredderViewModel(
            IEventAggregator eventAggregator,
            IDialogService dialogService,
            IAmplitudeService amplitudeService,
            IFileShredderService fileShredderService,
            ILoggerFactory loggerFactory)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
            _amplitudeService = amplitudeService;
            _fileShredderService = fileShredderService;
            _logger = loggerFactory.CreateLogger<FileShredderViewModel>();
        }

        public void OnNavigatedTo(Prism.Regions.NavigationContext navigationContext)
        {
            // A missing context, a missing parameter or a blank source all leave the telemetry
            // properties null, so the event is logged without a Source.
            var navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");
            var additionalOptions = string.IsNullOrWhiteSpace(navigationSource)
                ? null
                : new AmplitudeEventProperties { Source = navigationSource };

            // State is rebuilt from the service on every arrival because the view model is not
            // kept alive. Items are copied before subscribing, so existing items come from this
            // snapshot and later ones arrive through ItemAdded.
            ShredderStatus = _fileShredderService.ShredderStatus;
            Items.Clear();
            Items.AddRange(_fileShredderService.Items.Select(item => new ShredderItemViewModel(item)));
            UpdateStatus();

            // The handlers stay attached until OnNavigatedFrom. Subscribing again without that
            // call would attach each handler twice and add every new item as two rows.
            _fileShredderService.ItemAdded += OnItemAdded;
            _fileShredderService.ItemChanged += OnItemChanged;
            _fileShredderService.ItemRemoved += OnItemRemoved;
            _fileShredderService.ShredderStatusChanged += OnShredderStatusChanged;
            _fileShredderService.ShredDetailsChanged += OnShredDetailsChanged;

            // Marks the shredder as the active tools page; OnNavigatedFrom publishes Main to undo
            // this.
            _eventAggregator.GetEvent<ToolsPageChanged>().Publish(ToolsPage.FileShredder);
            _amplitudeService.AddEvent("Show FileShredder", additionalOptions);
        }

        public bool IsNavigationTarget(Prism.Regions.NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(Prism.Regions.NavigationContext navigationContext)
        {
            _fileShredderService.ItemAdded -= OnItemAdded;
            _fileShredderService.ItemChanged -= OnItemChanged;
            _fileShredderService.ItemRemoved -= OnItemRemoved;
            _fileShredderService.ShredderStatusChanged -= OnShredderStatusChanged;
            _fileShredderService.ShredDetailsChanged -= OnShredDetailsChanged;

            _eventAggregator.GetEvent<ToolsPageChanged>().Publish(ToolsPage.Main);
        }

        /// <summary>
        /// Commands are created on first access and then reused, so RaiseCanExecuteChanged reaches
        /// the same instance the view bound to.
        /// </summary>
        public DelegateCommand<string> AddFile => _addFileCommand ??= new DelegateCommand<string>(OnAddFileCommand);

        public DelegateCommand<string> AddFolder => _addFolderCommand ??= new DelegateCommand<string>(OnAddFolderCommand);

        public DelegateCommand<object> RemoveItem => _removeItemCommand ??= new DelegateCommand<object>(OnRemoveItemCommand);

        public DelegateCommand ClearList => _clearListCommand ??=
            new DelegateCommand(OnClearListCommand, CanPerformClearList);

        public DelegateCommand Cancel => _cancelCommand ??=
            new DelegateCommand(OnCancelCommand, CanPerformCancel);

        public DelegateCommand ShreddingAction => _shreddingActionCommand ??=
            new DelegateCommand(ExecuteShreddingAction, CanPerformShreddingAction);

        /// <summary>
        /// False makes the Prism region drop this view and view model after navigating away, so
        /// each visit builds a fresh one.
        /// </summary>
        public bool KeepAlive => false;

        public string ItemsStatus
        {
            get => _itemsStatus;
            set => SetProperty(ref _itemsStatus, value);
        }

        public string ItemsShredStatus
        {
            get => _itemsShredStatus;
            set => SetProperty(ref _itemsShredStatus, value);
        }

        public ObservableCollection<ShredderItemViewModel> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public ShredderStatus ShredderStatus
        {
            get => _shredderStatus;
            // Both visibility properties derive from the status, so they are re-raised on every
            // assignment, even when SetProperty finds the value unchanged.
            set
            {
                SetProperty(ref _shredderStatus, value);
                RaisePropertyChanged(nameof(ClearListVisible));
                RaisePropertyChanged(nameof(CancelVisible));
            }
        }

        public double ShredProgressValue
        {
            get => _shredProgressValue;
            set => SetProperty(ref _shredProgressValue, value);
        }

        public bool ClearListVisible => ShredderStatus == ShredderStatus.Idle;
        /// <summary>
        /// Reads the service's status rather than the local copy, so it is true only while the
        /// service reports Shredding.
        /// </summary>
        public bool CancelVisible => CanPerformCancel();

        private void OnItemAdded(ShredderItem item)
        {
            Items.Add(new ShredderItemViewModel(item));
            UpdateStatus();
        }

        private void OnItemChanged(ShredderItem item)
        {
            // The lookup and updates run synchronously on the captured UI context. An id with no
            // matching row is ignored, but the status text is still refreshed.
            _uiContext.Send(_ =>
            {
                var vm = Items.FirstOrDefault(i => i.Id == item.Id);
                if (vm != null)
                {
                    vm.Status = item.Status;
                    vm.UpdateSize(item.SizeBytes, item.FileCount);
                    vm.UpdateStatusMessage(item.ErrorCodes);

                    // Blocked items move to index 0 so they are listed first.
                    if (item.Status == ItemStatus.Blocked)
                        MoveItemToTop(vm);
                }
                UpdateStatus();
            }, null);
        }

        private void MoveItemToTop(ShredderItemViewModel item)
        {
            _uiContext.Send(_ =>
            {
                int index = Items.IndexOf(item);
                // An item already at index 0, or missing from the list (index -1), stays where it
                // is.
                if (index > 0)
                    Items.Move(index, 0);
            }, null);
        }

        private void OnItemRemoved(int id)
        {
            _uiContext.Send(_ =>
            {
                var vm = Items.FirstOrDefault(i => i.Id == id);
                if (vm != null)
                    Items.Remove(vm);
                UpdateStatus();
            }, null);
        }

        /// <summary>
        /// Picks one of three texts. An empty list shows the NoItemsAdded translation, and an idle
        /// shredder puts total size and file count into ItemsStatus. Any other status updates
        /// ItemsShredStatus with shredded-versus-total progress instead. The notifications that
        /// follow let the buttons track the new list and status.
        /// </summary>
        private void UpdateStatus()
        {
            if (Items.Count == 0)
            {
                ItemsStatus = TranslationService.GetValue("NoItemsAdded");
            }
            else if (ShredderStatus == ShredderStatus.Idle)
            {
                UpdateIdleItemsStatus(_fileShredderService.ShredDetails);
            }
            else
            {
                UpdateShredStatus(_fileShredderService.ShredDetails);
            }
            RaisePropertyChanged(nameof(ClearListVisible));
            RaisePropertyChanged(nameof(CancelVisible));
            ClearList.RaiseCanExecuteChanged();
            Cancel.RaiseCanExecuteChanged();
            ShreddingAction.RaiseCanExecuteChanged();
        }

        private void OnAddFileCommand(string automationId)
        {
            // A false result shows the forbidden dialog. A successful add is not inserted here;
            // the list changes only through the service's events.
            if (!_fileShredderService.TryAddItem(ItemType.File))
                ShowForbiddenDialog();
        }

        private void OnAddFolderCommand(string automationId)
        {
            if (!_fileShredderService.TryAddItem(ItemType.Directory))
                ShowForbiddenDialog();
        }

        private void OnRemoveItemCommand(object item)
        {
            // Anything other than a ShredderItemViewModel, including null, is logged and ignored.
            if (item is not ShredderItemViewModel)
            {
                _logger.LogWarning("RemoveItem Command invoked with invalid item type.");
                return;
            }

            // Only the service is asked to remove the id; the row leaves Items in OnItemRemoved
            // when the service reports that id.
            _fileShredderService.RemoveItem((item as ShredderItemViewModel).Id);
        }

        /// <summary>
        /// Clearing needs an idle shredder, a non-empty list and no item still in New. For example,
        /// two items with one still New disable Clear and, while idle, ShreddingAction as well.
        /// </summary>
        private bool CanPerformClearList() => ShredderStatus == ShredderStatus.Idle
                                              && Items.Any()
                                              && !Items.Any(item => item.Status == ItemStatus.New);

        private void OnClearListCommand()
        {
            // The local list is emptied before the service's list. UpdateStatus then sees zero
            // items and shows NoItemsAdded.
            Items.Clear();
            _fileShredderService.RemoveAllItems();
            UpdateStatus();
        }

        /// <summary>
        /// In Idle this shares the clear-list rule, so shredding can start only with a non-empty
        /// list whose items have all left New. ValidationFailed and any unlisted status disable the
        /// button.
        /// </summary>
        private bool CanPerformShreddingAction()
        {
            return ShredderStatus switch
            {
                ShredderStatus.Idle => CanPerformClearList(),
                ShredderStatus.Validating => true,
                ShredderStatus.ValidationFailed => false,
                ShredderStatus.BeforeShredding => true,
                ShredderStatus.Shredding => true,
                ShredderStatus.ShreddingCancelled => true,
                ShredderStatus.ShreddingFailed => true,
                ShredderStatus.ShreddingCompleted => true,
                _ => false
            };
        }

        /// <summary>
        /// In Idle it publishes the FilesShred secondary modal with the current ItemsStatus text
        /// and the summed FileCount of all rows; for example, rows of 3 and 5 files send 8.
        /// Validating pauses the service and Shredding resumes it. The failed, cancelled, completed
        /// and before-shredding states finish the run and navigate back to the tools main page.
        /// </summary>
        private void ExecuteShreddingAction()
        {
            switch (ShredderStatus)
            {
                case ShredderStatus.Idle:
                    _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.FilesShred,
                        new NavigationParameters
                        {
                            { "ItemsStatus", ItemsStatus },
                            { "ItemsCount", Items.Sum(x => x.FileCount) }
                        });
                    break;

                case ShredderStatus.Validating:
                    _fileShredderService.Pause();
                    break;

                case ShredderStatus.Shredding:
                    _fileShredderService.Resume();
                    // The source joins the page and button names as
                    // pageFileShredder.buttonResumeShredding, and the shredding mode's enum name
                    // is sent lowercased.
                    _amplitudeService.AddEvent("Start Shred", new AmplitudeEventProperties
                    {
                        Source = $"{_rootTelemetry}.{_buttonResumeShredding}",
                        Type = _fileShredderService.ShreddingMode.ToString().ToLowerInvariant()
                    });

                    break;

                case ShredderStatus.ValidationFailed:
                case ShredderStatus.BeforeShredding:
                case ShredderStatus.ShreddingCancelled:
                case ShredderStatus.ShreddingFailed:
                case ShredderStatus.ShreddingCompleted:
                    _fileShredderService.Done();
                    _eventAggregator.GetEvent<MainContentRegionNavigationRequested>()
                        .Publish(IMainContentRegionNavigationParams.Tools(ToolsPage.Main));
                    break;
            }
        }

        private bool CanPerformCancel() => _fileShredderService.ShredderStatus == ShredderStatus.Shredding;

        private void OnCancelCommand() => _fileShredderService.Cancel();

        /// <summary>
        /// The status setter raises only the visibility properties. Can-execute is raised here
        /// separately because these commands were not set to observe any property.
        /// </summary>
        private void OnShredderStatusChanged(ShredderStatus newStatus)
        {
            ShredderStatus = newStatus;
            // Cancelled and completed runs force the bar to full, whatever the last reported
            // details were.
            if (ShredderStatus == ShredderStatus.ShreddingCancelled || ShredderStatus == ShredderStatus.ShreddingCompleted)
                ShredProgressValue = 100;

            ClearList.RaiseCanExecuteChanged();
            Cancel.RaiseCanExecuteChanged();
            ShreddingAction.RaiseCanExecuteChanged();
        }

        private void UpdateIdleItemsStatus(ShredDetails shredDetails)
        {
            ItemsStatus = DataFormatHelpers.FormatSizeAndFileCount(
                shredDetails.TotalSizeBytes, shredDetails.TotalFileCount);
        }

        private void OnShredDetailsChanged(ShredDetails shredDetails) => UpdateShredStatus(shredDetails);

        private void UpdateShredStatus(ShredDetails shredDetails)
        {
            // The text is shredded size over total size, a pipe, then shredded file count over
            // total file count.
            ItemsShredStatus = $"{DataFormatHelpers.FormatSize(shredDetails.ShreddedSizeBytes, shredDetails.TotalSizeBytes)} | {DataFormatHelpers.FormatFileCount(shredDetails.ShreddedFileCount, shredDetails.TotalFileCount)}";

            // Otherwise progress weights size at 70% and file count at 30%. For example, 50% of
            // files and 80% of bytes gives 50 × 0.3 + 80 × 0.7 = 15 + 56 = 71.
            if (ShredderStatus == ShredderStatus.ShreddingCancelled || ShredderStatus == ShredderStatus.ShreddingCompleted)
                ShredProgressValue = 100;
            else
                ShredProgressValue = shredDetails.FileProgressPercent * 0.3 + shredDetails.SizeProgressPercent * 0.7;
        }

        /// <summary>
        /// Shown when the service refuses an added file or folder. The dialog has only the primary
        /// GotIt button, and the empty callback discards its result.
        /// </summary>
        private void ShowForbiddenDialog()
        {
            var dialogParameters = new DialogParameters()
            {
                { "title", "ForbidFolderShredingDialog" },
                { "header", TranslationService.GetValue("ForbidFolderShreddingTitle") },
                { "body", TranslationService.GetValue("ForbidFolderShreddingDescription") },
                { "buttonTextPrimary", TranslationService.GetValue("GotIt") },
                { "buttonResultPrimary", ButtonResult.OK },
                { "showSecondaryButton", false },
                { "height", 260 },
                { "width", 520 },
                { "automationID", "dialogForbidFolderShredding" },
            };

            // The dialog is looked up by the name of the SimpleDialog enum member.
            _dialogService.ShowDialog(
                DialogType.SimpleDialog.ToString(),
                dialogParameters,
                result => { });
        }
    }
}
