/*
 * Dialog page for adding a process exclusion to the allow list, or for changing the path of an
 * existing one. An "exclusion" navigation parameter switches it into edit mode, prefilled with
 * that item's location. The Resource property holds the chosen executable path, and each change to
 * it re-evaluates whether Save may run. Save updates or adds through the exclusion service, then
 * closes the secondary modal.
 */
using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;

namespace PelvaZo.ViewModels
{
    public class AllowList_AddApplicationViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        readonly IEventAggregator _eventAggregator;
        readonly IRegionManager _regionManager;
        readonly IMWACService _mwacService;
        readonly IFileDialogService _fileDialogService;
        readonly IAmplitudeService _amplitudeService;
        private DelegateCommand<string>? _cancelCommand;
        private DelegateCommand<string>? _backCommand;
        private DelegateCommand<string>? _browseCommand;
        private DelegateCommand<string>? _deleteCommand;
        private DelegateCommand<string>? _saveCommand;

        private bool _isEditing;
        /// <summary>
        /// Set only when the "exclusion" parameter is present, and read by Save only when IsEditing
        /// is true.
        /// </summary>
        private AllowListItem _editingItem;

        private string _resource = "";

        public AllowList_AddApplicationViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IMWACService mwacService, IFileDialogService fileDialogService, IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;            
            _mwacService = mwacService;
            _fileDialogService = fileDialogService;
            _amplitudeService = amplitudeService;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Without the parameter the page stays in add mode with an empty Resource.
            if (navigationContext.Parameters.ContainsKey("exclusion"))
            {
                _editingItem = navigationContext.Parameters.GetValue<AllowListItem>("exclusion");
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

        public DelegateCommand<string> CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand<string>(ExecuteCancelCommand));
        public DelegateCommand<string> BackCommand => _backCommand ?? (_backCommand = new DelegateCommand<string>(ExecuteBackCommand));
        public DelegateCommand<string> BrowseCommand => _browseCommand ?? (_browseCommand = new DelegateCommand<string>(ExecuteBrowseCommand));
        public DelegateCommand<string> DeleteCommand => _deleteCommand ?? (_deleteCommand = new DelegateCommand<string>(ExecuteDeleteCommand));

        /// <summary>
        /// ObservesCanExecute binds to the parenthesised assignment, so it runs only once, when the
        /// command is created. CanExecuteSave never raises a change notification of its own; the
        /// Resource setter refreshes it instead.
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
                // Null until SaveCommand is first read, in which case there is nothing to refresh
                // yet.
                _saveCommand?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// An empty path, for example after Delete clears it, disables Save.
        /// </summary>
        public bool CanExecuteSave
        {
            get => !string.IsNullOrEmpty(Resource);
        }

        private void ExecuteCancelCommand(string automationId)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void ExecuteBackCommand(string automationId)
        {
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "AllowList_SelectTypeView");
        }

        private void ExecuteBrowseCommand(string automationId)
        {
            // An empty initial directory is passed. A cancelled dialog or an empty file name
            // leaves Resource untouched.
            var fileDialogResult = _fileDialogService.OpenFileDialog(TranslationService.GetValue("Application"), CommonStrings.SelectApplication, "");
            if (fileDialogResult.DialogResult == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(fileDialogResult.FileName))
            {
                Resource = fileDialogResult.FileName;
            }
        }

        /// <summary>
        /// Clears only the entered path; nothing is removed from the service.
        /// </summary>
        private void ExecuteDeleteCommand(string automationId)
        {
            Resource = "";
        }
        /// <summary>
        /// Editing updates the existing entry by its ID. Adding first publishes the scroll event,
        /// then adds, then records telemetry, so only adds are tracked. Both paths close the modal
        /// afterwards.
        /// </summary>
        private void ExecuteSaveCommand(string automationId)
        {
            if (IsEditing)
            {
                _mwacService.UpdateExclusion(_editingItem.ID, Draberia.Protection.Interop._MwacExclusionType.MWAC_EXCLUSION_PROCESS, Resource);
            }
            else
            {
                _eventAggregator.GetEvent<ScrollToLatestAllowListItemEvent>().Publish();
                _mwacService.AddExclusion(Draberia.Protection.Interop._MwacExclusionType.MWAC_EXCLUSION_PROCESS, Resource);
                _amplitudeService.AddEvent("Update AllowList", new AmplitudeEventProperties()
                {
                    Action = "add",
                    Content = "app"
                });
            }

            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
